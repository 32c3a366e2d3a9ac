/*
 * Carries an element and a size converted from device-independent units to device pixels, using
 * the DPI transform of the element's presentation source. The parameterless constructor, a null
 * element, or an element with no presentation source leaves Source null and both sizes zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RenlaVik.ConX.Conversation.Utils
{
	/// <summary>
	/// Информация о event-e изменения размера Video Area. Использовать при контакте с Host-ом.
	/// </summary>
	public class VideoAreaSizeChangedInfo
	{
		public VideoAreaSizeChangedInfo()
		{
		}

		public VideoAreaSizeChangedInfo(FrameworkElement element, double width, double height)
		{
			PresentationSource presentationSource = element != null ? PresentationSource.FromVisual(element) : null;

			if (presentationSource != null)
			{
				// DPI element-a

				Matrix m = presentationSource.CompositionTarget.TransformToDevice;
				// At a 1.5 scale, 400x300 becomes 600x450. The casts below drop any fractional
				// pixels.
				Size newSize = (Size)(m.Transform(new Vector(width, height)));

				// Source is null when the element is not an Image, even though the size is still
				// filled in.
				Source = element as Image;
				Width = (uint)newSize.Width;
				Height = (uint)newSize.Height;
			}
		}

		public Image Source
		{
			get;
		}

		public uint Width
		{
			get;
		}

		public uint Height
		{
			get;
		}
	}
}

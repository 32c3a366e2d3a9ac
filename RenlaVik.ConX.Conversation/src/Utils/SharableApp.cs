/*
 * Presents an application window target as a shareable item and draws a live DWM thumbnail of that
 * window into a host window. The constructor reads the target's window handle; if that throws, the
 * item is marked not shareable. UpdateThumb registers the thumbnail on first use. Each call then
 * sets the destination rectangle, letterboxed to the source aspect ratio and converted through the
 * given matrix. Close and Hide unregister the thumbnail, and the next UpdateThumb registers it
 * again.
 */
using System;
using System.Windows.Media;

using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Conversation.Utils
{
	public class SharableApp : ShareableObject, IDwmThumbnail
	{
		private bool _isShared;
		private bool _isShareable;
		private ITarget _target;
		private IntPtr _thumbHandler = IntPtr.Zero;
		private IntPtr _targetHwnd = IntPtr.Zero;
		private readonly ILogger _logger;

		public SharableApp(Targets targets, ITarget target, ILogger logger)
		{
			_target = target;
			_logger = logger;

			try
			{
				// Reading Id can throw. The error is logged and the item stays visible in the list
				// but reports IsShareable false.
				_targetHwnd = Target.Id;
				_isShareable = true;
			}
			catch(Exception error)
			{
				_logger?.Exception(error);
				_isShareable = false;
			}
		}

		public override string DisplayName
		{
			get
			{ 
				return Target.DisplayName;
			}
		}

		public override ImageSource Icon
		{
			get
			{ 
				return Target.Icon;
			}
		}

		public override ITarget Target
		{
			get
			{ 
				return _target;
			}
		}

		public override void SetState(bool isShared)
		{
			SetProperty(ref _isShared, isShared, nameof(IsShared));
		}

		public override bool IsShared
		{
			get
			{
				return _isShared;
			}
		}

		public override bool IsShareable
		{
			get
			{
				return _isShareable;
			}
		}

		public override void Hide()
		{
			Close();
		}

		public void Open(IntPtr hwnd)
		{
			Dwm.DwmRegisterThumbnail(hwnd, _targetHwnd, out _thumbHandler);
		}

		public void UpdateThumb(IntPtr hwnd, WinAPI.RECT rect, Matrix m)
		{
			if (_thumbHandler == IntPtr.Zero)
			{
				Open(hwnd);
			} 
			
			// Checked again because registration can fail and leave the handle zero; in that case
			// nothing is drawn.
			if (_thumbHandler == IntPtr.Zero)
			{
				return;
			}

			WinAPI.PSIZE size;
			// If the source size reads as zero on either axis, the destination rectangle is used
			// as is, which also keeps LetterBoxRect from dividing by zero.
			Dwm.DwmQueryThumbnailSourceSize(_thumbHandler, out size);
			
			Dwm.DWM_THUMBNAIL_PROPERTIES props = new Dwm.DWM_THUMBNAIL_PROPERTIES
			{
				fVisible = true,
				// DWM_TNP_RECTDESTINATION | DWM_TNP_OPACITY | DWM_TNP_VISIBLE
				dwFlags = 0x1 | 0x4 | 0x8,
				opacity = 255,
				rcDestination = size.x == 0 || size.y == 0 ? rect : LetterBoxRect(m, size.x, size.y, rect)
			};
			
			Dwm.DwmUpdateThumbnailProperties(_thumbHandler, ref props);
		}

		public void Close()
		{
			Dwm.DwmUnregisterThumbnail(_thumbHandler);
			_thumbHandler = IntPtr.Zero;
		}
		
		private static int MulDiv(int number, int numerator, int denominator) {
			// The product is computed in long so that large sizes do not overflow int before the
			// division; the result truncates toward zero.
			return (int) (((long)number * numerator) / denominator);
		}
		
		private WinAPI.RECT LetterBoxRect(Matrix m, int srcW, int srcH, WinAPI.RECT rcDst)
		{
			/*
			* Figure out whether to scale by height or width so we get the
			* biggest image that can fit.
			*/
			int width = srcW;
			int height = srcH;
			int dwidth = rcDst.Right - rcDst.Left;
			int dheight = rcDst.Bottom - rcDst.Top;
			int neww, newh;

			// For a 1920x1080 source and a 400x400 target, MulDiv(1920, 400, 1080) = 711 exceeds
			// 400. So the width is the limit: neww = 400, newh = 400 * 1080 / 1920 = 225, and the
			// rectangle is offset (400 - 225) / 2 = 87 from the top.
			if (MulDiv(width, dheight, height) <= dwidth)
			{
				neww = MulDiv(dheight, width, height);		
				newh = dheight;
			}
			else
			{
				neww = dwidth;
				newh = MulDiv(dwidth, height, width);
			}

			// Center the rectangle.
			int x = rcDst.Left + (dwidth - neww) / 2;
			int y = rcDst.Top + (dheight - newh) / 2;

			// Centring is computed in untransformed units, and only the final corners pass through
			// the matrix-based DpiHelper.
			DpiHelper dpiHelper = new DpiHelper(m);

			return new WinAPI.RECT(
				dpiHelper.HorizontalTransform(x),
				dpiHelper.VerticalTransform(y),
				dpiHelper.HorizontalTransform(x + neww),
				dpiHelper.VerticalTransform(y + newh));
		}
	}
}

/*
 * Presents a monitor target as an item that can always be shared. It takes its display name from
 * the target and raises IsShared changes through SetProperty. Its icon is a 180x120 bitmap built
 * from the target's rectangle on first access and cached until Hide.
 */
using System.Windows.Media;

using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Conversation.Utils
{
	public class Monitor : ShareableObject
	{
		private bool _isShared;
		private ITarget _target;
		private ImageSource _icon;
		private const int DEFAULT_IMAGESOURCE_WIDTH = 180;
		private const int DEFAULT_IMAGESOURCE_HEIGHT = 120;

		public Monitor(ITarget target)
		{
			_target = target;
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
				if (_icon == null)
				{
					_icon = Model.Monitor.CreateBitmapSource(WinAPI.ToRECT(_target.Rect), DEFAULT_IMAGESOURCE_WIDTH, DEFAULT_IMAGESOURCE_HEIGHT);
				}

				return _icon;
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
				return true;
			}
		}

		/// <summary>
		/// Releases the cached bitmap and the target reference.
		/// </summary>
		public override void Hide()
		{
			_icon = null;
			_target = null;
		}
	}
}

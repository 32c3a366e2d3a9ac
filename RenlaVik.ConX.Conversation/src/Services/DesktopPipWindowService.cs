/*
 * Shows a picture-in-picture window for a video texture, plus a recording toolbar owned by it, and
 * keeps their positions in the global config between sessions. Show reuses the saved PIP origin
 * only if it lies inside some screen's working area; otherwise it uses the top-right corner of the
 * primary screen. The toolbar is inset inside the PIP and follows it through LocationChanged.
 * Close first closes the toolbar through CloseRecording, saving its position. It then saves the
 * PIP position, clears the video source and records whether the user closed the window.
 */
using System.Windows.Forms;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Conversation.Views;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System;
using System.Drawing;

namespace RenlaVik.ConX.Conversation.Services
{
	public class DesktopPipWindowService : IPipWindowService
	{
		private DesktopPipView _pipWindow;
		private RecordingToolbarView _toolbarWindow;

		private readonly IGlobalConfigService _config;
		private readonly ILogger _logger;

		/// <summary>
		/// Reset to false by every Show and Close. It becomes true only when Close is passed a
		/// boolean true.
		/// </summary>
		private bool _isClosedByUser;

		private const int PIP_WINDOW_WIDTH = 320;
		private const int PIP_WINDOW_HEIGHT = 180;
		private const int PIP_WINDOW_OFFSET_LEFT = 20;
		private const int PIP_WINDOW_OFFSET_TOP = 20;

		public DesktopPipWindowService(IGlobalConfigService cfg, ILogger logger)
		{
			_config = cfg;
			_logger = logger;
		}

		public bool IsVisible
		{
			get
			{
				return _pipWindow != null && _pipWindow.IsVisible;
			}
		}

		public bool IsClosedByUser
		{
			get
			{
				return _isClosedByUser;
			}
		}

		public void Show(IAvD3DTexture source, bool fitTextureToContainer = true)
		{
			object pipOriginX, pipOriginY;

            try
            {
                pipOriginX = _config.Get("PipOriginX");
                pipOriginY = _config.Get("PipOriginY");
                Point point = new Point(Convert.ToInt32(pipOriginX), Convert.ToInt32(pipOriginY));
                Screen screen = Screen.FromPoint(point);
                // If the saved origin is off every working area, for example because it lies on a
                // monitor that is no longer attached, the origin is dropped and the default corner
                // is used.
                if(screen == null || !screen.WorkingArea.Contains(point))
                {
                    pipOriginX = null;
                    pipOriginY = null;
                }
			}
			catch (Exception error)
			{
				pipOriginX = null;
				pipOriginY = null;
				_logger?.Exception(error);
			}

			// The default left edge is computed against the primary screen: with a width of 1920
			// it is (1920 - 320 - 20) * HorizontalFactor, which is 1580 at factor 1. Saved origins
			// are unboxed as double, the type Close writes from the window's Left and Top.
			Rectangle screenRect = Screen.PrimaryScreen.WorkingArea;

			// Width
			int w = PIP_WINDOW_WIDTH;

			// Left
			DpiHelper dpiHelper = new DpiHelper();
			// Default positions are scaled by the DPI factors before they are assigned to the window;
			// saved positions are already in window units.
			double l = pipOriginX != null ? (double)pipOriginX : (screenRect.Width - w - PIP_WINDOW_OFFSET_LEFT) * dpiHelper.HorizontalFactor;

			// Top
			double t = pipOriginY != null ? (double)pipOriginY : PIP_WINDOW_OFFSET_TOP * dpiHelper.VerticalFactor;

			// Only the width is scaled here; the PIP height is not set by this method.
			double wmodif = w * dpiHelper.HorizontalFactor;

			DesktopPipViewModel desktopPipViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("DesktopPipViewModel") as DesktopPipViewModel;

			_pipWindow = new DesktopPipView(desktopPipViewModel)
			{
				Left = l,
				Top = t,
				Width = wmodif,
				FitTextureToContainer = fitTextureToContainer
			};

			_pipWindow.LocationChanged += PipWindow_LocationChanged;

			// The toolbar sits 20 units in from the PIP's left edge, 40 units below its top, and
			// is 40 units narrower. For l = 1580, t = 20 and width 320, it gets Left 1600, Top 60
			// and Width 280.
			_toolbarWindow = new RecordingToolbarView(ServiceLocator.Current.GetInstance<INavigationAware>("RecordingToolbarViewModel") as RecordingToolbarViewModel)
			{
				Left = l + PIP_WINDOW_OFFSET_LEFT,
				Top = t + PIP_WINDOW_OFFSET_TOP * 2,
				Width = wmodif - PIP_WINDOW_OFFSET_LEFT * 2
			};

			if (desktopPipViewModel != null)
			{
				desktopPipViewModel.Activate();
				desktopPipViewModel.VideoSourceHolder.SetTexture(source, null);
			}

			_isClosedByUser = false;
            _pipWindow.Show();
			// WPF does not accept a window that has never been shown as an Owner, so the PIP is
			// shown before it is assigned.
			_toolbarWindow.Owner = _pipWindow;
            _toolbarWindow.Show();

        }

		/// <summary>
		/// Keeps the toolbar attached to the PIP while the PIP is dragged. The handler does nothing
		/// once either window is gone or closing, so moves during teardown never touch a closing
		/// window.
		/// </summary>
		private void PipWindow_LocationChanged(object sender, EventArgs e)
		{
			if (_toolbarWindow == null || _toolbarWindow.IsClosing)
				return;

			if (_pipWindow == null || _pipWindow.IsClosing)
				return;

			_toolbarWindow.Left = _pipWindow.Left + PIP_WINDOW_OFFSET_LEFT;
			_toolbarWindow.Top = _pipWindow.Top + PIP_WINDOW_OFFSET_TOP;
		}

		/// <summary>
		/// Any closeParams that is not a bool leaves IsClosedByUser false.
		/// </summary>
		public void Close(object closeParams = null)
		{
			_isClosedByUser = false;

			if (_pipWindow != null)
			{
				// The toolbar closes and stores its position before the PIP, because it is owned
				// by the PIP window.
				CloseRecording();

				_config.Update("PipOriginX", _pipWindow.Left);
				_config.Update("PipOriginY", _pipWindow.Top);

				_pipWindow.MainVideo.Source = null;
				_pipWindow.ViewModel?.Cleanup();

				// If the PIP window is already closing, Close is skipped, so this can run from the
				// window's own closing path without closing it twice.
				if (!_pipWindow.IsClosing)
                {
					_pipWindow.Close();
                }
                _pipWindow = null;

				if (closeParams is bool closedByUser)
					_isClosedByUser = closedByUser;
			}
		}

		/// <summary>
		/// Saves the toolbar position under its own keys. Any exception from closing the toolbar is
		/// logged and swallowed, and the field is cleared whether or not the close succeeded.
		/// </summary>
		public void CloseRecording()
		{
			if (_toolbarWindow != null)
			{
				_config.Update("RecordingToolbarOriginalX", _toolbarWindow.Left);
				_config.Update("RecordingToolbarOriginalY", _toolbarWindow.Top);

                try
                {
					if (!_toolbarWindow.IsClosing)
						_toolbarWindow.Close();
				}
				catch(Exception error)
				{
					_logger?.Exception(error);
				}

				_toolbarWindow = null;
			}
		}
	}
}

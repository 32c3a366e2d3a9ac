/*
 * Shows an annotation toolbar window beside an owner window. It finds the working area of the
 * screen that holds the owner, centres the toolbar vertically in that area and places it a fixed
 * distance from the area's left edge. The toolbar view is built once and reused by later Show
 * calls until Close releases it. Its view model comes from the service locator, receives the owner
 * as its drawing window and is activated before the window is moved and shown.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

using Microsoft.Practices.ServiceLocation;
using Prism.Regions;

using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Conversation.Views;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

using WinAPI = RenlaVik.ConX.Model.WinAPI;

namespace RenlaVik.ConX.Conversation.Services
{
	public class AnotationToolBarService
	{
		private AnotationToolBarView _toolbarWindow;
		/// <summary>
		/// Fixed toolbar height, used only to centre the window vertically; the window's real size
		/// is not changed.
		/// </summary>
		private const int TOOL_BAR_WINDOW_HEIGTH = 584;
		private const int TOOL_BAR_OFFSET = 100;

		public bool IsVisible
		{
			get
			{ 
				return _toolbarWindow != null && _toolbarWindow.IsVisible;
			}
		}

		public void Show(Window owner)
		{
			new DpiHelper();

			WindowInteropHelper visioProWindowInteropHelper = new WindowInteropHelper(owner);

			// The owner's screen rectangle decides which monitor's working area the toolbar is
			// placed on.
			WinAPI.RECT rect = Dwm.GetWindowRect(visioProWindowInteropHelper.EnsureHandle());

			System.Drawing.Rectangle workingArea = Screen.FromRectangle(
				new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, rect.Height))
				.WorkingArea;

			// For a working area with Top 0 and Height 1080, this gives 0 + 540 - 292 = 248.
			int toolbarTop = workingArea.Top + (workingArea.Height / 2) - TOOL_BAR_WINDOW_HEIGTH / 2;
			int toolbarLeft = workingArea.Left + TOOL_BAR_OFFSET;

			AnotationToolBarViewModel toolBarViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationToolBarViewModel") as AnotationToolBarViewModel;

			if (_toolbarWindow == null)
			{
				_toolbarWindow = new AnotationToolBarView(toolBarViewModel);
			}

			if (owner is OutlinerView vpOutlinerView)
				vpOutlinerView.AnnotationToolbarWindow = _toolbarWindow;

			toolBarViewModel.DrawingWindow = owner;

			if (toolBarViewModel != null)
				toolBarViewModel.Activate();

			WindowInteropHelper sharingToolbarInteropHelper = new WindowInteropHelper(_toolbarWindow);
			// The current width and height are passed, so the window is only positioned here.
			WinAPI.RECT toolbarRect = Dwm.GetWindowRect(sharingToolbarInteropHelper.EnsureHandle());
			WinAPI.MoveWindow(sharingToolbarInteropHelper.EnsureHandle(), toolbarLeft, toolbarTop, toolbarRect.Width, toolbarRect.Height, true);

			_toolbarWindow.Show();
		}

		public void Close()
		{
			_toolbarWindow?.Close();
			_toolbarWindow = null;
		}
	}
}

/*
 * Shows a short-lived window for a path, centred over an owner window, and closes it by itself two
 * seconds later. One window instance is reused while it stays open. Its Closed handler clears the
 * window and the timer, so the next Show builds a new one. The timer is created only when none is
 * running, so repeated Show calls inside the interval do not extend the two seconds.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;

using Microsoft.Practices.ServiceLocation;
using Prism.Regions;

using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Conversation.Views;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.Services
{
	public class ShowInFolderService
	{
		private ShowInFolderView _window;
		private DispatcherTimer _closeTimer;

		public void Show(Window owner, string path)
		{
			new DpiHelper();
			ShowInFolderViewModel showInFolderViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("ShowInFolderViewModel") as ShowInFolderViewModel;

			if (_window == null)
			{
				_window = new ShowInFolderView(showInFolderViewModel);
				_window.Closed += _window_Closed;
			}

			_window.Owner = owner;

			if (showInFolderViewModel != null)
			{
				showInFolderViewModel.Path = path;
				showInFolderViewModel.Activate();
			}

			InitCloseTimer();
			_window.Show();
			// Centring runs after Show because the window's native handle, which GetWindowRect
			// needs, only exists once the window has been shown.
			LocateWindowOnOwnerCenter(_window);
		}

		private void LocateWindowOnOwnerCenter(Window window)
		{
			WinAPI.RECT ownerWindowRect;
			WinAPI.RECT rect;
			WinAPI.GetWindowRect(new WindowInteropHelper(window).Handle, out rect);
			WinAPI.GetWindowRect(new WindowInteropHelper(window.Owner).Handle, out ownerWindowRect);

			int width = rect.Right - rect.Left;
			int height = rect.Bottom - rect.Top;

			int ownerWindowWidth = ownerWindowRect.Right - ownerWindowRect.Left;
			int ownerWindowHeight = ownerWindowRect.Bottom - ownerWindowRect.Top;

			// Places the window's top-left corner so it is centred on the owner. For an owner at
			// Left 100 with width 800 and a window 300 wide, x is 100 + (800 - 300) / 2 = 350.
			WinAPI.SetWindowPos(new WindowInteropHelper(window).Handle, IntPtr.Zero, ownerWindowRect.Left + (ownerWindowWidth - width) / 2, ownerWindowRect.Top + (ownerWindowHeight - height) / 2, 0, 0, 0x41);
		}

		/// <summary>
		/// Runs for every close, whether it comes from the timer, Close or the user. It unhooks
		/// itself and stops the timer so a closed window is never reused.
		/// </summary>
		private void _window_Closed(object sender, EventArgs e)
		{
			_window.Closed -= _window_Closed;
			DestroyCloseTimer();
			_window = null;
		}

		public void Close()
		{
			_window?.Close();
			_window = null;
		}

		private void InitCloseTimer()
		{
			if (_closeTimer == null)
			{
				_closeTimer = new DispatcherTimer();
				_closeTimer.Tick += TimerTick;
				_closeTimer.Interval = TimeSpan.FromSeconds(2);
				_closeTimer.Start();
			}
		}

		private void DestroyCloseTimer()
		{
			if (_closeTimer != null)
			{
				_closeTimer.Tick -= TimerTick;
				_closeTimer.Stop();
			}

			_closeTimer = null;
		}

		/// <summary>
		/// The timer is destroyed before Close. The Closed handler then calls DestroyCloseTimer
		/// again, which does nothing because the field is already null.
		/// </summary>
		private void TimerTick(object sender, EventArgs e)
		{
			DestroyCloseTimer();
			Close();
		}
	}
}

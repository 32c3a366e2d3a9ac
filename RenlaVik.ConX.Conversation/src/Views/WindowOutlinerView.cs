/*
 * Draws an outline window around a target application's window and keeps it following that window.
 * Show restores and foregrounds the target, then installs an out-of-context WinEvent hook and
 * sends each accessibility event through HandleAccessibleEvent. That method picks a window through
 * the target, hides the outline while the window is minimized, and stops data sharing once the
 * window becomes invisible. When the rectangle changes, the outline is redrawn, and after a move
 * or resize ends, TechEventPublisher triggers one more redraw about 200 ms later. Close and
 * Dispose unhook, dispose the publisher, drop the target and close the outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Infrastructure = RenlaVik.ConX.Infrastructure;
using Model = RenlaVik.ConX.Model;
using Forms = System.Windows.Forms;
using System.Windows.Threading;

namespace RenlaVik.ConX.Conversation.Views
{
   class WindowOutlinerView : IDisposable
    {
      OutlinerView _sessionOutliner = null;
      IntPtr _hookHandler = IntPtr.Zero;
      /// <summary>
      /// The delegate is kept in a field so it stays referenced while the native hook can call it;
      /// it is cleared when installing the hook fails or on dispose.
      /// </summary>
      Model.WinAPI.WinEventProc _eventProc = null;
      bool _isWindows10OrGreater = false;
      /// <summary>
      /// Last rectangle drawn; HightliteWindow skips redrawing when the rectangle is unchanged and
      /// the event is not in _windowHightlitingEvents.
      /// </summary>
      System.Windows.Int32Rect _currentlyHighlitedRect = System.Windows.Int32Rect.Empty;
      TechEventPublisher _techEventPublisher = null;

      /// <summary>
      /// Events that force a redraw even when the rectangle has not changed.
      /// </summary>
      static List<Forms.AccessibleEvents> _windowHightlitingEvents = new List<Forms.AccessibleEvents>() {
        Forms.AccessibleEvents.Focus,
        Forms.AccessibleEvents.SystemForeground,
        Forms.AccessibleEvents.SystemMoveSizeEnd, Forms.AccessibleEvents.SystemMinimizeEnd, Forms.AccessibleEvents.SystemCaptureEnd
      };

      Model.DataSharing.AppTarget _target = null;

      public WindowOutlinerView(Model.DataSharing.AppTarget target)
      {
         _target = target;
         _isWindows10OrGreater = Model.Os.IsWindows10OrGreater();
      }

      ~WindowOutlinerView()
      {
         Dispose(false);
      }

      bool _disposed = false;

      public virtual void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Closing the outline window happens only when disposing; from the finalizer the reference
      /// is just dropped. Close runs on both paths, so the hook is removed on finalization too.
      /// </summary>
      protected void Dispose(bool disposing)
      {
         if (!_disposed)
         {
            if (disposing)
            {
               CloseOutliner();
            }
            else
            {
               _sessionOutliner = null;
            }

            _eventProc = null;

            Close();

            _disposed = true;
         }
      }

      public void Show()
      {
         // A zero target handle means there is nothing to outline, so no hook is installed.
         if (_target.Id == IntPtr.Zero)
            return;

         CreateOutliner();

         _eventProc = AccessibleEventHandler;

         // The hook covers the event range SystemForeground through LocationChange; process id 0
         // means all processes, which is used when the target spans several processes.
         _hookHandler = Model.WinAPI.SetWinEventHook(
            Forms.AccessibleEvents.SystemForeground, Forms.AccessibleEvents.LocationChange,
            IntPtr.Zero, _eventProc,
            (uint)(_target.IsMultiProc ? 0 : (int)_target.PID), 0, Model.SetWinEventHookParameter.WINEVENT_OUTOFCONTEXT);

         // If the hook cannot be installed, Show returns before restoring or showing anything, so
         // the outline created above stays hidden until Close.
         if (_hookHandler == IntPtr.Zero)
         {
            _eventProc = null;
            return;
         }

         if (Model.WinAPI.IsIconic(_target.Id))
         {
            Model.WinAPI.ShowWindow(_target.Id, (uint)Model.WinAPI.SHOWWINDOW.SW_RESTORE);
         }

         Model.WinAPI.SetForegroundWindow(_target.Id);

         _sessionOutliner.Show();

         // Draws the first outline right away instead of waiting for the first hook event.
         HandleAccessibleEvent(Forms.AccessibleEvents.SystemForeground, _target.Id);

         // The publisher is created last; before this, the Publish call in HightliteWindow is
         // skipped by the null-conditional.
         _techEventPublisher = new TechEventPublisher(TechEventPublisher.DefaultInterval);
         _techEventPublisher.TechEvent += _techEventPublisher_TechEvent;
      }

      public void Close()
      {
         // Each resource is cleared after release, so calling Close again, including from Dispose,
         // does nothing more.
         if (_hookHandler != IntPtr.Zero)
         {
            Model.WinAPI.UnhookWinEvent(_hookHandler);
            _hookHandler = IntPtr.Zero;
         }

         if (_target != null && _target.Id != IntPtr.Zero)
            Model.WinAPI.UpdateWindow(_target.Id);

         if (_techEventPublisher != null)
         {
            _techEventPublisher.TechEvent -= _techEventPublisher_TechEvent;
            _techEventPublisher.Dispose();
            _techEventPublisher = null;
         }

         // With _target null, later hook and timer callbacks return early.
         _target = null;

         CloseOutliner();
      }

      void CloseOutliner()
      {
         if (_sessionOutliner == null)
            return;

         _sessionOutliner.Visibility = Visibility.Hidden;

         // Skips Close on a window that is already closing.
         if (!_sessionOutliner.IsClosing)
            _sessionOutliner.Close();

         _sessionOutliner = null;
      }

      void CreateOutliner()
      {
         if (_sessionOutliner == null)
         {
            _sessionOutliner = new OutlinerView() { IsDesktopHighlight = false };
         }
      }

      void AccessibleEventHandler(IntPtr winEventHookHandle, Forms.AccessibleEvents accEvent, IntPtr windowHandle, int objectId, int childId, uint eventThreadId, uint eventTime)
      {
         HandleAccessibleEvent(accEvent, windowHandle);
      }

      void HandleAccessibleEvent(Forms.AccessibleEvents accEvent, IntPtr windowHandle)
      {
         if (_target == null)
            return;

         if (windowHandle == IntPtr.Zero)
            return;

         if (_sessionOutliner == null)
            return;

         if (_sessionOutliner.IsClosing)
            return;

         IntPtr handle = IntPtr.Zero;

         if ((handle = _target.SelectWindow(accEvent, windowHandle)) == IntPtr.Zero)
            return;

         if (Model.WinAPI.IsIconic(handle))
         {
            _sessionOutliner.Visibility = Visibility.Hidden;
            return;
         }

         // An invisible target window ends the session: the hook is removed and a DataSharing_Stop
         // request is published.
         if (!Model.WinAPI.IsWindowVisible(handle))
         {
            _sessionOutliner.Visibility = Visibility.Hidden;
            Model.WinAPI.UnhookWinEvent(_hookHandler);
            _hookHandler = IntPtr.Zero;
            Infrastructure.Requests.RequestBase<Infrastructure.Requests.DataSharing_Stop, object>.PublishRequest(null);
            return;
         }

         HightliteWindow(handle, accEvent);
         _sessionOutliner.SetToolbarsOnTop();
      }


      void HightliteWindow(IntPtr windowHandle, Forms.AccessibleEvents accEvent)
      {
         // Called before _target.Rect and IsWindowMaximized are read below.
         _target.PeekWindow();

         System.Windows.Int32Rect rect = QueryHightliteRect(_target.Rect, _target.IsWindowMaximized, Model.WinAPI.GetClientRect(windowHandle));

         if (rect == System.Windows.Int32Rect.Empty)
            return;

         // work-around for bug in MainWindow outliner: even when target rect does not change, the rect must be drawn again and again, 
         // caused by the layout update issue after the exe restarts;
         if (_currentlyHighlitedRect != rect || _windowHightlitingEvents.Contains(accEvent))
         {
            _sessionOutliner.Highlight(rect, _target.IsWindowMaximized);

            _sessionOutliner.Visibility = Visibility.Visible;

            // Only the end of a move or resize queues the delayed redraw.
            if (accEvent == Forms.AccessibleEvents.SystemMoveSizeEnd)
            {
               _techEventPublisher?.Publish(windowHandle);
            }

            _currentlyHighlitedRect = rect;
         }
      }

      /// <summary>
      /// Delayed redraw. Unlike HightliteWindow, it always redraws, ignoring
      /// _currentlyHighlitedRect, and it uses the client rect of _target.Id rather than the handle
      /// carried by the event.
      /// </summary>
      private void _techEventPublisher_TechEvent(object sender, EventArgs e)
      {
         if (_target == null)
            return;

         _target.PeekWindow();

         Int32Rect rect = QueryHightliteRect(_target.Rect, _target.IsWindowMaximized, Model.WinAPI.GetClientRect(_target.Id));

         if (rect == System.Windows.Int32Rect.Empty)
            return;

         _sessionOutliner.Highlight(rect, _target.IsWindowMaximized);

         _sessionOutliner.Visibility = Visibility.Visible;

         _currentlyHighlitedRect = rect;
      }

      /// <summary>
      /// Normally occurs in Windows 10 on the first draw. If rect passed from the platform code is incorrect
      /// than outliner surrounds visably larger area than the target window occupies.
      /// Until the item is selected, fits the target rect into smaller one using corekt client area rect.
      /// </summary>
      System.Windows.Int32Rect QueryHightliteRect(System.Windows.Int32Rect windowRect, bool isMaximized, Model.WinAPI.RECT clientRect)
      {
         // A zero width or height yields Empty, which callers treat as nothing to draw.
         if (windowRect.Width == 0 || windowRect.Height == 0)
            return System.Windows.Int32Rect.Empty;

         System.Windows.Int32Rect rect = System.Windows.Int32Rect.Empty;

         if (isMaximized)
         {
            // The border is estimated as half the difference between window width and client
            // width, since a client rect starts at 0,0. For example, a window 1936 wide with a
            // 1920 client gives a delta of 8, so the rect is inset 8 on each side and ends up 1920
            // wide.
            int deltaXY = (windowRect.Width - clientRect.Right) / 2;

            rect = new Int32Rect(
               windowRect.X + deltaXY,
               windowRect.Y + deltaXY,
               windowRect.Width - deltaXY * 2,
               windowRect.Height - deltaXY * 2);
         }
         else
         {
            // A normal window gets an outline 5 px outside every edge; for example,
            // (100,100,800,600) becomes (95,95,810,610).
            rect = new Int32Rect(windowRect.X - 5, windowRect.Y - 5, windowRect.Width + 10, windowRect.Height + 10);
         }

         return rect;
      }
   }
}

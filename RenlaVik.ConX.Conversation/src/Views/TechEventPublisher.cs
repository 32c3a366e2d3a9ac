/*
 * Delays window-handle notifications. Publish queues a handle with the time it was added. A
 * DispatcherTimer, started in the constructor, checks the queue on each tick and raises TechEvent
 * once for every entry at least Interval old, removing it first. Because it is a DispatcherTimer,
 * ticks run on the dispatcher thread that created the publisher. Dispose stops the timer, and
 * entries still queued are never raised.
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
   class TechEventPublisher : IDisposable
   {
      DispatcherTimer _accessibleEventHandlingTimer;
      List<Tuple<IntPtr, DateTime>> _techEvents = new List<Tuple<IntPtr, DateTime>>();

      public event EventHandler TechEvent;
      public TimeSpan Interval { get; private set; }
      public static TimeSpan DefaultInterval { get { return TimeSpan.FromMilliseconds(200); } }

      public TechEventPublisher(TimeSpan interval)
      {
         Interval = interval;
         _accessibleEventHandlingTimer = new DispatcherTimer();
         _accessibleEventHandlingTimer.Tick += _accessibleEventHandlingTimer_Tick;
         _accessibleEventHandlingTimer.Interval = Interval;
         _accessibleEventHandlingTimer.Start();
      }
     
      ~TechEventPublisher()
      {
         Dispose(false);
      }

      bool _disposed = false;

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (!_disposed)
         {
            _accessibleEventHandlingTimer?.Stop();
            _disposed = true;
         }
      }

      public void Publish(IntPtr wnd)
      {
         _techEvents.Add(Tuple.Create<IntPtr, DateTime>(wnd, DateTime.Now));
      }

      void _accessibleEventHandlingTimer_Tick(object sender, EventArgs e)
      {
         DateTime now = DateTime.Now;
         // Matches are copied with ToList before removal so the list is not changed while it is
         // being enumerated. With the 200 ms default, a handle published at t=0 is raised on the
         // first tick at which 200 ms have passed, so it can arrive up to about 400 ms after
         // Publish.
         _techEvents.Where(c => now - c.Item2 >= Interval).ToList().ForEach(i =>
         {
            _techEvents.Remove(i);
            TechEvent?.Invoke(this, new TechEventArgs() { Handle = i.Item1 });
         });
      }
   }
}

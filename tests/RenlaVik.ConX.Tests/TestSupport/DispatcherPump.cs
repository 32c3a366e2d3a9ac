using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace RenlaVik.ConX.Tests.TestSupport
{
    /// <summary>
    /// Runs the test thread's dispatcher (where the model posts its events) until a condition
    /// holds or the time is up. Each round pushes a frame that a timer ends after a short slice.
    /// </summary>
    public static class DispatcherPump
    {
        public static bool Until(Func<bool> condition, int timeoutMs = 5000)
        {
            var dispatcher = Dispatcher.CurrentDispatcher;
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < timeoutMs)
            {
                var frame = new DispatcherFrame();
                using (new Timer(_ => dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => frame.Continue = false)), null, 20, Timeout.Infinite))
                {
                    Dispatcher.PushFrame(frame);
                }
            }
            return condition();
        }
    }
}

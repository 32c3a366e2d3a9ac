using System;
using System.Windows.Threading;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Wraps a WPF dispatcher. Invoke blocks until the callback has run on the dispatcher thread
    /// and passes its exceptions back to the caller. BeginInvoke only queues the callback, at
    /// Normal priority (WPF's own default), and returns. The constructor does not check for null,
    /// so a null dispatcher fails on first use.
    /// </summary>
    public class Dispatcher
    {
        private System.Windows.Threading.Dispatcher _disp;

        public Dispatcher(System.Windows.Threading.Dispatcher disp)
        {
            _disp = disp;
        }

        public System.Windows.Threading.Dispatcher Get()
        {
            return _disp;
        }

        /// <summary>
        /// Calling Invoke from the dispatcher's own thread runs the callback inline. Calling it
        /// while that thread is waiting on the caller deadlocks.
        /// </summary>
        public void Invoke(Action callback)
        {
            _disp.Invoke(callback);
        }

        public void BeginInvoke(Action callback)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback);
        }

        /// <summary>
        /// The typed overloads hand their arguments to the Delegate overloads: Invoke packs them into
        /// an object array, BeginInvoke passes the first and the rest as an array. Together they
        /// are the callback's argument list, so they must match its parameters in order and count.
        /// </summary>
        public void Invoke<T1>(Action<T1> callback, T1 p1)
        {
            _disp.Invoke(callback, new object[] { p1 });
        }
        public void BeginInvoke<T1>(Action<T1> callback, T1 p1)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1);
        }

        public void Invoke<T1, T2>(Action<T1,T2> callback, T1 p1, T2 p2)
        {
            _disp.Invoke(callback, new object[] { p1, p2 });
        }
        public void BeginInvoke<T1, T2>(Action<T1, T2> callback, T1 p1, T2 p2)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2 });
        }

        public void Invoke<T1, T2, T3>(Action<T1, T2, T3> callback, T1 p1, T2 p2, T3 p3)
        {
            _disp.Invoke(callback, new object[] { p1, p2, p3 });
        }
        public void BeginInvoke<T1, T2, T3>(Action<T1, T2, T3> callback, T1 p1, T2 p2, T3 p3)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2, p3 });
        }

        public void Invoke<T1, T2, T3, T4>(Action<T1, T2, T3, T4> callback, T1 p1, T2 p2, T3 p3, T4 p4)
        {
            _disp.Invoke(callback, new object[] { p1, p2, p3, p4 });
        }
        public void BeginInvoke<T1, T2, T3, T4>(Action<T1, T2, T3, T4> callback, T1 p1, T2 p2, T3 p3, T4 p4)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2, p3, p4 });
        }

        public void Invoke<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5)
        {
            _disp.Invoke(callback, new object[] { p1, p2, p3, p4, p5 });
        }
        public void BeginInvoke<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2, p3, p4, p5 });
        }

        public void Invoke<T1, T2, T3, T4, T5, T6>(Action<T1, T2, T3, T4, T5, T6> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6)
        {
            _disp.Invoke(callback, new object[] { p1, p2, p3, p4, p5, p6 });
        }
        public void BeginInvoke<T1, T2, T3, T4, T5, T6>(Action<T1, T2, T3, T4, T5, T6> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2, p3, p4, p5, p6 });
        }

        public void Invoke<T1, T2, T3, T4, T5, T6,T7>(Action<T1, T2, T3, T4, T5, T6, T7> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7)
        {
            _disp.Invoke(callback, new object[] { p1, p2, p3, p4, p5, p6, p7 });
        }
        public void BeginInvoke<T1, T2, T3, T4, T5,T6,T7>(Action<T1, T2, T3, T4, T5,T6,T7> callback, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7)
        {
            _disp.BeginInvoke(DispatcherPriority.Normal, callback, p1, new object[] { p2, p3, p4, p5, p6, p7 });
        }
    }
}

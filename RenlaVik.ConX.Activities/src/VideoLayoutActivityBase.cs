/*
 * Runs a layout switch on the UI dispatcher and reports the outcome both as a Task and through an
 * optional callback. The boolean IsTurnedOn of the VideoLayoutInfo picks TurnON or TurnOFF.
 * Subclasses override those two methods, and Disposing, to do their own work.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Base for layout activities: subclasses override TurnON and TurnOFF, which do nothing here.
    /// </summary>
    public class VideoLayoutActivityBase : ActivityBase
    {
        public VideoLayoutActivityBase(WellKnownServices services):
            base(services, null)
        {
        }

        /// <summary>
        /// Guarded by Disposed, so Disposing and the base cleanup run once, and Disposing runs
        /// before the base class releases anything.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( !Disposed )
            {
                Disposing();
                base.Dispose(disposing);
            }
        }

        protected virtual void Disposing()
        {
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // A param that is not a VideoLayoutInfo becomes null. Reading IsTurnedOn on it then
            // throws inside the try block, so the Task faults and onComplete receives that
            // exception instead of a result.
            var layoutInfo = param as VideoLayoutInfo;

            // The switch runs on the UI dispatcher, so layout code can touch views.
            var dispatcher = new Dispatcher(_services.Dispatcher);
            var completion = new TaskCompletionSource<object>();
            dispatcher.BeginInvoke<VideoLayoutInfo>((layoutInfo2) =>
            {
                Exception error = null;
                object result = null;
                try
                {
                    // IsTurnedOn false calls TurnOFF and true calls TurnON. The bool they return
                    // becomes the result.
                    if (!layoutInfo2.IsTurnedOn)
                    {
                        result = TurnOFF(layoutInfo2);
                    }
                    else
                    {
                        result = TurnON(layoutInfo2);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // The Task is completed before onComplete runs, and both always see the same error
                // or result.
                if (error != null)
                {
                    completion.SetException(error);
                }
                else
                {
                    completion.SetResult(result);
                }
                if (onComplete != null)
                {
                    onComplete(error, result);
                }
            }, layoutInfo);

            // The returned Task completes when the layout change has run on the dispatcher.
            return completion.Task;
        }

        /// <summary>
        /// The base version does no work and reports success.
        /// </summary>
        protected virtual bool TurnON(VideoLayoutInfo layoutInfo)
        {
            return true;
        }

        protected virtual bool TurnOFF(VideoLayoutInfo layoutInfo)
        {
            return true;
        }
    }
}

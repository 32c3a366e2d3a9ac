/*
 * Starts or stops the phone ringer on a pool thread while `_syncRoot` is held, based on a boolean
 * read from the parameter. Success reports a null result through DoCompletionAction, and
 * exceptions go to ErrorHandler.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.Activities
{
    public class RingingActivity : ActivityBase
    {
        public RingingActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                base.Dispose(disposing);
            }
        }

        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Converted before Task.Run. A null parameter gives false and stops the ringer. A
            // string that is not "true" or "false" throws FormatException straight from Execute,
            // so no task is returned and ErrorHandler is not called.
            Boolean isPlay = Convert.ToBoolean(param);
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        if (isPlay)
                        {
                            StartRinging();
                        }
                        else
                        {
                            StopRinging();
                        }
                        DoCompletionAction(null, null, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    // Null is passed instead of the parameter, so the error path does not report
                    // whether ringing was being started or stopped.
                    ErrorHandler(ex, null, onComplete);
                }
            });
        }

        void StartRinging()
        {
            _services.AvPhone.StartRinging();
        }

        void StopRinging()
        {
            _services.AvPhone.StopRinging();
        }
    }
}

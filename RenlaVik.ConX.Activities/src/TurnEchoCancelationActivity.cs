/*
 * Switches the phone's acoustic echo cancellation on a pool thread and reports the flag to the
 * completion callback.
 */
using RenlaVik.ConX.Infrastructure;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class TurnEchoCancelationActivity : ActivityBase
    {
        public TurnEchoCancelationActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // The flag is converted before the task: null and 0 both give false, while a string
            // that is not a true/false name throws from Execute rather than through ErrorHandler.
            var isTurnOn = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    // The lock orders this write with other work on the same _syncRoot, including
                    // Dispose.
                    lock (_syncRoot)
                    {
                        _services.AvPhone.AcousticEchoCancellation = isTurnOn;
                        this.DoCompletionAction(null, isTurnOn, onComplete);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e, isTurnOn, onComplete);
                }
            });
        }
    }
}

/*
 * Turns off phone registration on a pool thread while `_syncRoot` is held. It then reports success
 * with a null result, or passes the exception and the original parameter to ErrorHandler.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.Activities
{
    public class DisableRegistrationActivity : ActivityBase
    {
        public DisableRegistrationActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // The phone call and the completion call share one lock. The completion
                        // callback therefore runs before Dispose can take the lock.
                        _services.AvPhone.DisableRegistration();
                        DoCompletionAction(null, null, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    // The caller's parameter is passed back unchanged, even though Execute itself
                    // never reads it.
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }
    }
}

/*
 * Runs an update check on a pool thread and reports the result through the base completion path.
 * The caller's parameter is passed to the update service as a callback that takes two strings and
 * two flags. The service call runs while `_syncRoot` is held, and the thread waits for it to
 * finish. Its boolean result goes to DoCompletionAction, and any exception goes to ErrorHandler.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.Activities
{
    public class CheckForUpdateActivity : ActivityBase
    {
        public CheckForUpdateActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            // An `as` cast, so a parameter of any other type becomes null and the service receives
            // a null callback.
            Action<string, string, bool, bool> updateAvailable = param as Action<string, string, bool, bool>;
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        Task<bool> t = _services.CustomerSupport.CheckForUpdatesAsync(null, updateAvailable, _services.Logger);
                        // Blocks the pool thread while the lock is held, so another locked
                        // operation on this activity waits until the check ends.
                        t.Wait();
                        DoCompletionAction(null, t.Result, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, updateAvailable, onComplete);
                }
            });
        }
    }
}

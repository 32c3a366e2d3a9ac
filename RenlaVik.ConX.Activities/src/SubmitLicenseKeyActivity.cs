/*
 * Checks a license key and stores it if it is valid. Validation runs on a pool thread outside the
 * lock. Storing and completion happen while `_syncRoot` is held. An invalid key is turned into an
 * ArgumentException carrying the validation description. Every failure goes to ErrorHandler with
 * whatever validation result exists.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.Licensing;

namespace RenlaVik.ConX.Activities
{
    public class SubmitLicenseKeyActivity : ActivityBase
    {
        public SubmitLicenseKeyActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            // Convert.ToString turns a null parameter into an empty string, so null is validated
            // as an empty key.
            string key = Convert.ToString(param);
            return System.Threading.Tasks.Task.Run(() =>
            {
                IValidationInfo result = null;
                try
                {
                    // Runs outside the lock, so a slow validation does not block other locked
                    // operations on this activity.
                    result = _services.LicensingService.Validate(key);
                    lock (_syncRoot)
                    {
                        if(result.IsValid)
                        {
                            _services.LicensingService.StoreLicense(key);
                        }
                        else
                        {
                            // Throwing here sends invalid keys down the same error path as real
                            // exceptions, and the key is not stored.
                            throw new ArgumentException(result.Description);
                        }
                        DoCompletionAction(null, result, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    // The result is non-null for an invalid key and null when Validate itself
                    // threw.
                    ErrorHandler(ex, result, onComplete);
                }
            });
        }
    }
}

/*
 * Removes the stored license on a pool thread while `_syncRoot` is held. It also turns off phone
 * registration if the phone is currently registered. Success reports the caller's parameter
 * unchanged, and any exception goes to ErrorHandler with that parameter.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.Licensing;

namespace RenlaVik.ConX.Activities
{
    public class RecallLicenseKeyActivity : ActivityBase
    {
        public RecallLicenseKeyActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
                        // The license is removed first. If RemoveLicense throws, registration is
                        // left untouched.
                        _services.LicensingService.RemoveLicense();
						// The IsRegistered check means an unregistered phone is not asked to
						// disable registration.
						if (_services.AvPhone.IsRegistered())
							_services.AvPhone.DisableRegistration();
                        // The parameter is echoed back as the result, since the activity itself
                        // produces no value.
                        DoCompletionAction(null, param, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }
    }
}

/*
 * Hands a device to the phone as its preferred device on a pool thread and reports that device to
 * the completion callback.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    class SetPreferredDeviceActivity : ActivityBase
    {
        public SetPreferredDeviceActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            var dev = param as IAvDevice;
            // For a null or non-device param, Execute returns null rather than a Task and no
            // callback runs, so callers must check before awaiting.
            if (dev == null)
                return null;

            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // With no phone the call is skipped, yet completion still reports success.
                        _services.AvPhone?.SetPreferredDevice(dev);
                        this.DoCompletionAction(null, dev, onComplete);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e, dev, onComplete);
                }
            });
        }
    }
}

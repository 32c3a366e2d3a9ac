/*
 * Sets the phone's SIP transport on a pool thread while `_syncRoot` is held. The transport comes
 * from the parameter read as an integer. Success echoes the original parameter, and exceptions go
 * to ErrorHandler.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class SetTransportProtocolActivity : ActivityBase
    {
        public SetTransportProtocolActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            // Converted before Task.Run, so a parameter that cannot be converted throws from
            // Execute itself. Any integer casts to the enum without a range check.
            PhoneSipTransport activityParam = (PhoneSipTransport)Convert.ToInt32(param);
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        _services.AvPhone.SipTransport = activityParam;
                        // The original parameter, not the converted enum, is reported as the
                        // result.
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

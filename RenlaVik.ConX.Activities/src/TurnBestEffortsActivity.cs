/*
 * Turns the phone's best-effort mode on or off on a pool thread and passes the applied flag to the
 * completion callback.
 */
using RenlaVik.ConX.Infrastructure;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class TurnBestEffortsActivity : ActivityBase
    {
        public TurnBestEffortsActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        /// <summary>
        /// Holding the lock during disposal keeps it from overlapping the property write in
        /// Execute.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Convert.ToBoolean maps null to false, nonzero numbers to true, and "True" or "false"
            // strings by name; any other string throws FormatException from Execute, before the
            // task starts.
            var isTurnOn = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        _services.AvPhone.BestEffort = isTurnOn;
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

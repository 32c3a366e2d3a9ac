/*
 * Applies a microphone input volume to the phone on a pool thread and echoes the applied value to
 * the completion callback.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class SetAudioInputVolumeActivity : ActivityBase
    {
        public SetAudioInputVolumeActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            // Conversion runs before the task, so an unconvertible param throws from Execute
            // itself; null becomes 0, and 2.5 rounds to even, giving 2.
            var volume = Convert.ToInt32(param);
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // Unlike the output volume, the value is written even when it is
                        // unchanged.
                        _services.AvPhone.AudioInputVolume = volume;
                        this.DoCompletionAction(null, volume, onComplete);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e, volume, onComplete);
                }
            });
        }
    }
}

/*
 * Applies a speaker output volume to the phone on a pool thread and reports the volume to the
 * completion callback, skipping the write when the phone already holds that value.
 */
using RenlaVik.ConX.Infrastructure;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class SetAudioOutputVolumeActivity : ActivityBase
    {
        public SetAudioOutputVolumeActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        /// <summary>
        /// Taking the lock makes disposal wait for any Execute body that is running under the same
        /// _syncRoot.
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
            // Because the conversion sits outside the try, a bad param throws synchronously from
            // Execute; ErrorHandler later receives this converted int, not the raw param.
            var volume = Convert.ToInt32(param);

            return Task.Run(() =>
           {
               try
               {
                   lock (_syncRoot)
                   {
                       // An unchanged volume is not written again, but still completes.
                       if (_services.AvPhone.AudioOutputVolume != volume)
                       {
                           _services.AvPhone.AudioOutputVolume = volume;
                       }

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

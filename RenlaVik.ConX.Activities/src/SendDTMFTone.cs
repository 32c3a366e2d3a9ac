/*
 * Sends a single DTMF tone on the low-level call of the conversation captured at construction.
 */
using RenlaVik.ConX.Model;
using MediaEngineLib;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class SendDTMFTone : ActivityBase
    {
        public SendDTMFTone(Infrastructure.WellKnownServices services) : base(services)
        {
            _conversation = services.AvPhone.ActiveConversation;
        }
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // The conversion happens before the task starts, so an unconvertible param throws from
            // Execute itself; null converts to 0.
            var tone = (DTMFDigit)Convert.ToInt32(param);
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        if (_conversation != null && _conversation.State != ConversationState.Finished)
                        {
                            _conversation.LowLevelCall.SendDTMFTone(tone);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The callback is reached only here, with the tone as data. A send that
                    // succeeds or is skipped invokes no callback.
                    ErrorHandler(ex, tone, onComplete);
                }
            });
        }
    }
}

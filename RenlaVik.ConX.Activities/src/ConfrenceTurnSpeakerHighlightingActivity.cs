using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using MediaEngineLib;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Turn on/off Speaker Highlighting from remote conferencece
    /// If the parameter value is true then turn on
    /// If the parameter value is false then turn off
    /// </summary>
    public class ConfrenceTurnSpeakerHighlightingActivity : ConversationActivityBase
    {
        public ConfrenceTurnSpeakerHighlightingActivity(WellKnownServices services, IAvConversation conversation, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            _conversation = conversation;
        }
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Convert.ToBoolean throws synchronously for values it cannot convert; null yields
            // false, which turns highlighting off.
            var isOn = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    // Applied only while the call is connected (established or in a conference);
                    // otherwise it is skipped and the completion still reports the requested value.
                    if (_conversation.IsActive())
                    {
                        _conversation.SetSpeakerHighlightSetting(isOn);
                    }
                    DoCompletionAction(null, isOn, onComplete);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, isOn, onComplete);
                }
            });
        }

        /// <summary>
        /// Nothing waits for the call here: the setting completes as soon as it is applied.
        /// </summary>
        protected override void DoComplitActivityOnConversationFinished()
        {
        }
    }
}

using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using MediaEngineLib;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Turn on/off participant tagging activity
    /// If the parameter value is true then turn on
    /// If the parameter value is false then turn off
    /// </summary>
    public class ConfrenceTurnParticipantTaggingActivity : ConversationActivityBase
    {
        public ConfrenceTurnParticipantTaggingActivity(WellKnownServices services, IAvConversation conversation, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            _conversation = conversation;
        }
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Convert.ToBoolean throws here, before any task starts, when param cannot be
            // converted; a null param gives false and turns tagging off.
            var isOn = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    // Applied only while the call is connected (established or in a conference);
                    // otherwise it is skipped and the completion still reports the requested value.
                    if (_conversation.IsActive())
                    {
                        _conversation.ParticipantTaggingSetting = isOn;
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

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
                // The setting is only applied while the call is connected; in any other state the
                // call is silently skipped and the task still completes.
                if (_conversation!=null && _conversation.State == ConversationState.Established)
                {
                    _conversation.ParticipantTaggingSetting = isOn;
                }
            });
        }
    }
}

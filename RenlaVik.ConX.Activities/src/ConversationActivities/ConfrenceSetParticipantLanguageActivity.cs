using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities.ConversationActivities
{
    public class ConfrenceSetParticipantLanguageActivity : ConversationActivityBase
    {
        /// <summary>
        /// The target conversation is fixed when the activity is built; Execute only supplies the
        /// language values.
        /// </summary>
        public ConfrenceSetParticipantLanguageActivity(WellKnownServices services, IAvConversation conversation,
            Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            _conversation = conversation;
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // A parameter of another type becomes null, and reading its values fails into the
            // error callback. The languages are the local participant's own.
            var languageParameters = param as ParticipantLanguageParameters;
            return Task.Run(() =>
            {
                try
                {
                    var self = _conversation.SelfParticipant;
                    _conversation.ConferenceSetParticipantLanguage(self?.URI, self?.DisplayName, languageParameters.Speaking);
                    DoCompletionAction(null, languageParameters, onComplete);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        /// <summary>
        /// Nothing waits for the call here: the language completes as soon as it is set.
        /// </summary>
        protected override void DoComplitActivityOnConversationFinished()
        {
        }
    }
}

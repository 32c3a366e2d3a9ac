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
            // A parameter of another type becomes null, and the task then faults with a
            // NullReferenceException when it reads the values.
            var languageParameters = param as ParticipantLanguageParameters;
            return Task.Run(() => _conversation.ConferenceSetParticipantLanguage(languageParameters.ParticipantPhoneUri, languageParameters.ParticipantPhoneName, languageParameters.LanguageName));
        }
    }
}

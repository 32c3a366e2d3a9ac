using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>The dial page's activities: activation, reconfiguration and the three ways of dialing.</summary>
    public class PhoneActivityTests : ActivityTestBase
    {
        private static readonly Uri ConversationView = new Uri("ConversationView", UriKind.Relative);

        [Fact]
        public void Activation_then_reconfiguration_switches_between_video_and_presentation()
        {
            Activate();

            Finish(new PhoneReconfigActivity(Services, PhoneMode.ShareAndView));
            Assert.True(Services.AvPhone.IsInMode(PhoneMode.ShareAndView));

            Finish(new PhoneReconfigActivity(Services, PhoneMode.VideoAndShare));
            Assert.True(Services.AvPhone.IsInMode(PhoneMode.VideoAndShare));
        }

        [Fact]
        public void Each_dialing_activity_connects_a_call_and_leaving_ends_it()
        {
            StandInLicensingGrant();
            // Not ready: activation and dialing in one machine.
            Finish(new PhoneActivationAndDialingActivity(Services, PhoneMode.VideoAndShare, false, false, "Ann", "sip:room42@conx.example.org", "WorkplaceRegion", ConversationView, false));
            Leave(Connected());

            // Ready in another mode: reconfiguration, then dialing.
            Finish(new PhoneReconfigAndDialingActivity(Services, PhoneMode.ShareAndView, false, true, "Ann", "sip:room42@conx.example.org", "WorkplaceRegion", ConversationView, true));
            Assert.Equal(PhoneMode.ShareAndView, Connected().ConversationPhoneMode);
            Leave(Conversation);

            // Ready in the mode asked for: dialing alone.
            Leave(Dial());
        }

        [Fact]
        public void A_failed_activation_reports_its_cause_and_enables_dialing_again()
        {
            Exception cause = null;
            Action<Exception> failed = e => cause = e;
            PhoneActivationFailed.SubscribeTo(failed);

            // The engine stand-in is not licensed here.
            Finish(new PhoneActivationActivity(Services, PhoneMode.VideoAndShare));

            Until(() => cause != null);
            Assert.IsAssignableFrom<LicenseException>(cause);
            Assert.NotEqual(PhoneState.Ready, Services.AvPhone.State);
            PhoneActivationFailed.UnsubscribeFrom(failed);
        }

        private static void StandInLicensingGrant()
        {
            MediaEngineStandIn.StandInLicensing.GrantForTest();
        }

        private IAvConversation Connected()
        {
            Assert.Equal(ConversationState.Established, Conversation.State);
            return Conversation;
        }

        /// <summary>As the conversation toolbar leaves: the activity completes through its callback.</summary>
        private void Leave(IAvConversation conversation)
        {
            var left = false;
            new ConversationLeaveActivity(Services, null, false, (ex, o) => left = ex == null).Execute();
            Until(() => left);
            Assert.Equal(ConversationState.Finished, conversation.State);
        }
    }
}

using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The dial page's activities that its own tests (Dial) do not reach: reconfiguration without a
    /// call, dialing on a phone not ready, and a failed activation.
    /// </summary>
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
        public void Dialing_on_a_phone_not_ready_activates_it_first_and_leaving_ends_the_call()
        {
            MediaEngineStandIn.StandInLicensing.GrantForTest();
            Finish(new PhoneActivationAndDialingActivity(Services, PhoneMode.VideoAndShare, false, false, "Ann", "sip:room42@conx.example.org", "WorkplaceRegion", ConversationView, false));
            var call = Conversation;
            Assert.Equal(ConversationState.Established, call.State);

            // As the conversation toolbar leaves: the activity completes through its callback.
            var left = false;
            new ConversationLeaveActivity(Services, null, false, (ex, o) => left = ex == null).Execute();
            Until(() => left);
            Assert.Equal(ConversationState.Finished, call.State);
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
    }
}

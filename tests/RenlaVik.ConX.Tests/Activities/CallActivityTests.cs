using System;
using MediaEngineStandIn;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The incoming-call dialog's accept and reject, run as the dialog runs them (its view model
    /// reads Application.Current, which Mono cannot load), the ringing of a caller who hangs up
    /// first, and the self view's completion.
    /// </summary>
    public class CallActivityTests : ActivityTestBase
    {
        private StandInMediaControls Controls
        {
            get { return (StandInMediaControls)StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).Endpoint.MediaControls; }
        }

        private IAvConversation Ringing(string uri)
        {
            Remote.IncomingCall(uri, "Bob");
            Until(() => Services.AvPhone.QueryIncomingConversation() != null);
            return Services.AvPhone.QueryIncomingConversation();
        }

        [Fact]
        public void An_incoming_call_is_accepted_as_chosen_and_another_is_rejected()
        {
            Activate();
            var finished = 0;
            Action<RenlaVik.ConX.Model.Causes.ICause> onFinished = c => finished++;
            ConversationFinishedState.SubscribeTo(onFinished);

            // As the dialog rejects: the leave activity answers busy and publishes the end.
            var rejected = Ringing("sip:carol@conx.example.org");
            new ConversationLeaveActivity(Services, rejected, true).Execute(true);
            Until(() => finished == 1);
            Assert.Equal(ConversationState.Finished, rejected.State);

            // As the shell rings, and the dialog closes when the caller hangs up first (its close
            // action stops the ringing).
            EventHandler closeDialog = (s, e) => RingingRequest.PublishRequest(false);
            Services.AvPhone.IncomingCallFinishedEvent += closeDialog;
            var hungUp = Ringing("sip:dave@conx.example.org");
            RingingRequest.PublishRequest(true);
            Until(() => Controls.IsRinging);
            Remote.Hangup(hungUp.LowLevelCall);
            Until(() => !Controls.IsRinging);
            Services.AvPhone.IncomingCallFinishedEvent -= closeDialog;

            // As the dialog accepts with no other call up: the leave step leaves none, then the call
            // is answered audio only, with the camera and the microphone muted.
            var accepted = Ringing("sip:bob@conx.example.org");
            new ConversationLeaveActivity(Services, null, false, (ex, o) =>
                new ConversationAcceptActivity(Services, accepted).Execute(new ConversationAcceptActivityParams("WorkplaceRegion", new Uri("ConversationView", UriKind.Relative), true, true, true))).Execute();
            Until(() => accepted.State == ConversationState.Established);
            Assert.True(accepted.MicMute && accepted.CamMute);
            Assert.False(accepted.HasOutVideo);
            Assert.Same(accepted, Conversation);
            ConversationFinishedState.UnsubscribeFrom(onFinished);
        }
    }
}

using System;
using System.Linq;
using MediaEngineLib;
using MediaEngineStandIn;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>The incoming-call dialog's accept and reject, and the in-call controls.</summary>
    public class CallActivityTests : ActivityTestBase
    {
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

            // As the dialog accepts: audio only, with the camera and the microphone muted.
            var accepted = Ringing("sip:bob@conx.example.org");
            new ConversationAcceptActivity(Services, accepted).Execute(new ConversationAcceptActivityParams("WorkplaceRegion", new Uri("ConversationView", UriKind.Relative), true, true, true));
            Until(() => accepted.State == ConversationState.Established);
            Assert.True(accepted.MicMute && accepted.CamMute);
            Assert.False(accepted.HasOutVideo);
            Assert.Same(accepted, Conversation);
            ConversationFinishedState.UnsubscribeFrom(onFinished);
        }

        [Fact]
        public void In_a_call_the_controls_mute_stop_video_send_a_tone_and_a_message()
        {
            Activate();
            var call = Dial();
            var mic = new MicMuteViewModel { WellKnownServices = Services };
            var speaker = new SpeakerMuteViewModel();
            var video = new StopStartVideoViewModel { WellKnownServices = Services };
            mic.Initialize();
            speaker.Initialize();
            video.Initialize();

            mic.MicMuteCommand.Execute(true);
            speaker.SpeakerMuteCommand.Execute(true);
            video.StopVideoCommand.Execute(true);
            Until(() => mic.IsMicMuteEnabled && speaker.IsSpeakerMuteControlEnabled && video.IsVideoStopped);
            Assert.True(call.MicMute && call.SpeakerMute);
            Assert.False(call.HasOutVideo);
            video.StopVideoCommand.Execute(false);
            Until(() => !video.IsVideoStopped);
            Assert.True(call.HasOutVideo);

            // As the keypad sends a digit, and the chat a message.
            new SendDTMFTone(Services).Execute(5, null);
            Until(() => ((StandInCall)call.LowLevelCall).TonesSent.Contains(DTMFDigit.DTMF_FIVE));
            Assert.Null(Request<SendTextMessageRequest, SendTextMessageComplite>("hello").Exception);
            Assert.Equal("hello", call.LowLevelCall.TextManager.GetMsgText(0));

            // The self view turned off releases the preview.
            Assert.Equal(false, Request<TurnSelfViewRequest, TurnSelfViewComplite>(false).Data);
            mic.Dispose();
            speaker.Dispose();
            video.Dispose();
        }
    }
}

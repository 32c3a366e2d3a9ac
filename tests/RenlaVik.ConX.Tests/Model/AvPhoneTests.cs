using System;
using System.Collections.Generic;
using System.Linq;
using MediaEngineLib;
using MediaEngineStandIn;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    /// <summary>
    /// The phone as the bootstrapper makes it, over the engine stand-in; the far end is played
    /// through the stand-in's remote party. Tests that need an activated phone license the
    /// stand-in first.
    /// </summary>
    public class AvPhoneTests
    {
        private static AvPhone NewPhone()
        {
            return new AvPhone(System.Windows.Threading.Dispatcher.CurrentDispatcher, new ApplicationLogger()) { IsIncomingCallsEnabled = true };
        }

        private static AvPhone ActivatedPhone()
        {
            StandInLicensing.GrantForTest();
            var phone = NewPhone();
            phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty);
            Assert.True(DispatcherPump.Until(() => phone.State == PhoneState.Ready));
            return phone;
        }

        private static StandInRemoteParty Remote(AvPhone phone)
        {
            return StandInMediaEngine.Find(phone.MEInstanceID).RemoteParty;
        }

        private static IAvConversation Established(AvPhone phone)
        {
            var conversation = phone.Dial("Me", "sip:room@example.org", false, false, false);
            conversation.Initialize();
            Assert.True(DispatcherPump.Until(() => conversation.State == ConversationState.Established));
            return conversation;
        }

        [Fact]
        public void Activation_without_a_licence_ends_in_the_licence_exception()
        {
            using (var phone = NewPhone())
            {
                Assert.ThrowsAny<LicenseException>(() => phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty));
                Assert.NotEqual(PhoneState.Ready, phone.State);
                Assert.Throws<InvalidOperationException>(() => phone.Dial("Me", "sip:room@example.org", false, false, false));
            }
        }

        [Fact]
        public void A_dialled_call_connects_and_leaving_finishes_it()
        {
            using (var phone = ActivatedPhone())
            {
                var conversation = phone.Dial("Me", "sip:room@example.org", false, false, false);
                var states = new List<ConversationState>();
                conversation.StateChangedEvent += (s, e) => states.Add(((ConversationStateChangedEventArgs)e).State);

                conversation.Initialize();
                Assert.True(DispatcherPump.Until(() => conversation.State == ConversationState.Established));
                Assert.True(phone.HasActiveConversation());

                conversation.Leave();
                Assert.True(DispatcherPump.Until(() => conversation.State == ConversationState.Finished));
                Assert.Equal(new[] { ConversationState.Initializing, ConversationState.Connecting, ConversationState.Established,
                    ConversationState.Terminating, ConversationState.Finished }, states.ToArray());
                Assert.Null(phone.ActiveConversation);
            }
        }

        [Fact]
        public void An_incoming_call_is_offered_and_accepted_and_a_second_one_meanwhile_is_refused_busy()
        {
            using (var phone = ActivatedPhone())
            {
                var offered = new List<IAvConversation>();
                phone.IncomingCallEvent += (s, e) => offered.Add(((IncomingCallEventArgs)e).Conversation);

                Remote(phone).IncomingCall("sip:alice@example.org", "Alice");
                Assert.True(DispatcherPump.Until(() => offered.Count == 1));
                var incoming = offered[0];
                Assert.Equal(ConversationState.AcceptPending, incoming.State);
                Assert.Equal("Alice", incoming.RemoteDisplayName);

                var refusal = 0;
                var second = Remote(phone).IncomingCall("sip:bob@example.org");
                second.OnCallState += (call, state, mode, next, reason, sip) => refusal = sip;
                Assert.True(DispatcherPump.Until(() => refusal == (int)ConversationStatusCode.BusyHere));
                Assert.Single(offered);

                incoming.Accept(false);
                Assert.True(DispatcherPump.Until(() => incoming.State == ConversationState.Established));
                Assert.Same(incoming, phone.ActiveConversation);
            }
        }

        [Fact]
        public void An_established_call_mutes_the_microphone_sends_tones_and_exchanges_text()
        {
            using (var phone = ActivatedPhone())
            {
                var conversation = Established(phone);
                var micMuted = false;
                string received = null;
                conversation.MicStateChangedEvent += (s, e) => micMuted = ((MicStateChangedEventArgs)e).IsMicMuted;
                conversation.IncomingMsgEvent += (s, e) => received = ((TextMessageReceivedEventArgs)e).Text;

                conversation.MicMute = true;
                conversation.LowLevelCall.SendDTMFTone(DTMFDigit.DTMF_ONE);
                var sent = conversation.SendMsg("hello");
                Remote(phone).SendMessage(conversation.LowLevelCall, "hi");

                Assert.True(DispatcherPump.Until(() => micMuted && received == "hi"));
                Assert.True(conversation.LowLevelMediaControles.AudioInputMute);
                Assert.Equal(new[] { DTMFDigit.DTMF_ONE }, ((StandInCall)conversation.LowLevelCall).TonesSent);
                Assert.Equal("hello", conversation.LowLevelCall.TextManager.GetMsgText(sent));
            }
        }

        [Fact]
        public void A_recording_of_the_call_starts_pauses_and_stops()
        {
            using (var phone = ActivatedPhone())
            {
                var conversation = Established(phone);
                var states = new List<RecordingSessionState>();
                phone.RecordingStateChangedEvent += (s, e) => states.Add(((RecordingStateChangedEventArgs)e).State);

                var session = phone.RecordingManager.CreateSession(conversation);
                session.Start();
                session.Pause();
                session.Stop();

                Assert.True(DispatcherPump.Until(() => states.Count == 3));
                Assert.Equal(new[] { RecordingSessionState.Recording, RecordingSessionState.Paused, RecordingSessionState.Stopped }, states.ToArray());
            }
        }

        [Fact]
        public void Registration_is_reported()
        {
            using (var phone = ActivatedPhone())
            {
                var states = new List<PhoneRegistrationState>();
                phone.RegistrationStateChangedEvent += (s, e) => states.Add(((PhoneRegistrationStateChangedEventArgs)e).State);

                phone.Register("Me", "me", "sip:me@example.org", "secret", "sip:registrar.example.org");
                Assert.True(DispatcherPump.Until(() => phone.IsRegistered()));
                Assert.Equal(new[] { PhoneRegistrationState.Registering, PhoneRegistrationState.Registered }, states.ToArray());
            }
        }

        [Fact]
        public void The_preferred_camera_is_set_and_read_back()
        {
            using (var phone = ActivatedPhone())
            {
                // Audio only, the engine's camera gives way to a simulated one.
                phone.AudioOnly = true;
                var camera = phone.VideoInputDevices.Single();
                Assert.NotEqual(camera, phone.GetPreferredDevice(DeviceType.VideoInput));

                phone.SetPreferredDevice(camera);
                Assert.Equal(camera, phone.GetPreferredDevice(DeviceType.VideoInput));
            }
        }

        [Fact]
        public void A_participant_joining_the_conference_is_reported()
        {
            using (var phone = ActivatedPhone())
            {
                var conversation = Established(phone);
                IAvParticipant joined = null;
                conversation.ParticipantConnectedToConferenceEvent += (s, e) =>
                {
                    var participant = ((ParticipantConnectedToConferenceEventArgs)e).Participant;
                    if (participant.DisplayName == "Carol") joined = participant;
                };

                var conference = Remote(phone).CallIntoConference(conversation.LowLevelCall, "room");
                Assert.True(DispatcherPump.Until(() => conversation.State == ConversationState.ActiveConference));
                Remote(phone).JoinConference(conference, "sip:carol@example.org", "Carol");

                Assert.True(DispatcherPump.Until(() => joined != null));
                Assert.True(conversation.IsAConference());
                Assert.Contains(conversation.ConnectedParticipants, p => p.URI == "sip:carol@example.org");
                Assert.True(conversation.SelfParticipant.IsSelf);
            }
        }
    }
}

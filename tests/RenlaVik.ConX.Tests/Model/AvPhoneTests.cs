using System;
using System.Collections.Generic;
using System.Linq;
using MediaEngineStandIn;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    /// <summary>
    /// The phone as the bootstrapper makes it, over the engine stand-in; the far end is played
    /// through the stand-in's remote party. Tests that need an activated phone license the
    /// stand-in first. The jobs that the view models start (dial, leave, accept, mute, tones,
    /// text out, recording, registration, devices, conference) are tested from them; here are the
    /// phone's branches that they do not reach.
    /// </summary>
    public class AvPhoneTests
    {
        /// <summary>
        /// Incoming calls are enabled so the far end's calls are offered. Phone work is posted to
        /// this thread's dispatcher, which DispatcherPump.Until runs.
        /// </summary>
        private static AvPhone NewPhone()
        {
            return new AvPhone(System.Windows.Threading.Dispatcher.CurrentDispatcher, new ApplicationLogger()) { IsIncomingCallsEnabled = true };
        }

        private static AvPhone ActivatedPhone()
        {
            // The licence must be granted before Activate, or Activate throws.
            StandInLicensing.GrantForTest();
            var phone = NewPhone();
            phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty);
            // Activation finishes asynchronously. Until returns false if Ready is never reached.
            Assert.True(DispatcherPump.Until(() => phone.State == PhoneState.Ready));
            return phone;
        }

        private static StandInRemoteParty Remote(AvPhone phone)
        {
            // The far end is found by the engine instance of this phone.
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
                // ThrowsAny also accepts types derived from LicenseException.
                Assert.ThrowsAny<LicenseException>(() => phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty));
                Assert.NotEqual(PhoneState.Ready, phone.State);
                // A phone that never became Ready refuses to dial.
                Assert.Throws<InvalidOperationException>(() => phone.Dial("Me", "sip:room@example.org", false, false, false));
            }
        }

        [Fact]
        public void A_second_incoming_call_while_one_rings_is_refused_busy()
        {
            using (var phone = ActivatedPhone())
            {
                var offered = new List<IAvConversation>();
                phone.IncomingCallEvent += (s, e) => offered.Add(((IncomingCallEventArgs)e).Conversation);

                // Alice is left unanswered, so she is still ringing when the second call arrives.
                Remote(phone).IncomingCall("sip:alice@example.org", "Alice");
                Assert.True(DispatcherPump.Until(() => offered.Count == 1));
                Assert.Equal(ConversationState.AcceptPending, offered[0].State);
                Assert.Equal("Alice", offered[0].RemoteDisplayName);

                var refusal = 0;
                var second = Remote(phone).IncomingCall("sip:bob@example.org");
                // The refusal shows up only as the SIP code in the second call's state change.
                second.OnCallState += (call, state, mode, next, reason, sip) => refusal = sip;
                Assert.True(DispatcherPump.Until(() => refusal == (int)ConversationStatusCode.BusyHere));
                // The refused call is never raised as IncomingCallEvent.
                Assert.Single(offered);
            }
        }

        [Fact]
        public void A_message_from_the_far_end_is_raised_with_its_text()
        {
            using (var phone = ActivatedPhone())
            {
                var conversation = Established(phone);
                string received = null;
                conversation.IncomingMsgEvent += (s, e) => received = ((TextMessageReceivedEventArgs)e).Text;

                // LowLevelCall identifies which established call the far end sends on.
                Remote(phone).SendMessage(conversation.LowLevelCall, "hi");

                Assert.True(DispatcherPump.Until(() => received == "hi"));
            }
        }
    }
}

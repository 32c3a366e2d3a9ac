using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Input;
using MediaEngineLib;
using Prism.Regions;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.PartMan.ViewModels;
using RenlaVik.ConX.Tests.Activities;
using Xunit;

namespace RenlaVik.ConX.Tests.PartMan
{
    /// <summary>
    /// The participants panel over a call that the far end takes into the engine stand-in's
    /// conference, with the services that ActivityTestBase fills; the panel's model is composed
    /// as the bootstrapper composes it and navigated to as its view would have it.
    /// </summary>
    public class PartManTests : ActivityTestBase
    {
        private Conference _conference;

        private PartManViewModel InConference()
        {
            Activate();
            var call = Dial();
            _conference = Remote.CallIntoConference(call.LowLevelCall, "conf42", "4321");
            Until(() => call.IsAConference() && call.ConnectedParticipants.Count == 2);

            var parts = new CompositionContainer(new TypeCatalog(typeof(PartManViewModel)));
            parts.ComposeExportedValue("Services", Services);
            var panel = (PartManViewModel)parts.GetExportedValue<INavigationAware>("ParticipantsManagementViewModel");
            panel.OnNavigatedTo(new NavigationContext(new Uri("ParticipantsManagementView", UriKind.Relative), null));
            return panel;
        }

        private static void Run(ICommand command)
        {
            command.Execute(null);
        }

        [Fact]
        public void Participants_appear_and_leave_and_are_counted()
        {
            var panel = InConference();
            Assert.Equal(2, panel.Participants.Count);
            Assert.Equal("Participants (2)", panel.ParticipantsCountString);
            Assert.Contains(panel.Participants, p => p.DisplayName.EndsWith(" (me)"));

            var bob = Remote.JoinConference(_conference, "sip:bob@conx.example.org", "Bob");
            Until(() => panel.Participants.Any(p => p.DisplayName == "Bob"));
            Assert.Equal("Participants (3)", panel.ParticipantsCountString);
            Remote.LeaveConference(_conference, bob);
            Until(() => panel.Participants.Count == 2);
            Assert.Equal("Participants (2)", panel.ParticipantsCountString);
            Assert.DoesNotContain(panel.Participants, p => p.DisplayName == "Bob");
            panel.Dispose();
        }

        [Fact]
        public void A_participant_is_muted_then_everyone_and_everyone_unmuted()
        {
            var panel = InConference();
            Remote.JoinConference(_conference, "sip:bob@conx.example.org", "Bob");
            Until(() => panel.Participants.Count == 3);
            var bob = panel.Participants.Single(p => p.DisplayName == "Bob");
            var me = panel.Participants.Single(p => p.DisplayName.EndsWith(" (me)"));

            Run(bob.MuteCommand);
            Until(() => bob.IsMuted && !bob.IsMuteUnmuteInProgres);
            Run(me.MuteCommand);
            Until(() => me.IsMuted && !me.IsMuteUnmuteInProgres);
            Assert.True(Conversation.MicMute);

            Assert.True(panel.IsMuteAllControlEnabled);
            Run(panel.MuteAllCommand);
            Until(() => panel.AllMuted && panel.IsMuteAllControlEnabled);
            Assert.True(_conference.IsMuteAll);
            Run(panel.MuteAllCommand);
            Until(() => !panel.AllMuted && !_conference.IsMuteAll);
            panel.Dispose();
        }

        [Fact]
        public void The_room_is_locked_and_unlocked_and_follows_a_lock_by_the_host()
        {
            var panel = InConference();

            Run(panel.LockRoomCommand);
            Until(() => panel.IsRoomLocked && panel.IsRoomLockControlEnabled);
            Assert.True(_conference.IsLocked);
            Run(panel.UnlockRoomCommand);
            Until(() => !panel.IsRoomLocked && panel.IsRoomLockControlEnabled);
            Assert.False(_conference.IsLocked);

            Remote.LockConference(_conference, true);
            Until(() => panel.IsRoomLocked);
            panel.Dispose();
        }
    }
}

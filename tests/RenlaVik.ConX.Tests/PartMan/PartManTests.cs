using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.ComponentModel.Composition;
using Dispatcher = System.Windows.Threading.Dispatcher;
using MediaEngineLib;
using MediaEngineStandIn;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.PartMan.ViewModels;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.PartMan
{
    [Collection("ServiceLocator")]
    public class PartManTests
    {
        [Fact]
        public void Participants_appear_and_leave()
        {
            StandInLicensing.GrantForTest();
            var container = new CompositionContainer(new TypeCatalog(typeof(WellKnownServices), typeof(PartManViewModel)));
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            var locator = new MefServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => locator);
            var services = container.GetExportedValue<WellKnownServices>("Services");
            services.Dispatcher = Dispatcher.CurrentDispatcher;
            services.Logger = new ApplicationLogger();
            var phone = new AvPhone(services.Dispatcher, services.Logger);
            services.AvPhone = phone;
            using (phone)
            {
                phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty);
                Assert.True(DispatcherPump.Until(() => phone.State == PhoneState.Ready));
                var conversation = phone.Dial("Me", "sip:room@example.org", false, false, false);
                conversation.Initialize();
                Assert.True(DispatcherPump.Until(() => conversation.State == ConversationState.Established));
                var remote = StandInMediaEngine.Find(phone.MEInstanceID).RemoteParty;
                var conference = remote.CallIntoConference(conversation.LowLevelCall, "conf1", "4321");
                Assert.True(DispatcherPump.Until(() => conversation.IsAConference() && conversation.ConnectedParticipants.Count == 2));

                var vm = (PartManViewModel)container.GetExportedValue<INavigationAware>("ParticipantsManagementViewModel");
                vm.OnNavigatedTo(new NavigationContext(new Uri("ParticipantsManagementView", UriKind.Relative), null));
                Assert.Equal(2, vm.Participants.Count);

                var bob = remote.JoinConference(conference, "sip:bob@example.org", "Bob");
                Assert.True(DispatcherPump.Until(() => vm.Participants.Count == 3));
                Assert.Contains(vm.Participants, p => p.DisplayName == "Bob");
                Assert.Contains(vm.Participants, p => p.DisplayName.EndsWith(" (me)"));
                remote.LeaveConference(conference, bob);
                Assert.True(DispatcherPump.Until(() => vm.Participants.Count == 2));
                Assert.DoesNotContain(vm.Participants, p => p.DisplayName == "Bob");
            }
        }
    }
}

using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Input;
using MediaEngineStandIn;
using Microsoft.Practices.ServiceLocation;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Dial.Model;
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.Activities;
using Xunit;

namespace RenlaVik.ConX.Tests.Dial
{
    /// <summary>
    /// The dial page's view models composed as the bootstrapper composes them, over the services
    /// that ActivityTestBase fills; the steps are those of DialView and CallDestinationView.
    /// </summary>
    public class DialTests : ActivityTestBase, IDisposable
    {
        private readonly CompositionContainer _parts = new CompositionContainer(new TypeCatalog(typeof(DialViewModel), typeof(CallDestinationViewModel)));
        private readonly DialViewModel _page;
        private readonly CallDestinationViewModel _destination;

        public DialTests()
        {
            StandInLicensing.GrantForTest();
            _parts.ComposeExportedValue("Services", Services);
            _parts.ComposeExportedValue("GlobalConfigService", Services.GlobalConfig);
            _parts.ComposeExportedValue(Services.EventAggregator);
            var locator = new MefServiceLocator(_parts);
            ServiceLocator.SetLocatorProvider(() => locator);
            _page = (DialViewModel)_parts.GetExportedValue<INavigationAware>("DialViewModel");
            _destination = (CallDestinationViewModel)_parts.GetExportedValue<INavigationAware>("CallDestinationViewModel");
        }

        public new void Dispose()
        {
            _destination.Dispose();
            _page.Dispose();
            base.Dispose();
        }

        private static NavigationContext To(string view)
        {
            return new NavigationContext(new Uri(view, UriKind.Relative), null);
        }

        /// <summary>
        /// As the DialRegion shows DialView: its model is navigated to, the view's Loaded runs
        /// ActivatePhoneCommand, and the destination regions show CallDestinationView.
        /// </summary>
        private void ShowDialPage()
        {
            _page.OnNavigatedTo(To("DialView"));
            ((ICommand)_page.ActivatePhoneCommand).Execute(null);
            _destination.OnNavigatedTo(To("CallDestinationView"));
        }

        /// <summary>The page shown, until the phone is ready in video mode and dialling is enabled.</summary>
        private void ShowDialPageAndWait()
        {
            ShowDialPage();
            Until(() => Services.AvPhone.IsReady() && Services.AvPhone.IsInMode(PhoneMode.VideoAndShare)
                && _page.IsDialingEnabled && !_page.IsInitializationInProgres);
        }

        private void Enter(string room, string pin, string host)
        {
            _destination.UserName = "Ann";
            _destination.URI = room;
            _destination.PIN = pin;
            _destination.Host = host;
        }

        private IAvConversation DialAndConnect(PhoneMode mode)
        {
            _page.DialingCommand.Execute(new DialingParams { Destination = _destination, Mode = mode });
            return Connected();
        }

        /// <summary>
        /// Until the call is connected; the conversation view then takes the page's place, so the
        /// dial page and its destination view leave.
        /// </summary>
        private IAvConversation Connected()
        {
            Until(() => Conversation?.State == ConversationState.Established && Services.DialingTask.IsCompleted);
            _page.OnDisappearing();
            _destination.OnDisappearing();
            return Conversation;
        }

        /// <summary>As the conversation toolbar leaves; the home page with the dial page comes back.</summary>
        private void Leave()
        {
            var left = false;
            new ConversationLeaveActivity(Services, null, false, (ex, o) => left = ex == null).Execute();
            Until(() => left);
            ShowDialPageAndWait();
        }

        [Fact]
        public void The_phone_activates_in_video_mode_when_the_dial_page_appears()
        {
            ShowDialPageAndWait();

            Assert.True(Services.AvPhone.IsInMode(PhoneMode.VideoAndShare));
            Assert.False(_page.IsRegistrationInProgres);
            Assert.Equal(0, _page.SelectedModeIndex);
        }

        [Fact]
        public void A_room_is_dialled_in_video_mode_then_in_presentation_mode_with_the_microphone_muted()
        {
            ShowDialPageAndWait();
            Enter("room42", "1234", "conx.example.org");

            var call = DialAndConnect(PhoneMode.VideoAndShare);
            Assert.Equal("sip:room42:1234@conx.example.org", call.TargetUri);
            Assert.Equal("room42", ((CallTargetsCollection)Services.GlobalConfig.Get("CallTargets")).First().Uri);
            Assert.Equal(PhoneMode.VideoAndShare, call.ConversationPhoneMode);
            Assert.False(call.MicMute);
            Leave();

            call = DialAndConnect(PhoneMode.ShareAndView);
            Assert.Equal(PhoneMode.ShareAndView, call.ConversationPhoneMode);
            Assert.True(_page.IsOnJoinMicMuted);
            Assert.True(call.MicMute);
            Leave();
        }

        [Fact]
        public void The_five_most_recent_targets_are_kept_most_recent_first()
        {
            // Each leaving of the page stores the destination shown, each room with its own PIN.
            foreach (var room in new[] { "r1", "r2", "r3", "r4", "r5", "r6", "r3" })
            {
                _destination.URI = room;
                _destination.PIN = room.Substring(1);
                _destination.OnDisappearing();
            }

            var stored = (CallTargetsCollection)Services.GlobalConfig.Get("CallTargets");
            Assert.Equal(new[] { "r3", "r6", "r5", "r4", "r2" }, stored.Select(t => t.Uri));

            // The page shown again lists them and shows the most recent.
            _destination.Targets.Clear();
            _destination.OnNavigatedTo(To("CallDestinationView"));
            Assert.Equal(stored.Select(t => t.Uri), _destination.Targets.Select(t => t.Uri));
            Assert.Equal("r3", _destination.URI);

            // Picked in the room box (its SelectedItem) after another PIN is typed, a target brings
            // its room and its PIN, and leaving keeps that PIN stored.
            _destination.PIN = "77";
            _destination.SelectedCallTarget = _destination.Targets[1];
            Assert.Equal("r6", _destination.URI);
            Assert.Equal("6", _destination.PIN);
            _destination.OnDisappearing();
            Assert.Equal("6", ((CallTargetsCollection)Services.GlobalConfig.Get("CallTargets")).First().Pin);
        }

        [Fact]
        public void An_invalid_room_shows_its_error_and_is_not_dialled()
        {
            ShowDialPageAndWait();

            foreach (var room in new[] { "room 42", "room42@conx@example.org" })
            {
                Enter(room, "1234", string.Empty);
                _page.DialingCommand.Execute(new DialingParams { Destination = _destination, Mode = PhoneMode.VideoAndShare });

                Assert.NotEmpty(_destination.GetErrors("URI").Cast<string>());
                Assert.Null(Services.DialingActivity);
            }
            Assert.Null(Conversation);
        }

        [Fact]
        public void Dialing_before_the_phone_is_ready_activates_it_and_dials()
        {
            _page.OnNavigatedTo(To("DialView"));
            _destination.OnNavigatedTo(To("CallDestinationView"));
            Enter("room42", "1234", "conx.example.org");

            Assert.Equal("sip:room42:1234@conx.example.org", DialAndConnect(PhoneMode.VideoAndShare).TargetUri);
            Assert.True(Services.AvPhone.IsInMode(PhoneMode.VideoAndShare));
        }

        /// <summary>
        /// Launch parameters given at the start are dialled from the shell's first page (Shell);
        /// here they come while the page is shown.
        /// </summary>
        [Fact]
        public void A_new_call_request_sent_while_the_page_is_shown_dials_at_once()
        {
            ShowDialPageAndWait();

            // Sent by another instance or a web page.
            NewCall_Start.PublishRequest(new DialerLaunchParameters { Room = "room7", Pin = string.Empty, UserName = "Ann", Mode = DialerLaunchParameters.LAUCNH_MODE_PRESENTATION_ONLY });
            var call = Connected();
            Assert.Equal(PhoneMode.ShareAndView, call.ConversationPhoneMode);
            Assert.Equal("sip:room7@meetings.example", call.TargetUri);
        }
    }
}

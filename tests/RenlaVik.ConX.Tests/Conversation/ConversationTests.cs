using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using MediaEngineLib;
using MediaEngineStandIn;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Settings.ViewModels;
using RenlaVik.ConX.Tests.Activities;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Conversation
{
    /// <summary>
    /// The conversation screen's jobs, driven as its views drive them (commands, navigation), over
    /// a call dialled as the dial page dials it. The screen is made as ConversationViewModel makes
    /// it for its call: its own subscriptions, the toolbar and layout views' view models (which
    /// the region controller navigates to), the toolbar and layout controllers, and the call's
    /// state tracking. Under Mono, which has no WPF, two pieces cannot load and stay out: the
    /// region controller (its PiP and statistics window services hold windows) and the annotation
    /// toggle (its toolbar service holds a window), whose place in the catalog a plain object
    /// takes; the toolbar's `as` passes over it as it does any export of another type.
    /// </summary>
    public partial class ConversationTests : ActivityTestBase, IDisposable
    {
        /// <summary>
        /// Parts of the catalog: Get fetches each by its contract string, which need not be the
        /// type's name (ConversationViewModel is fetched as "VideoCallConversationViewModel",
        /// DTMFKeyboardViewModel as "DTMFKeypadViewModel").
        /// </summary>
        private static readonly Type[] ViewModels =
        {
            typeof(ConversationViewModel), typeof(ConversationToolbarViewModel), typeof(ConversationLayoutControlViewModel),
            typeof(StopStartVideoViewModel), typeof(MicMuteViewModel), typeof(SpeakerMuteViewModel), typeof(ManageParticipantsViewModel),
            typeof(TurnChatViewModel), typeof(ManageBackgroundViewModel), typeof(ShareScreenViewModel), typeof(TurnRecordingViewModel),
            typeof(TurnSelfPipViewModel), typeof(DTMFKeyboardViewModel), typeof(VideoSinkViewModel)
        };

        /// <summary>
        /// Filled by OpenScreen with both controllers, which are subscribed there and disposed in
        /// Dispose.
        /// </summary>
        private readonly List<IEventSubscriber> _controllers = new List<IEventSubscriber>();
        /// <summary>
        /// This field and the four below stay null until OpenScreen runs, which is why Dispose
        /// reaches them through ?.
        /// </summary>
        private ConversationStateTrackingActivity _stateTracking;
        private IAvConversation _call;
        private ConversationViewModel _screen;
        private ConversationToolbarViewModel _toolbar;
        private ConversationLayoutControlViewModel _layout;

        /// <summary>
        /// The order matters: the locator must be set before any Get, and the screen and view
        /// models subscribe before the controllers and the tracking start publishing.
        /// </summary>
        private void OpenScreen()
        {
            Activate();
            _call = Dial();
            // Only the types in ViewModels are discovered; the services they import are added
            // below as exported values.
            var container = new CompositionContainer(new TypeCatalog(ViewModels));
            container.ComposeExportedValue(Services.EventAggregator);
            container.ComposeExportedValue("Services", Services);
            container.ComposeExportedValue("GlobalConfigService", Services.GlobalConfig);
            // Fills the annotation toggle's contract, so resolving it succeeds; the toolbar's cast
            // of it to the real view model type yields null.
            container.ComposeExportedValue<INavigationAware>("TurnAnotationViewModel", new Placeholder());
            var locator = new MefServiceLocator(container);
            // Global: both Get and the view models resolve through ServiceLocator.Current, so this
            // replaces whatever an earlier test set.
            ServiceLocator.SetLocatorProvider(() => locator);

            // The screen subscribes itself here as ConversationViewModel would for its call.
            _screen = Get<ConversationViewModel>("VideoCallConversationViewModel");
            _screen.SubscribeSelf();
            _toolbar = Get<ConversationToolbarViewModel>("ConversationToolbarViewModel");
            // A null navigation context, as the region controller is not present to supply one.
            _toolbar.OnNavigatedTo(null);
            _layout = Get<ConversationLayoutControlViewModel>("ConversationLayoutControlViewModel");
            _layout.OnNavigatedTo(null);
            // The controllers are internal to the conversation assembly, which Mono cannot open to
            // friends (it carries a WPF attribute): they are made by name, as the screen makes them.
            foreach (var name in new[] { "VideoConversationToolbarController", "VideoLayoutDashboardController" })
            {
                // Passing true makes GetType throw when the name is not found, so a missing
                // controller fails the setup instead of being skipped.
                var type = typeof(ConversationViewModel).Assembly.GetType("RenlaVik.ConX.Conversation.Controllers." + name, true);
                // Each controller takes Services as its only constructor argument and is used
                // through IEventSubscriber.
                _controllers.Add((IEventSubscriber)Activator.CreateInstance(type, Services));
            }
            // Subscribed only after both are made, matching the screen's own order.
            _controllers.ForEach(c => c.SubscribeSelf());
            // Tracks this call's state; Leaving_ends_the_call disposes it early, and Dispose calls
            // Dispose on it again.
            _stateTracking = new ConversationStateTrackingActivity(Services, _call);
            _stateTracking.Execute(null);
            // The condition is never true, so the pump runs out its 200 ms, letting queued
            // dispatcher work from the subscriptions settle before the test acts.
            DispatcherPump.Until(() => false, 200);
        }

        /// <summary>
        /// The state tracking goes first: under Mono its handling of the call's end cannot run (it
        /// shows dialogs, whose options hold a WPF enum).
        /// </summary>
        public new void Dispose()
        {
            _stateTracking?.Dispose();
            // The view models and controllers stop listening before base.Dispose runs last.
            _toolbar?.OnDisappearing();
            _layout?.OnDisappearing();
            _screen?.UnsubscribeSelf();
            _controllers.ForEach(c => c.Dispose());
            base.Dispose();
        }

        private static T Get<T>(string contract) where T : class
        {
            // Every export is resolved as INavigationAware and cast with as, so a wrong contract
            // gives null and fails at first use rather than here.
            return ServiceLocator.Current.GetInstance<INavigationAware>(contract) as T;
        }

        /// <summary>
        /// Holds no members: it only occupies the annotation contract.
        /// </summary>
        private sealed class Placeholder : ObservableObject
        {
        }

        [Fact]
        public void Mic_and_speaker_mute_mute_the_call_and_give_their_buttons_back()
        {
            OpenScreen();
            var mic = _toolbar.MicMuteViewModel;
            var speaker = _toolbar.SpeakerMuteViewModel;
            // The toolbar controller enables them with the media controls.
            Until(() => mic.IsMicMuteEnabled && speaker.IsSpeakerMuteControlEnabled);
            // Recording starts after the buttons are enabled, so the lists hold only the changes
            // the commands cause.
            var micEnabled = Changes(mic, nameof(mic.IsMicMuteEnabled), () => mic.IsMicMuteEnabled);
            var speakerEnabled = Changes(speaker, nameof(speaker.IsSpeakerMuteControlEnabled), () => speaker.IsSpeakerMuteControlEnabled);

            mic.MicMuteCommand.Execute(true);
            speaker.SpeakerMuteCommand.Execute(true);

            Until(() => mic.IsMicMuted && speaker.IsSpeakerMuted && mic.IsMicMuteEnabled && speaker.IsSpeakerMuteControlEnabled);
            Assert.True(_call.LowLevelMediaControles.AudioInputMute && _call.LowLevelMediaControles.AudioOutputMute);
            // { false, true }: the button is disabled while its mute request runs and enabled
            // again when it completes.
            Assert.Equal(new[] { false, true }, micEnabled);
            Assert.Equal(new[] { false, true }, speakerEnabled);
        }

        [Fact]
        public void The_hosts_mute_mutes_the_mic_and_its_unmute_unmutes_it_only_as_the_settings_allow()
        {
            OpenScreen();
            var mic = _toolbar.MicMuteViewModel;
            // The call is moved into a conference, where host mute and unmute apply.
            var conference = Remote.CallIntoConference(_call.LowLevelCall, "room42");
            Until(() => mic.IsMicMuteEnabled);
            var unmuteAsked = 0;
            MicUnmuteParticipantByHost.SubscribeTo(o => unmuteAsked++);

            Remote.HostMutesSelf(conference, true);
            Until(() => mic.IsMicMuted && mic.IsMicMuteEnabled && _call.LowLevelMediaControles.AudioInputMute);

            // With this setting off, the host's unmute becomes a MicUnmuteParticipantByHost
            // request and the mic stays muted.
            Services.GlobalConfig.Update("IsAllowHostToUnmuteMyself", false);
            Remote.HostMutesSelf(conference, false);
            Until(() => unmuteAsked == 1);
            Assert.True(mic.IsMicMuted && mic.IsMicMuteEnabled);

            // With it on, the same host unmute unmutes the engine's input directly.
            Services.GlobalConfig.Update("IsAllowHostToUnmuteMyself", true);
            Remote.HostMutesSelf(conference, false);
            Until(() => !mic.IsMicMuted && mic.IsMicMuteEnabled && !_call.LowLevelMediaControles.AudioInputMute);
        }

        [Fact]
        public void The_toolbar_shows_the_calls_duration_while_the_settings_page_has_the_counter_on()
        {
            // Set before OpenScreen, so the toolbar starts with the counter off.
            Services.GlobalConfig.Update("IsConversationTimeCounterOn", false);
            OpenScreen();
            Assert.False(_toolbar.IsConversationTimeCounterOn);

            // The settings page writes the shared config, and the toolbar follows it.
            new MainSettingsViewModel { Config = Services.GlobalConfig }.TurnConversationTimeCounterCommand.Execute(true);
            // The call's ticks replace the "(00:00:00)" its tracking starts with.
            Until(() => _toolbar.IsConversationTimeCounterOn && System.Text.RegularExpressions.Regex.IsMatch(_toolbar.ConversationDuration ?? "", @"^\(00:00:0[1-9]\)$"));
        }

        [Fact]
        public void Stopping_the_video_stops_sending_it_and_turns_the_self_view_off_until_it_starts_again()
        {
            OpenScreen();
            var video = _toolbar.StopStartVideoViewModel;
            var selfPip = _toolbar.TurnSelfPipViewModel;
            Until(() => video.IsVideoControlEnabled && selfPip.IsSelfViewEnabled);

            video.StopVideoCommand.Execute(true);
            // Disabled at once, before the engine answers.
            Assert.False(video.IsVideoControlEnabled);
            Until(() => video.IsVideoStopped && video.IsVideoControlEnabled);
            Assert.False(_call.HasOutVideo);
            // The self view turns off only after the outgoing video stops.
            Until(() => !selfPip.IsSelfViewEnabled);

            video.StopVideoCommand.Execute(false);
            Until(() => !video.IsVideoStopped && video.IsVideoControlEnabled && selfPip.IsSelfViewEnabled);
            Assert.True(_call.HasOutVideo);

            // In a conference the button comes back too, to start the video again.
            Remote.CallIntoConference(_call.LowLevelCall, "room42");
            // The conference state must be reached first, so the stop below runs in conference.
            Until(() => _call.State == ConversationState.ActiveConference);
            video.StopVideoCommand.Execute(true);
            Until(() => video.IsVideoStopped && video.IsVideoControlEnabled);
        }

        [Fact]
        public void The_self_view_and_pip_choices_are_applied_and_applied_again_when_the_video_sink_changes()
        {
            OpenScreen();
            var selfPip = _toolbar.TurnSelfPipViewModel;
            // Recording starts before the commands, so each publish from here on is captured.
            var selfViews = Record<TurnSelfView, bool>();
            var pipViews = Record<TurnPipView, bool>();
            var selfViewRequests = RecordActivity<TurnSelfViewRequest>();
            var selfViewsDone = new List<ICompliteParams>();
            ActivityRequestBase<TurnSelfViewComplite, ICompliteParams>.SubscribeTo(selfViewsDone.Add);

            selfPip.TurnSelfViewCommand.Execute(false);
            selfPip.TurnPipViewCommand.Execute(false);
            Until(() => !selfPip.IsSelfViewOn && !selfPip.IsPipViewOn);

            // The video sink, navigated to, announces itself; nothing is shared, so the PiP
            // view is turned off and the self view as the user left it, which the sink asks
            // of the engine; the request completes as off.
            Get<VideoSinkViewModel>("VideoSinkViewModel").OnNavigatedTo(null);
            // Two of each: one publish from the commands above and one from the sink's
            // announcement.
            Until(() => selfViews.Count == 2 && pipViews.Count == 2 && selfViewRequests.Count == 1 && selfViewsDone.Count == 1);
            Assert.Equal(new[] { false, false }, selfViews);
            Assert.Equal(new[] { false, false }, pipViews);
            Assert.Equal(false, selfViewRequests[0]);
            Assert.Equal(false, selfViewsDone[0].Data);
        }

        [Fact]
        public void A_layout_picked_is_switched_to_and_saved_and_a_conference_starts_with_the_saved_one_as_its_layouts_allow()
        {
            OpenScreen();
            Get<VideoSinkViewModel>("VideoSinkViewModel").OnNavigatedTo(null);
            var switches = RecordActivity<SwitchMainVideoLayoutRequest>();

            // Pressed twice: had the second press switched again, switches[1] below would be
            // FourParty and the Grid assertion would fail.
            _layout.TurnFourPartyMainVideoLayoutCommand.Execute(true);
            _layout.TurnFourPartyMainVideoLayoutCommand.Execute(true);
            Until(() => switches.Count == 1);
            var info = (VideoLayoutInfo)switches[0];
            Assert.Equal(ConversationVideoLayouts.FourParty, info.Layout);
            Assert.False(info.IsConference);
            // Saved as the enum's int value under this key.
            Assert.Equal((int)ConversationVideoLayouts.FourParty, Services.GlobalConfig.Get("ConversationLatestLayout"));

            // The conference offers a grid layout, with which only the gallery and the
            // speaker view are kept: the four-party layout saved becomes the gallery.
            Remote.CallIntoConference(_call.LowLevelCall, "room42");
            // The second switch comes from entering the conference, not from a button.
            Until(() => switches.Count == 2 && _layout.IsMainVideoLayoutControlsEnabled);
            info = (VideoLayoutInfo)switches[1];
            Assert.Equal(ConversationVideoLayouts.Grid, info.Layout);
            Assert.True(info.IsConference);
            Assert.True(_layout.IsGalleryViewMainVideoLayout);

            // The next call's screen starts with no toggle on, and its view hears the ones that
            // were: the gallery lit here and the swap pressed (its button sets the flag).
            _layout.IsMainVideoPanelSwapped = true;
            // Recording starts after the flag is set, so only the reset on the next navigation
            // shows.
            var swapped = Changes(_layout, nameof(_layout.IsMainVideoPanelSwapped), () => _layout.IsMainVideoPanelSwapped);
            _layout.OnDisappearing();
            _layout.OnNavigatedTo(null);
            Assert.False(_layout.IsGalleryViewMainVideoLayout);
            // A single false: navigating again reset the swap once.
            Assert.Equal(new[] { false }, swapped);
        }

        [Fact]
        public void A_message_sent_from_the_chat_reaches_the_far_end()
        {
            OpenScreen();
            // The screen's chat lines are ChatMessageViewModels, whose image field needs WPF:
            // under Mono the screen stops listening before its own message comes back.
            _screen.UnsubscribeSelf();
            _screen.ChatText = "Hello";

            _screen.SendMessageCommand.Execute("Hello");

            // Cleared synchronously by the command, before anything is sent.
            Assert.Equal(string.Empty, _screen.ChatText);
            var text = _call.LowLevelCall.TextManager;
            // Sent gives null until the first message exists, so the poll keeps waiting.
            Until(() => Sent(text) == "Hello");
        }

        [Fact]
        public void The_keypad_opens_sends_tones_and_closes()
        {
            OpenScreen();
            var keypad = Get<DTMFKeyboardViewModel>("DTMFKeypadViewModel");
            keypad.OnNavigatedTo(null);

            Run(_toolbar.KeypadOpenCommand);
            Until(() => _screen.IsKeypadVisible);

            var call = (StandInCall)_call.LowLevelCall;
            // Each key sends its tone from a task of its own, so the keys are pressed one by one.
            foreach (var key in new[] { keypad.Key_1_Command, keypad.Key_Asterisk_Command, keypad.Key_Pound_Command })
            {
                // The count before the press; each press must add exactly one.
                var sent = call.TonesSent.Count;
                Run(key);
                Until(() => call.TonesSent.Count == sent + 1);
            }
            // The tones arrive in the order the keys were pressed.
            Assert.Equal(new[] { DTMFDigit.DTMF_ONE, DTMFDigit.DTMF_ASTERISK, DTMFDigit.DTMF_POUND }, call.TonesSent);

            Run(keypad.KeypadCloseCommand);
            Until(() => !_screen.IsKeypadVisible);
            keypad.OnDisappearing();
        }

        /// <summary>
        /// Countdown 1 is decremented to 0 and the dialog is asked for; 2 goes to 1 and it is not.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void Leaving_ends_the_call_and_asks_for_feedback_when_the_countdown_reaches_zero(int callsLeft, bool asked)
        {
            OpenScreen();
            Services.GlobalConfig.Update("IsCallQualityFeedbackEnabled", true);
            Services.GlobalConfig.Update("RandomCallCountBeforeFeedback", callsLeft);
            var feedback = Record<ConversationFinished_TurnFeedbackDialog, bool>();
            // Stopped before leaving, so the tracking's end-of-call handling does not run.
            _stateTracking.Dispose();

            Run(_toolbar.LeaveConversationCommand);

            // The leave button disables at once, before the call finishes.
            Assert.False(_toolbar.IsConversationLeaveActivityEnabled);
            Until(() => _call.State == ConversationState.Finished);
            Assert.Equal(callsLeft - 1, Services.GlobalConfig.Get("RandomCallCountBeforeFeedback"));
            // SequenceEqual needs exactly one true publish: none, or any extra, counts as not
            // asked.
            Assert.Equal(asked, feedback.SequenceEqual(new[] { true }));
        }

        [Fact]
        public void Hold_disables_the_call_controls_and_resuming_enables_them()
        {
            OpenScreen();
            var t = _toolbar;
            Until(() => t.MicMuteViewModel.IsMicMuteEnabled);

            // Held on the engine's call directly, not through a screen command.
            _call.LowLevelCall.Hold();
            Until(() => !t.IsConversationControlEnabled && !t.IsMediaControlEnabled && !t.MicMuteViewModel.IsMicMuteEnabled
                && !t.SpeakerMuteViewModel.IsSpeakerMuteControlEnabled && !t.TurnRecordingViewModel.IsRecordingButtonEnabled
                && !t.StopStartVideoViewModel.IsVideoControlEnabled);

            _call.LowLevelCall.Resume();
            // Resuming also gives the layout controls back, which holding did not check.
            Until(() => t.IsConversationControlEnabled && t.IsMediaControlEnabled && t.MicMuteViewModel.IsMicMuteEnabled
                && t.SpeakerMuteViewModel.IsSpeakerMuteControlEnabled && t.TurnRecordingViewModel.IsRecordingButtonEnabled
                && t.StopStartVideoViewModel.IsVideoControlEnabled && _layout.IsLayoutControlEnabled);
        }

        [Fact]
        public void The_participants_button_counts_who_joins_and_leaves_the_conference()
        {
            OpenScreen();
            var participants = _toolbar.ManageParticipantsViewModel;
            var conference = Remote.CallIntoConference(_call.LowLevelCall, "room42");
            Until(() => participants.IsParticipantManagementEnabled);

            Remote.JoinConference(conference, "sip:ann@example.org", "Ann");
            var bob = Remote.JoinConference(conference, "sip:bob@example.org", "Bob");
            // Two joins bring the count to four, so the conference counts two before them.
            Until(() => participants.ParticipantsCountString == Count(4));

            Remote.LeaveConference(conference, bob);
            Until(() => participants.ParticipantsCountString == Count(3));
        }

        [Fact]
        public void Incoming_sharing_hands_the_self_view_slot_to_the_pip_view_and_offers_the_dual_layouts_until_it_stops()
        {
            OpenScreen();
            var selfPip = _toolbar.TurnSelfPipViewModel;
            Until(() => selfPip.IsSelfViewEnabled && _toolbar.IsShareControlEnabled);
            Assert.False(selfPip.IsPipViewEnabled);

            Remote.StartPresentation(_call.LowLevelCall);
            // The self view slot goes to the PiP view only while the presentation runs.
            Until(() => !selfPip.IsSelfViewEnabled && selfPip.IsPipViewEnabled && selfPip.IsIncomingSharingActive
                && _layout.IsConversationHasDualVideo && _layout.IsPipLayout);

            Remote.StopPresentation(_call.LowLevelCall);
            Until(() => selfPip.IsSelfViewEnabled && !selfPip.IsPipViewEnabled && !_layout.IsConversationHasDualVideo);
        }

        [Fact]
        public void Keypad_settings_and_hid_requests_and_a_headset_plugged_in_turn_the_screen_parts()
        {
            OpenScreen();
            // Published twice with true: the keypad is visible afterwards, so a repeated true
            // keeps it open rather than toggling it.
            DTMFKeypad_Turn.PublishRequest(true);
            DTMFKeypad_Turn.PublishRequest(true);
            SettingsPanel_Turn.PublishRequest("Devices");
            HIDSettings_Turn.PublishRequest(true);
            // A headset plugged in: the device service asks for the popup, with the headset's name.
            var popups = Record<NewHIDPopup_Turn, System.Tuple<bool, string>>();
            StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).PlugInHID("Headset");
            Until(() => _screen.IsKeypadVisible && !_screen.IsSettingsPanelClosed && _screen.IsHidSettingsOpen && _screen.IsNewHidPopupOpen);
            // Single: exactly one popup request, carrying the device's name.
            Assert.Equal("Headset", popups.Single().Item2);

            // Null closes the keypad, as it does the popup below.
            DTMFKeypad_Turn.PublishRequest(null);
            // The open command, run while the panel is open, closes it.
            Run(_screen.SettingsPanelOpenCommand);
            HIDSettings_Turn.PublishRequest(false);
            NewHIDPopup_Turn.PublishRequest(null);
            Until(() => !_screen.IsKeypadVisible && _screen.IsSettingsPanelClosed && !_screen.IsHidSettingsOpen && !_screen.IsNewHidPopupOpen);
        }

        private static void Run(System.Windows.Input.ICommand command)
        {
            command.Execute(null);
        }

        private static string Count(int n)
        {
            // For example, Count(4) gives the panel caption followed by " (4)", the string the
            // participants button shows.
            return string.Format("{0} ({1})", Resources.ParticipantsPanelCaption_Text, n);
        }

        private static string Sent(TextManager text)
        {
            // Reading message 0 throws while none has been sent; that is turned into null so
            // polling can continue.
            try
            {
                return text.GetMsgText(0);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>The values a property takes from now on.</summary>
        private static List<bool> Changes(System.ComponentModel.INotifyPropertyChanged source, string property, System.Func<bool> value)
        {
            var seen = new List<bool>();
            // The handler is never removed, so it records for as long as the source lives.
            source.PropertyChanged += (o, e) =>
            {
                if (e.PropertyName == property)
                    seen.Add(value());
            };
            return seen;
        }

        /// <summary>
        /// Payloads are appended in publish order; the subscription stays for the rest of the test.
        /// </summary>
        private static List<TPayload> Record<TRequest, TPayload>() where TRequest : RequestBase<TRequest, TPayload>, new()
        {
            var seen = new List<TPayload>();
            RequestBase<TRequest, TPayload>.SubscribeTo(seen.Add);
            return seen;
        }

        /// <summary>
        /// For activity requests whose payload is an object, such as the layout switch's
        /// VideoLayoutInfo.
        /// </summary>
        private static List<object> RecordActivity<TRequest>() where TRequest : ActivityRequestBase<TRequest, object>, new()
        {
            var seen = new List<object>();
            ActivityRequestBase<TRequest, object>.SubscribeTo(seen.Add);
            return seen;
        }
    }
}

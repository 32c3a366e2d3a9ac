using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Requests;
using MediaEngineStandIn;
using RenlaVik.ConX.Activities.Services;
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.CustomerSupport;
using RenlaVik.ConX.Tests.CustomerSupport;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Settings.ViewModels;
using RenlaVik.ConX.Tests.TestSupport;
using RenlaVik.ConX.ViewModels;
using Xunit;
using UserSettings = RenlaVik.ConX.Properties.Settings;

namespace RenlaVik.ConX.Tests.Shell
{
    [Collection("ServiceLocator")]
    public class ShellTests
    {
        private static void Run(ICommand command)
        {
            command.Execute(null);
        }

        private static NavigationContext To(string view, params object[] nameValues)
        {
            var parameters = new NavigationParameters();
            for (int i = 0; i < nameValues.Length; i += 2)
                parameters.Add((string)nameValues[i], nameValues[i + 1]);
            return new NavigationContext(new Uri(view, UriKind.Relative), parameters);
        }

        [Fact]
        public void The_settings_answer_every_name_the_parts_ask_for_and_keep_what_is_updated()
        {
            var config = new GlobalConfigService(new AppSettings());
            var errors = 0;
            config.ConfigIoErrorEvent += (s, e) => errors++;

            foreach (var name in new[] { "CallTargets", "CultureInfo", "TranslationCultureInfo", "UserName", "FeedbackUserName",
                "FeedbackUserEMail", "SIPAddressOfRecord", "SIPRegistrarUser", "SIPRegistrarP", "SIPRegistrarURL", "SIPProxyAddress",
                "SIPProxyPort", "TranscriptionAutosaveRootPath", "ImageBackground", "ImageBackgroundList", "PreDefImageBackgroundList",
                "ConversationLatestLayout", "RandomCallCountBeforeFeedback", "LastRegistrationAttemptTypeIsManual", "IncomingCallSupport",
                "TracePostTime", "PipOriginX", "PipOriginY", "IsCheckForUpdateAllowed", "IsDataSharingWarningDialogOn", "IsJoinMutedOn",
                "IsAboutEnabled", "IsEULAEnabled", "IsRegistrationEnabled", "IsCameraMirror", "IsSpeechToTextEnabled" })
                config.Get(name);
            Assert.Equal(0, errors);
            Assert.Equal("Images/Backgrounds/Background1.png;Images/Backgrounds/Background2.png", config.Get("PreDefImageBackgroundList"));
            Assert.Equal((int)ConversationVideoLayouts.Grid, config.Get("ConversationLatestLayout"));
            Assert.Null(config.Get("PipOriginX"));

            Assert.Null(config.Get("NoSuchSetting"));
            Assert.Equal(1, errors);

            var user = "Ann " + Guid.NewGuid().ToString("N");
            config.Update("UserName", user);
            config.Update("CallTargets", new CallTargetsCollection { new CallTarget { Uri = "room42@conx.example.com", Pin = "1234" } });
            var stored = new UserSettings();
            Assert.Equal(user, stored.UserName);
            Assert.Equal("room42@conx.example.com", stored.CallTargets.Single().Uri);
        }

        [Fact]
        public void The_app_log_lists_the_records_of_the_application_logger()
        {
            var parts = new ShellParts(typeof(AppLogViewModel));
            parts.Services.Logger.Info("Started");
            parts.Services.Logger.Warning("Low bandwidth");
            parts.Services.Logger.Exception(new InvalidOperationException("first\r\nsecond"));
            var log = parts.ViewModel<AppLogViewModel>("AppLogViewModel");

            log.OnNavigatedTo(To("AppLogView"));
            var records = log.ApplicationLogRecords;

            Assert.Equal(new[] { "INFO", "WARN", "EXCEPTION", "DEBUG" }, records.Select(r => r.Category));
            Assert.Equal(new[] { "2", "1", "0", "4" }, records.Select(r => r.Priority));
            Assert.Equal("Started", records[0].Message);
            Assert.Equal("Low bandwidth", records[1].Message);
            Assert.StartsWith("System.InvalidOperationException: first\nsecond", records[2].Message);
            Assert.Equal("AppLogViewModel.Activate()", records[3].Message);
            Assert.All(records, r => Assert.InRange(r.Timestamp, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow));
        }

        /// <summary>
        /// ShellViewModel hands its Restart to the language change dialog (the options' RESTART_ACTION).
        /// </summary>
        [Fact]
        public void The_language_change_restart_saves_the_restart_flag_restarts_and_closes()
        {
            var parts = new ShellParts(typeof(ShellViewModel), typeof(ApplyLanguageChangeDialogViewModel));
            var closes = parts.Listen<Application_Close, object>();
            var shell = parts.Container.GetExportedValue<ShellViewModel>("ShellViewModel");
            UserSettings.Default.IsRestart = false;
            UserSettings.Default.Save();
            var dialog = parts.ViewModel<ApplyLanguageChangeDialogViewModel>("ApplyLanguageChangeDialogViewModel");
            dialog.OnNavigatedTo(To("ApplyLanguageChangeDialogView", "RESTART_ACTION", (Action)shell.Restart));

            Run(dialog.CloseCommand);
            Assert.False(new UserSettings().IsRestart);

            Run(dialog.RestartCommand);
            try
            {
                Assert.True(new UserSettings().IsRestart);
                Assert.Equal(1, parts.Restarts);
                Assert.Single(closes);
            }
            finally
            {
                UserSettings.Default.IsRestart = false;
                UserSettings.Default.Save();
            }
        }

        [Fact]
        public void The_warning_dialogs_show_their_message_and_close_and_the_data_sharing_choice_is_kept()
        {
            var parts = new ShellParts(typeof(WarningDialogViewModel), typeof(SimpleWarningDialogViewModel),
                typeof(DataSharingWarningDialogViewModel), typeof(StartRecordingErrorDialogViewModel));
            var closes = parts.Listen<Dialog_Close, object>();
            var settingsTurns = parts.Listen<SettingsPanel_Turn, object>();
            var shares = parts.Listen<DataSharing_Start, object>();

            var warning = parts.ViewModel<WarningDialogViewModel>("WarningDialogViewModel");
            warning.OnNavigatedTo(To("WarningDialogView", "WARNING_MESSAGE", "No camera", "WARNING", true, "IS_FEEDBACK_ENABLED", false));
            Assert.Equal(new object[] { "No camera", true, false }, new object[] { warning.WarningMessage, warning.IsWarning, warning.IsFeedbackEnabled });
            Run(warning.CloseCommand);

            var simple = parts.ViewModel<SimpleWarningDialogViewModel>("SimpleWarningDialogViewModel");
            simple.OnNavigatedTo(To("SimpleWarningDialogView", "WARNING_TITLE", "Sharing", "WARNING_MESSAGE", "Try later", "WARNING", false));
            Assert.Equal(new object[] { "Sharing", "Try later", false }, new object[] { simple.WarningTitle, simple.WarningMessage, simple.IsWarning });
            Run(simple.CloseCommand);

            var recording = parts.ViewModel<StartRecordingErrorDialogViewModel>("StartRecordingErrorDialogViewModel");
            recording.OnNavigatedTo(To("StartRecordingErrorDialogView", "WARNING_MESSAGE", "Disk full", "WARNING", true));
            Assert.Equal("Disk full", recording.WarningMessage);
            Run(recording.ChoosePathCommand);
            Assert.Equal(new object[] { 0 }, settingsTurns);

            parts.Services.GlobalConfig.Update("IsDataSharingWarningDialogOn", true);
            var sharing = parts.ViewModel<DataSharingWarningDialogViewModel>("DataSharingWarningDialogViewModel");
            sharing.OnNavigatedTo(To("DataSharingWarningDialogView", "NAV_PARAM", null));
            Assert.False(sharing.DontShowThisAgain);
            sharing.DontShowThisAgain = true;
            Run(sharing.CancelCommand);
            Assert.Equal(true, parts.Services.GlobalConfig.Get("IsDataSharingWarningDialogOn"));
            sharing.OnNavigatedTo(To("DataSharingWarningDialogView", "NAV_PARAM", null));
            sharing.DontShowThisAgain = true;
            Run(sharing.OkCommand);
            Assert.Equal(false, parts.Services.GlobalConfig.Get("IsDataSharingWarningDialogOn"));

            Assert.Equal(5, closes.Count);
            Assert.Empty(shares);
        }

        /// <summary>
        /// The shell as its Shell starts it, over a phone on the engine stand-in.
        /// </summary>
        private static ShellViewModel StartedShell(ShellParts parts, AvPhone phone)
        {
            parts.Services.AvPhone = phone;
            var shell = parts.Container.GetExportedValue<ShellViewModel>("ShellViewModel");
            shell.Activate();
            return shell;
        }

        /// <summary>
        /// As a view unloads: its model puts DummyView into its regions, and DummyView, whose
        /// DataContext is that model, navigates the model to it.
        /// </summary>
        private static void Unload(ObservableObject model)
        {
            model.OnDisappearing();
            model.OnNavigatedTo(To("DummyView"));
        }

        [Fact]
        public void The_settings_panel_opens_on_the_tab_asked_for_and_closes_on_its_close_command()
        {
            var parts = new ShellParts(typeof(ShellViewModel), typeof(HomeViewModel), typeof(SettingsViewModel), typeof(RegistrationSettingsViewModel));
            var closed = parts.Listen<SettingsPanelClosed, object>();
            using (var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger))
            {
                var shell = StartedShell(parts, phone);
                Assert.Equal("HomeView", parts.Regions.Last("WorkplaceRegion").Item2);
                Assert.Equal("DialView", parts.Regions.Last("DialRegion").Item2);

                SettingsPanel_Turn.PublishRequest("Devices");
                Assert.True(DispatcherPump.Until(() => shell.IsSettingsPanelOpen));
                var settings = parts.ViewModel<SettingsViewModel>("SettingsViewModel");
                Assert.Equal("Devices", parts.Regions.Last("SettingsRegion").Item3["tab"]);
                Assert.Equal(1, settings.SelectedGroupIndex);
                Assert.Equal("DeviceSettingsView", parts.Regions.Last("DeviceSettingsRegion").Item2);

                Run(settings.SettingsCloseCommand);
                Assert.True(DispatcherPump.Until(() => !shell.IsSettingsPanelOpen));
                Assert.Equal("DummyView", parts.Regions.Last("SettingsRegion").Item2);
                Assert.Single(closed);
                Unload(settings);
                Assert.Equal("DummyView", parts.Regions.Last("SupportSettingsRegion").Item2);

                SettingsPanel_Turn.PublishRequest("Registration");
                Assert.True(DispatcherPump.Until(() => shell.IsSettingsPanelOpen));
                Assert.Equal("SipManualRegistrationView", parts.Regions.Last("RegistrationDialogRegion").Item2);
                Run(settings.SettingsCloseCommand);
                Assert.True(DispatcherPump.Until(() => !shell.IsSettingsPanelOpen));
                Unload(settings);
                Unload(parts.ViewModel<RegistrationSettingsViewModel>("RegistrationSettingsViewModel"));
                Assert.Equal("DummyView", parts.Regions.Last("RegistrationDialogRegion").Item2);
                shell.Dispose();
            }
        }

        [Fact]
        public void Closing_the_window_during_a_call_asks_first()
        {
            var parts = new ShellParts(typeof(ShellViewModel));
            StandInLicensing.GrantForTest();
            using (var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger))
            {
                var shell = StartedShell(parts, phone);
                var asked = new List<string>();
                var answer = false;
                Func<string, string, bool> ask = (text, title) => { asked.Add(title + ": " + text); return answer; };

                Assert.True(shell.ConfirmClose(ask));
                Assert.Empty(asked);

                phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty);
                Assert.True(DispatcherPump.Until(() => phone.State == PhoneState.Ready));
                var call = phone.Dial("Me", "sip:room@example.org", false, false, false);
                call.Initialize();
                Assert.True(DispatcherPump.Until(() => call.State == ConversationState.Established));

                Assert.False(shell.ConfirmClose(ask));
                answer = true;
                Assert.True(shell.ConfirmClose(ask));
                Assert.Equal(2, asked.Count);
                Assert.Equal(RenlaVik.ConX.Assets.Properties.Resources.AppClose_ActiveCallConfirmation_Title + ": " + RenlaVik.ConX.Assets.Properties.Resources.AppClose_ActiveCallConfirmation_Text, asked[0]);
                shell.Dispose();
            }
        }

        /// <summary>
        /// About's check for update: the request its command publishes (its callback takes objects),
        /// carried out by the ActivityService against the release server's stand-in, for the app
        /// id that the shell gives customer support.
        /// </summary>
        [Fact]
        public void The_update_check_asks_for_the_programs_app_id_and_tells_up_to_date_from_update_available()
        {
            Servers.Start();
            var parts = new ShellParts(typeof(ShellViewModel));
            parts.Services.CustomerSupport = new CustomerSupportDesktop();
            var appId = Environment.Is64BitProcess ? RenlaVik.ConX.Assets.Properties.Resources.AppID_x64 : RenlaVik.ConX.Assets.Properties.Resources.AppID_x32;
            var running = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            Servers.AddRelease(appId, running.ToString(), "ConX.msi", new byte[] { 1 });
            var completions = parts.Listen<CheckForUpdateComplite, ICompliteParams>();
            object offered = null;
            Action<object, object, bool, bool> updateAvailable = (v, url, mandatory, appCenter) => offered = v;
            using (var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger))
            using (var activities = new ActivityService(parts.Services))
            {
                var shell = StartedShell(parts, phone);

                CheckForUpdateRequest.PublishRequest(updateAvailable);
                Assert.True(DispatcherPump.Until(() => completions.Count == 1, 10000));
                Assert.Equal(false, completions[0].Data);
                Assert.Null(offered);

                var newer = new Version(running.Major, running.Minor, running.Build, running.Revision + 1).ToString();
                Servers.AddRelease(appId, newer, "ConX.msi", new byte[] { 2 });
                CheckForUpdateRequest.PublishRequest(updateAvailable);
                Assert.True(DispatcherPump.Until(() => completions.Count == 2, 10000));
                Assert.Equal(true, completions[1].Data);
                Assert.Equal(newer, offered);
                shell.Dispose();
            }
        }

        /// <summary>
        /// The registration page follows the phone's registration through what the shell's
        /// tracking publishes: each change once, also once the phone has been Ready.
        /// </summary>
        [Fact]
        public void Each_registration_change_is_published_once()
        {
            var parts = new ShellParts(typeof(ShellViewModel));
            var ready = parts.Listen<PhoneReady, object>();
            var published = parts.Listen<PhoneRegistrationStateChanged, EventArgs>();
            StandInLicensing.GrantForTest();
            using (var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger))
            {
                var shell = StartedShell(parts, phone);
                phone.Activate(PhoneMode.VideoAndShare, false, string.Empty, string.Empty);
                Assert.True(DispatcherPump.Until(() => ready.Count == 1));
                var changes = new List<PhoneRegistrationState>();
                phone.RegistrationStateChangedEvent += (s, e) => changes.Add(((PhoneRegistrationStateChangedEventArgs)e).State);
                published.Clear();

                phone.Register("Ann", "ann", "sip:ann@conx.example.org", "s3cret", "registrar.conx.example.org");
                Assert.True(DispatcherPump.Until(() => changes.Contains(PhoneRegistrationState.Registered)));
                Assert.Equal(changes, published.Select(e => ((PhoneRegistrationStateChangedEventArgs)e).State));
                shell.Dispose();
            }
        }

        /// <summary>
        /// The dial page's first activation, without a licence: the shell shows the cause as the
        /// dialing activity does (ExceptionShower). Mono cannot load the warning's dialog options
        /// (README), so the showing ends there, on the shell's dispatcher.
        /// </summary>
        [Fact]
        public void A_refused_activation_is_shown_as_a_warning()
        {
            var parts = new ShellParts(typeof(ShellViewModel), typeof(HomeViewModel), typeof(DialViewModel), typeof(CallDestinationViewModel));
            using (var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger))
            {
                var shell = StartedShell(parts, phone);
                var dial = parts.ViewModel<DialViewModel>("DialViewModel");
                Run(dial.ActivatePhoneCommand);

                var shown = Assert.ThrowsAny<Exception>(() => DispatcherPump.Until(() => false, 10000));
                Assert.IsType<TypeLoadException>(shown.InnerException);
                Assert.Contains("DialogOptionsEx", shown.InnerException.Message);
                Assert.Equal(PhoneState.NotReady, phone.State);
                dial.Dispose();
                shell.Dispose();
            }
        }

        /// <summary>
        /// The start: a link on the command line (App hands ArgsParser's launch parameters to the
        /// bootstrapper, which puts them in the services), the shell's first page with its dial
        /// page (whose view activates the phone when it appears), and the dial once the activation
        /// enables dialling.
        /// </summary>
        [Fact]
        public void A_link_on_the_command_line_is_dialled_from_the_first_page_once_dialling_is_enabled()
        {
            StandInLicensing.GrantForTest();
            var parts = new ShellParts(typeof(ShellViewModel), typeof(HomeViewModel), typeof(DialViewModel), typeof(CallDestinationViewModel));
            parts.Services.LaunchParameters = new ArgsParser(new[] { "sydenix-conx://room42:1234@conx.example.com;fromuser=Ann" }, parts.Services.Logger).Parse();
            var phone = new AvPhone(parts.Services.Dispatcher, parts.Services.Logger);
            parts.Services.AvPhone = phone;
            using (phone)
            using (var activities = new ActivityService(parts.Services))
            using (var devices = new DeviceService(parts.Services))
            {
                var shell = StartedShell(parts, phone);
                Assert.Equal("DialView", parts.Regions.Last("DialRegion").Item2);
                var dial = parts.ViewModel<DialViewModel>("DialViewModel");
                Run(dial.ActivatePhoneCommand);

                Assert.True(DispatcherPump.Until(() => phone.ActiveConversation?.State == ConversationState.Established, 10000), parts.Services.Logger.ToString());
                Assert.Equal("sip:room42:1234@conx.example.com", phone.ActiveConversation.TargetUri);
                Assert.Null(parts.Services.LaunchParameters);
                Assert.Equal("ConversationView", parts.Regions.Last("WorkplaceRegion").Item2);
                DispatcherPump.Until(() => parts.Services.DialingTask.IsCompleted);
                parts.Services.DisposeDialingActivity();
                dial.Dispose();
                shell.Dispose();
            }
        }
    }
}

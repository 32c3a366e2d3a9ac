/*
 * Drives the settings pages' view models the way navigation does. Each page is composed on its own
 * from a single-type MEF catalog and given the shared Services and global config before it is
 * navigated to. Each test then runs the page's commands or sets its properties, and checks three
 * things: what ends up in GlobalConfig, what the AvPhone reports, and what the page shows. For
 * asynchronous work, the tests wait with Until. To catch announcements and completions, they
 * subscribe before the action that raises them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Input;
using MediaEngineStandIn;
using Prism.Regions;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.Services;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Settings.ViewModels;
using RenlaVik.ConX.Tests.Activities;
using RenlaVik.ConX.Tests.CustomerSupport;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Settings
{
    /// <summary>
    /// The settings pages' view models, composed and navigated to as their views have them, over
    /// the services of the activities' tests (real phone, engine stand-in, ActivityService).
    /// </summary>
    public class SettingsTests : ActivityTestBase
    {
        /// <summary>
        /// The tracking service is placed on Services before Activate is called, so activation runs
        /// with it in place.
        /// </summary>
        public SettingsTests()
        {
            // As ShellViewModel.Activate: the phone's registration state goes out as an event.
            Services.RegistrationStateTrackingService = new RegistrationStateTrackingService(Services.AvPhone);
            Activate();
        }

        /// <summary>The view model exported under T's name, with its imports, navigated to its view.</summary>
        private T Page<T>(string view) where T : class, INavigationAware
        {
            // The catalog holds only T, so T is the only export the container can produce. Its
            // imports are met by the two values composed in under the contract names "Services"
            // and "GlobalConfigService".
            var container = new CompositionContainer(new TypeCatalog(typeof(T)));
            container.ComposeExportedValue<WellKnownServices>("Services", Services);
            container.ComposeExportedValue<IGlobalConfigService>("GlobalConfigService", Services.GlobalConfig);
            // T has to export itself as INavigationAware under its own class name, otherwise this
            // lookup throws. Every call builds a new container, so calling Page twice gives two
            // separate page instances.
            var page = container.GetExportedValue<INavigationAware>(typeof(T).Name);
            // The relative Uri carries only the view name and no navigation service, which is
            // enough for the page's OnNavigatedTo to load its state.
            page.OnNavigatedTo(new NavigationContext(new Uri(view, UriKind.Relative), null));
            return (T)page;
        }

        private object Setting(string name)
        {
            // This reads the same GlobalConfig store the pages write to, so checks see what a page
            // saved.
            return Services.GlobalConfig.Get(name);
        }

        private static void Run(ICommand command, object parameter = null)
        {
            command.Execute(parameter);
        }

        private static string[] Errors(INotifyDataErrorInfo page, string property)
        {
            // The page's errors are expected to be strings, and the cast throws otherwise.
            return page.GetErrors(property).Cast<string>().ToArray();
        }

        private static string NewFolder()
        {
            // The folder is created on disk, so path validation accepts it. The "N" format keeps
            // hyphens out of its name.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "conx-settings-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void A_language_change_is_saved_and_announced()
        {
            var page = Page<MainSettingsViewModel>("MainSettingsView");
            string announced = null;
            // The subscription is made before the command runs, so an announcement that arrives
            // quickly is not missed.
            ApplicationCultureChanged.SubscribeTo(c => announced = c);

            Run(page.SetLanguageMainCommand, page.Languages.Single(l => l.Key == "fr"));

            // The setting is checked right away, while the announcement is waited for.
            Assert.Equal("fr", Setting("CultureInfo"));
            Until(() => announced == "fr");
        }

        [Fact]
        public void The_sip_transport_and_best_effort_reach_the_phone()
        {
            var page = Page<MainSettingsViewModel>("MainSettingsView");
            // The value flips the current one, so the later check proves something changed.
            bool bestEffort = !page.IsBestEffortsOn;

            Run(page.SetTransportProtocolCommand, page.TransportProtocols.Single(t => t.Key == PhoneSipTransport.Tcp));
            Run(page.TurnBestEffortsCommand, bestEffort);

            Until(() => page.TransportProtocol.Key == PhoneSipTransport.Tcp && page.IsBestEffortsOn == bestEffort);
            Assert.Equal(PhoneSipTransport.Tcp, Services.AvPhone.SipTransport);
            Assert.Equal(bestEffort, Services.AvPhone.BestEffort);
        }

        [Fact]
        public void A_blurred_background_reaches_the_phone_and_is_saved_and_leaving_stops_the_test_video()
        {
            var page = Page<MainSettingsViewModel>("MainSettingsView");

            Run(page.SetBlurBackgroundCommand, true);
            Until(() => Equals(Setting("IsBlurBackground"), true));
            Assert.True(page.IsBlurBackground && page.IsBlurBackgroundEnabled && page.IsTextForBlurVisible);
            Assert.True(Services.AvPhone.IsBlurBackground);
            Run(page.SetBlurBackgroundCommand, false);
            Until(() => Equals(Setting("IsBlurBackground"), false));
            Assert.False(Services.AvPhone.IsBlurBackground);

            ICompliteParams stopped = null;
            TestVideoComplite.SubscribeTo(p => stopped = p);
            // Leaving the page should stop the test video. The completion's data names the target
            // the page had used.
            page.OnDisappearing();
            Until(() => stopped != null);
            Assert.Equal("MainSettingsVideoTargetKey", ((RenlaVik.ConX.Activities.TestVideoActivityResult)stopped.Data).TargetKey);
        }

        [Fact]
        public void Recording_and_transcription_folders_are_taken_and_a_missing_one_shows_its_error()
        {
            var page = Page<MainSettingsViewModel>("MainSettingsView");
            string recordings = NewFolder(), transcripts = NewFolder(), missing = Path.Combine(recordings, "missing");

            // A folder that exists goes straight to the engine's recording manager and text
            // history settings, with no wait needed.
            page.RecordingStoreRootPath = recordings;
            page.TranscriptionAutosaveRootPath = transcripts;
            Assert.Equal(recordings, Services.AvPhone.RecordingManager.StorageRoot);
            Assert.Equal(transcripts, Services.AvPhone.TextHistorySettings.HistoryRoot);
            Assert.False(page.HasErrors);

            // A missing folder stays in the property and shows the path error, while the engine
            // keeps the previous roots.
            page.RecordingStoreRootPath = missing;
            page.TranscriptionAutosaveRootPath = missing;
            Assert.Equal(missing, page.RecordingStoreRootPath);
            Assert.Equal(new[] { Resources.PathNotFoundValidation_Text }, Errors(page, "RecordingStoreRootPath"));
            Assert.Equal(new[] { Resources.PathNotFoundValidation_Text }, Errors(page, "TranscriptionAutosaveRootPath"));
            Assert.Equal(recordings, Services.AvPhone.RecordingManager.StorageRoot);
            Assert.Equal(transcripts, Services.AvPhone.TextHistorySettings.HistoryRoot);

            // The transcripts' folder is the setting the conversation screen saves them in, and
            // the page shows it again after a restart (the engine back at its default root).
            Assert.Equal(transcripts, Setting("TranscriptionAutosaveRootPath"));
            // Putting the engine back at its default root and composing a new page checks that the
            // page reads the folder from the setting, not from the engine.
            Services.AvPhone.TextHistorySettings.HistoryRoot = Services.AvPhone.TextHistorySettings.DefaultHistoryRoot;
            Assert.Equal(transcripts, Page<MainSettingsViewModel>("MainSettingsView").TranscriptionAutosaveRootPath);
        }

        [Fact]
        public void The_preferred_camera_microphone_and_speaker_are_set_on_the_phone()
        {
            // Audio only, the engine's camera gives way to a simulated one, so choosing the camera
            // changes the phone's preferred camera.
            Services.AvPhone.AudioOnly = true;
            var page = Page<DeviceSettingsViewModel>("DeviceSettingsView");
            Assert.NotEqual(page.VideoInputDevices.Single(), Services.AvPhone.GetPreferredDevice(DeviceType.VideoInput));
            // The stand-in has one device of each kind; each choice's completion opens the choice
            // again.
            foreach (var choice in new[] { Tuple.Create(page.SetPreferredVideoInputDeviceCommand, page.VideoInputDevices.Single(), DeviceType.VideoInput),
                Tuple.Create(page.SetPreferredAudioInputDeviceCommand, page.AudioInputDevices.Single(), DeviceType.AudioInput),
                Tuple.Create(page.SetPreferredAudioOutputDeviceCommand, page.AudioOutputDevices.Single(), DeviceType.AudioOutput) })
            {
                // The flag is cleared first so that the Until below waits for this choice's
                // completion, not an earlier one.
                page.IsChangeOfPreferedDeviceEnabled = false;
                Run(choice.Item1, choice.Item2);
                Until(() => page.IsChangeOfPreferedDeviceEnabled);
                Assert.Equal(choice.Item2, Services.AvPhone.GetPreferredDevice(choice.Item3));
            }
            Assert.Equal(page.VideoInputDevices.Single(), page.ActiveVideoInputDevice);
            Assert.Equal(page.AudioInputDevices.Single(), page.ActiveAudioInputDevice);
            Assert.Equal(page.AudioOutputDevices.Single(), page.ActiveAudioOutputDevice);
        }

        [Fact]
        public void Input_and_output_volumes_are_set_on_the_phone()
        {
            var page = Page<DeviceSettingsViewModel>("DeviceSettingsView");
            // Adding 30 or 40 modulo 100 always lands in 0 to 99 and always differs from the
            // current value. For example, 80 becomes 10 for input, and 80 becomes 20 for output.
            int input = (page.AudioInputVolume + 30) % 100, output = (page.AudioOutputVolume + 40) % 100;

            Run(page.SetAudioInputVolumeCommand, input);
            Run(page.SetAudioOutputVolumeCommand, output);

            Until(() => page.AudioInputVolume == input && page.AudioOutputVolume == output);
            Assert.Equal(input, Services.AvPhone.AudioInputVolume);
            Assert.Equal(output, Services.AvPhone.AudioOutputVolume);
            Assert.True(page.IsAudioInputVolumeChangedCommandEnabled && page.IsAudioOutputVolumeChangedCommandEnabled);

            // The same volume again is not written, but its request still completes.
            var completed = false;
            // The subscription comes before the repeated command, and it only counts a completion
            // that has no exception and carries the same volume.
            SetAudioOutputVolumeComplite.SubscribeTo(p => completed = p.Exception == null && Equals(p.Data, output));
            Run(page.SetAudioOutputVolumeCommand, output);
            Until(() => completed);
        }

        [Fact]
        public void Automatic_gain_control_locks_the_input_volume_and_echo_cancellation_follows_the_phone()
        {
            var page = Page<DeviceSettingsViewModel>("DeviceSettingsView");
            bool echo = !page.IsEchoCancelationOn;

            // With automatic gain control on, the page disables manual input volume. Turning it
            // off brings the control back.
            Run(page.TurnMicrophoneAutoControlCommand, true);
            Run(page.TurnEchoCancellationCommand, echo);
            Until(() => page.IsMicrophoneAutoControlOn && page.IsEchoCancelationOn == echo);
            Assert.False(page.IsAudioInputVolumeControlEnabled);
            Assert.True(Services.AvPhone.MicrophoneGainControl);
            Assert.Equal(echo, Services.AvPhone.AcousticEchoCancellation);

            Run(page.TurnMicrophoneAutoControlCommand, false);
            Until(() => page.IsAudioInputVolumeControlEnabled);
            Assert.False(Services.AvPhone.MicrophoneGainControl);
        }

        private bool Ringing
        {
            // Finds the engine instance by the phone's MEInstanceID and reads the ringing flag
            // from its media controls. The cast assumes those controls are StandInMediaControls.
            get { return ((StandInMediaControls)StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).Endpoint.MediaControls).IsRinging; }
        }

        [Fact]
        public void The_test_sound_plays_and_stops_by_itself_or_when_pressed_again()
        {
            var page = Page<DeviceSettingsViewModel>("DeviceSettingsView");

            Run(page.TestSoundCommand);
            Until(() => page.IsTestingSound && Ringing);
            // It stops by itself after four seconds.
            Until(() => !page.IsTestingSound && !Ringing);

            // A second press while the sound plays stops it, and this is checked on both the page
            // flag and the engine.
            Run(page.TestSoundCommand);
            Until(() => page.IsTestingSound && Ringing);
            Run(page.TestSoundCommand);
            Until(() => !page.IsTestingSound && !Ringing);

            // A volume change from the headset's slider, with no call, plays it too; the flag
            // follows the ring once its completion has come, so pressing again stops it.
            var completions = 0;
            // Completions are counted from here on, so only the ring started by the volume change
            // below is counted.
            RingingComplite.SubscribeTo(p => completions++);
            page.IsSoundVolumeChangedFromHID = true;
            // Adding 40 modulo 100 makes the volume actually change, so the set goes through.
            Run(page.SetAudioOutputVolumeCommand, (page.AudioOutputVolume + 40) % 100);
            Until(() => completions == 1);
            Assert.True(page.IsTestingSound && Ringing);
            Run(page.TestSoundCommand);
            Until(() => !page.IsTestingSound && !Ringing);
        }

        [Fact]
        public void The_camera_mirror_is_saved_and_set_on_the_phone()
        {
            // The setting is written before the page is composed, so the page picks it up on
            // navigation and applies it to the phone.
            Services.GlobalConfig.Update("IsCameraMirror", true);
            var page = Page<DeviceSettingsViewModel>("DeviceSettingsView");
            Assert.True(page.IsCameraMirrorOn);
            Assert.True(Services.AvPhone.CameraMirror);

            // The setter saves the value and applies it to the phone at once, which is why there
            // is no wait before the checks.
            page.IsCameraMirrorOn = false;

            Assert.Equal(false, Setting("IsCameraMirror"));
            Assert.False(Services.AvPhone.CameraMirror);
        }

        [Fact]
        public void Manual_registration_saves_the_fields_registers_and_stop_and_clear_unregister()
        {
            // A separate status page, composed from its own container, shows the registration
            // state that the manual page's commands produce.
            var status = Page<RegistrationSettingsViewModel>("RegistrationSettingsView");
            var page = Page<SipManualRegistrationViewModel>("SipManualRegistrationView");

            page.SipAddress = "sip:ann@conx.example.org";
            page.UserName = "ann";
            page.Password = "s3cret";
            page.Registrar = "registrar.conx.example.org";
            page.Port = "5061";
            Assert.Equal("sip:ann@conx.example.org", Setting("SIPAddressOfRecord"));
            Assert.Equal("registrar.conx.example.org", Setting("SIPRegistrarURL"));
            Assert.Equal("5061", Setting("SIPProxyPort"));
            // The password is saved encrypted. The checks confirm the plain text is absent and
            // that SecureIt decrypts the value back to it.
            var stored = (string)Setting("SIPRegistrarP");
            Assert.DoesNotContain("s3cret", stored);
            Assert.Equal("s3cret", SecureIt.DecryptString(stored).ToInsecureString());

            Run(page.RegistrationCommand);
            // The wait also needs the status page to have finished its activity, so the memo and
            // message read below are final.
            Until(() => page.IsRegistered && status.RegistrationState == PhoneRegistrationState.Registered && !status.IsActivityInProgress);
            Assert.Equal(Resources.RegistrationState_Registered, status.RegistrationStatusMemo);
            Assert.Equal(Resources.Registration_MadeSuccessfully_Label_Text, status.ServiceMessage);
            Assert.False(page.IsFieldsEditable);
            Assert.Equal(true, Setting("LastRegistrationAttemptTypeIsManual"));

            Run(page.StopRegistrationCommand);
            Until(() => !page.IsRegistered && status.RegistrationState == PhoneRegistrationState.Disabled);
            Assert.Equal(Resources.RegistrationState_Disabled, status.RegistrationStatusMemo);
            Assert.True(page.IsFieldsEditable);

            // Clearing saves empty strings, including an encrypted empty password, and leaves no
            // validation errors.
            Run(page.ClearAllFieldsCommand);
            Assert.Equal("", Setting("SIPAddressOfRecord"));
            Assert.Equal("", SecureIt.DecryptString((string)Setting("SIPRegistrarP")).ToInsecureString());
            Assert.False(page.HasErrors);
        }

        [Fact]
        public void A_malformed_address_registrar_or_port_does_not_register_and_a_network_failure_is_told()
        {
            var status = Page<RegistrationSettingsViewModel>("RegistrationSettingsView");
            var page = Page<SipManualRegistrationViewModel>("SipManualRegistrationView");
            var requests = 0;
            RegistrationRequest.SubscribeTo(o => requests++);

            page.SipAddress = "ann@@conx.example.org";
            page.UserName = "ann";
            page.Registrar = "registrar conx";
            page.Port = "50a0";
            // With malformed fields the command only shows the three errors and publishes no
            // RegistrationRequest, so the phone stays Disabled.
            Run(page.RegistrationCommand);

            Assert.Equal(new[] { Resources.Invalid_Sip_Address }, Errors(page, "SipAddress"));
            Assert.Equal(new[] { Resources.Invalid_Registrar }, Errors(page, "Registrar"));
            Assert.Equal(new[] { Resources.Syntax_Validation_Number }, Errors(page, "Port"));
            Assert.Equal(0, requests);
            Assert.Equal(PhoneRegistrationState.Disabled, Services.AvPhone.RegistrationState);

            page.SipAddress = "sip:ann@conx.example.org";
            page.Registrar = "registrar.conx.example.org";
            page.Port = "5061";
            // Network loss is reported through the engine instance found by the phone's
            // MEInstanceID.
            StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).SetNetworkAvailable(false);
            Until(() => page.IsNetworkDown && !page.IsRegistraionButtonEnabled);
            // Run calls Execute directly and so bypasses the disabled button. The request does go
            // out, as the count of 1 shows, and it ends NotRegistered with the connection message.
            Run(page.RegistrationCommand);
            Until(() => status.RegistrationState == PhoneRegistrationState.NotRegistered && !status.IsActivityInProgress);
            Assert.Equal(1, requests);
            Assert.Equal(Resources.Bad_Internet_Connection, status.ActivityResultMessage);
            Assert.False(page.IsRegistered);
        }

        [Fact]
        public void A_submitted_licence_key_is_refused_with_its_message_and_recall_empties_the_field()
        {
            var page = Page<SupportSettingsViewModel>("SupportSettingsView");

            page.LicenseKey = "CONX-1234-5678";
            Run(page.SubmitLicenseKeyCommand);

            // The memo starts empty, so any change means the submission's result has arrived. It
            // must match the licensing service's description of the refused key.
            Until(() => page.LicenseStatusMemo != string.Empty);
            Assert.Equal(Services.LicensingService.ValidationInfo.Description, page.LicenseStatusMemo);
            Assert.Equal("CONX-1234-5678", Services.LicensingService.ValidationInfo.Key);
            Assert.False(Services.LicensingService.ValidationInfo.IsValid);
            Assert.Equal("CONX-1234-5678", page.LicenseKey);

            // Recall empties both the key and the memo.
            Run(page.RecallLicenseKeyCommand);
            Until(() => page.LicenseKey == string.Empty);
            Assert.Equal(string.Empty, page.LicenseStatusMemo);
        }
        private static UploadedFileInfo Attachment(string name, float sizeInMb)
        {
            // The size checks read FileSizeInMb, not the length of Data, so a three-byte file can
            // stand for any size.
            return new UploadedFileInfo { FileName = name, Data = new byte[] { 1, 2, 3 }, FileSizeInMb = sizeInMb };
        }

        [Fact]
        public void Feedback_goes_out_with_the_logs_and_the_attached_files_and_the_form_is_emptied()
        {
            Servers.Start();
            Servers.WriteEngineLog(Services.AvPhone);
            var page = Page<SupportSettingsViewModel>("SupportSettingsView");
            // A GUID makes the message unique, so the server's row for this submission can be told
            // apart from others.
            string message = "no sound " + Guid.NewGuid();
            page.UserName = "Ann";
            page.Email = "ann@example.org";
            page.FeedbackMessage = message;
            page.UploadedFiles.Add(Attachment("screen.png", 0.1f));

            var memos = new List<string>();
            // Only non-empty memos are collected, in order, so the cleared memo between steps is
            // not counted.
            page.PropertyChanged += (s, e) => { if (e.PropertyName == "SendStatusMemo" && page.SendStatusMemo != "") memos.Add(page.SendStatusMemo); };

            Run(page.SendFeedbackCommand);
            Until(() => memos.Count == 2);

            Assert.Equal(new[] { Resources.Feedback_SendingStatus_Text, Resources.Feedback_SendingSuccessfullyCompleted_Text }, memos);
            Assert.True(page.IsSendFeedbackEnabled);
            Assert.Equal(string.Empty, page.FeedbackMessage);
            Assert.Empty(page.UploadedFiles);
            Assert.Equal("Ann", Setting("FeedbackUserName"));
            // The row Servers.Feedback returns for this message is checked for its topic and user
            // name.
            var row = Servers.Feedback(message, Services.AvPhone, "Attachments.zip", Resources.ME_ZipLogFilesSuffix_Text,
                Resources.ME_ZipInmemoryLogFilesSuffix_Text, Resources.App_ZipLogFileSuffix_Text);
            Assert.Equal(new[] { "Other", "Ann" }, new[] { row["topic"].StringValue, row["username"].StringValue });
        }

        [Fact]
        public void Feedback_is_held_back_by_files_over_ten_megabytes_in_all_or_an_empty_message()
        {
            var page = Page<SupportSettingsViewModel>("SupportSettingsView");
            var requests = 0;
            SendFeedbackRequest.SubscribeTo(o => requests++);
            page.UserName = "Ann";
            page.Email = "ann@example.org";
            page.FeedbackMessage = "echo";
            // Together the files come to 6 + 5 = 11 MB, which is over the ten megabyte total. Only
            // the second file, the one that pushes the total over, is marked invalid.
            UploadedFileInfo first = Attachment("a.log", 6), second = Attachment("b.log", 5);
            page.UploadedFiles.Add(first);
            page.UploadedFiles.Add(second);

            // Any parameter but a file only counts the files again.
            Run(page.RemoveFileCommand, "recount");
            Assert.True(page.OverallFilesSizeIsTooMuch);
            Assert.False(page.IsSendFeedbackEnabled);
            Assert.Equal(new[] { false, true }, new[] { first.IsInvalid, second.IsInvalid });
            // Sending while disabled must not publish a request, and the count checked at the end
            // confirms this.
            Run(page.SendFeedbackCommand);

            // Removing the second file leaves 6 MB, which clears the total flag and re-enables
            // sending.
            Run(page.RemoveFileCommand, second);
            Assert.False(page.OverallFilesSizeIsTooMuch || first.IsInvalid);
            Assert.True(page.IsSendFeedbackEnabled);
            page.FeedbackMessage = string.Empty;
            Run(page.SendFeedbackCommand);

            Assert.Equal(new[] { Resources.FeedbackMessage_Validation_Text }, Errors(page, "FeedbackMessage"));
            // The wait gives any request from the two sends a chance to arrive before the count is
            // checked for zero.
            DispatcherPump.Until(() => requests > 0, 200);
            Assert.Equal(0, requests);
        }
    }
}

/*
 * Backs the device settings page. It shows the phone's current video and audio devices, volumes,
 * echo cancellation, microphone gain control, camera mirror and hardware acceleration, and it
 * turns user actions into published requests. Commands do not change state directly: each
 * publishes a request, and the matching completion handler, subscribed on the UI thread, updates
 * the bound property, or on error shows the exception and re-raises change notification for the
 * old value. Navigation calls Activate, which runs Initialize; that cleans up, subscribes again
 * and reloads the values from the phone, the device service, the config store and the registry.
 * Cleanup unsubscribes, detaches microphone metering and stops any test ringing; it runs when the
 * page disappears, on disposal and at the start of each Initialize.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Settings.ViewModels
{
    /// <summary>
    /// MEF exports the view model under a contract name as INavigationAware. NonShared gives each
    /// import its own instance, so each page has its own subscriptions, metering handler and
    /// cancellation source.
    /// </summary>
    [Export("DeviceSettingsViewModel", typeof(INavigationAware))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeviceSettingsViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Registry.GetValue and Registry.SetValue take this full key path, root hive name
        /// included, so no RegistryKey is opened or closed here.
        /// </summary>
        private const string CONX_REGISTRY_PATH = @"HKEY_CURRENT_USER\SOFTWARE\Sydenix\ConX";
        /// <summary>
        /// This is the only value read back; GetHardwareAccelerationFromRegistry decides the on or
        /// off state from it alone.
        /// </summary>
        private const string DECODING_KEY = "EnableHardwareAcceleratedDecoding";
        /// <summary>
        /// This value and the next one are written together with DECODING_KEY by
        /// SetHardwareAccelerationToRegistry, but they are never read in this class.
        /// </summary>
        private const string MAIN_VIDEO_DECODING_KEY = "EnableMainVideoHardwareAcceleratedEncoding";
        private const string PRESENTATION_DECODING_KEY = "EnablePresentationHardwareAcceleratedEncoding";

        private bool _isMicrophoneAutoControlOn;
        private bool _isHardwareAccelerationOn;
        /// <summary>
        /// Starts true, but Initialize replaces it from the config store, where a null value
        /// converts to false.
        /// </summary>
        private bool _isCameraMirrorOn = true;
        private bool _isAudioInputVolumeControlEnabled;
        /// <summary>
        /// This class only ever sets it to true: at construction, in Initialize and at the start of
        /// each preferred-device completion, failed or not.
        /// </summary>
        private bool _isChangeOfPreferedDeviceEnabled = true;

        private bool _isEchoCancelationOn;
        private bool _isTestingSound;
        private int _audioInputVolume;
        private int _audioOutputVolume;
        private IAvDevice _activeVideoInputDevice;
        private IAvDevice _activeAudioInputDevice;
        private IAvDevice _activeAudioOutputDevice;

        /// <summary>
        /// Holds the last value reported by the active audio input device's MeteringValueChanged
        /// event. It changes only while the handler is attached.
        /// </summary>
        private double _audioInputMetering;
        /// <summary>
        /// Mirrors whether ActiveAudioInputDevice_MeteringValueChanged is attached to the active
        /// audio input device; the property setters keep the two in step.
        /// </summary>
        private bool _isAudioMetteringEnabled;
        /// <summary>
        /// Cancelled when the user stops a test sound, so that the pending automatic stop does not
        /// fire. It is replaced with a fresh source each time a test sound starts.
        /// </summary>
        private CancellationTokenSource _cancellationSource = new CancellationTokenSource();
        /// <summary>
        /// This flag and the next one are lowered only while SetAudioOutputVolume_NoCommandRun or
        /// SetAudioInputVolume_NoCommandRun writes a volume, and are raised again right after.
        /// </summary>
        private bool _isAudioOutputVolumeChangedCommandEnabled = true;
        private bool _isAudioInputVolumeChangedCommandEnabled = true;

        /// <summary>
        /// Only builds the commands. MEF sets the WellKnownServices and Config imports after
        /// construction, so anything that needs them waits for Initialize.
        /// </summary>
        public DeviceSettingsViewModel()
        {
            SetPreferredVideoInputDeviceCommand = new DelegateCommand<object>(OnCommand_SetPreferredVideoInputDevice);
            SetPreferredAudioInputDeviceCommand = new DelegateCommand<object>(OnCommand_SetPreferredAudioInputDevice);
            SetPreferredAudioOutputDeviceCommand = new DelegateCommand<object>(OnCommand_SetPreferredAudioOutputDevice);
            TurnMicrophoneAutoControlCommand = new DelegateCommand<object>(OnCommand_TurnMicrophoneAutoControl);
            TestSoundCommand = new DelegateCommand<object>(OnCommand_TestSound);
            TurnEchoCancellationCommand = new DelegateCommand<object>(OnCommand_TurnEchoCancellation);
            SetAudioInputVolumeCommand = new DelegateCommand<object>(OnCommand_SetAudioInputVolume);
            SetAudioOutputVolumeCommand = new DelegateCommand<object>(OnCommand_SetAudioOutputVolume);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DeviceSettingsViewModel()
        {
            // Finalization takes the same path as explicit disposal, through Dispose(bool).
            Dispose(false);
        }

        #region ViewModelBase implementation
        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Activate, and through it Initialize, is reached only by this call, which passes it
            // along with the navigation context and a view name.
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            // Leaving the page tears down subscriptions, metering and any test ringing. The
            // displayed values stay as they are until the next Initialize.
            Cleanup();
        }
        #endregion // ViewModelBase implementation

        #region IEventSubscriber implementation

        /// <summary>
        /// Event susbcriptions
        /// </summary>
        public void SubscribeSelf()
        {
            // Every handler runs on the UI thread, so the property changes they make raise change
            // notification there. Each subscription has a matching UnsubscribeFrom in
            // UnsubscribeSelf.
            VideoInputDeviceChanged.SubscribeTo(SetVideoInputDevice, ThreadOption.UIThread);
            AudioInputDeviceChanged.SubscribeTo(SetAudioInputDevices, ThreadOption.UIThread);
#pragma warning disable 618
            // Warning 618 reports use of an obsolete member; it is silenced around these two
            // events only.
            AudioOutputDeviceChanged.SubscribeTo(SetAudioOutputDevices, ThreadOption.UIThread);
#pragma warning restore 618
            AudioOutputVolumeChanged.SubscribeTo(OnEvent_AudioOutputVolume, ThreadOption.UIThread);
#pragma warning disable 618 
            AudioInputVolumeChanged.SubscribeTo(OnEvent_AudioInputVolume, ThreadOption.UIThread);
#pragma warning restore 618
            // These are the completion events for the requests the commands publish. Each handler
            // below checks e.Exception first and applies e.Data only on success.
            SetPreferredVideoInputDeviceComplite.SubscribeTo(OnActivity_SetPreferredVideoInputDeviceComplite, ThreadOption.UIThread);
            SetPreferredAudioInputDeviceComplite.SubscribeTo(OnActivity_SetPreferredAudioInputDeviceComplite, ThreadOption.UIThread);
            SetPreferredAudioOutputDeviceComplite.SubscribeTo(OnActivity_SetPreferredAudioOutputDeviceComplite, ThreadOption.UIThread);
            TurnMicrophoneAutoControlComplite.SubscribeTo(OnActivity_TurnMicrophoneAutoControlComplite, ThreadOption.UIThread);
            TurnEchoCancelationComplite.SubscribeTo(OnActivity_TurnEchoCancelationComplite, ThreadOption.UIThread);
            RingingComplite.SubscribeTo(OnActivity_RingingComplite, ThreadOption.UIThread);
            SetAudioInputVolumeComplite.SubscribeTo(OnActivity_SetAudioInputVolumeComplite, ThreadOption.UIThread);
            SetAudioOutputVolumeComplite.SubscribeTo(OnActivity_SetAudioOutputVolumeComplite, ThreadOption.UIThread);
        }

        /// <summary>
        /// The device-changed handlers assign through the private setters, so the metering
        /// bookkeeping in the video input and audio input setters also runs for changes pushed by
        /// events.
        /// </summary>
        private void SetAudioOutputDevices(IAvDevice obj)
        {
            ActiveAudioOutputDevice = obj;
        }

        private void SetAudioInputDevices(IAvDevice obj)
        {
            ActiveAudioInputDevice = obj;
        }

        private void SetVideoInputDevice(IAvDevice obj)
        {
            ActiveVideoInputDevice = obj;
        }

        /// <summary>
        /// Event unsubscriptions
        /// </summary>
        public void UnsubscribeSelf()
        {
            // Removes exactly the handlers SubscribeSelf added. Cleanup calls this at the start of
            // every Initialize, before SubscribeSelf, so repeated navigation does not stack
            // subscriptions.
            VideoInputDeviceChanged.UnsubscribeFrom(SetVideoInputDevice);
            AudioInputDeviceChanged.UnsubscribeFrom(SetAudioInputDevices);
#pragma warning disable 618
            AudioOutputDeviceChanged.UnsubscribeFrom(SetAudioOutputDevices);
#pragma warning restore 618
            AudioOutputVolumeChanged.UnsubscribeFrom(OnEvent_AudioOutputVolume);
#pragma warning disable 618
            AudioInputVolumeChanged.UnsubscribeFrom(OnEvent_AudioInputVolume);
#pragma warning restore 618
            SetPreferredVideoInputDeviceComplite.UnsubscribeFrom(OnActivity_SetPreferredVideoInputDeviceComplite);
            SetPreferredAudioInputDeviceComplite.UnsubscribeFrom(OnActivity_SetPreferredAudioInputDeviceComplite);
            SetPreferredAudioOutputDeviceComplite.UnsubscribeFrom(OnActivity_SetPreferredAudioOutputDeviceComplite);
            TurnMicrophoneAutoControlComplite.UnsubscribeFrom(OnActivity_TurnMicrophoneAutoControlComplite);
            TurnEchoCancelationComplite.UnsubscribeFrom(OnActivity_TurnEchoCancelationComplite);
            RingingComplite.UnsubscribeFrom(OnActivity_RingingComplite);
            SetAudioInputVolumeComplite.UnsubscribeFrom(OnActivity_SetAudioInputVolumeComplite);
            SetAudioOutputVolumeComplite.UnsubscribeFrom(OnActivity_SetAudioOutputVolumeComplite);
        }
        #endregion // IEventSubscriber implementation

        #region Properties
        /// <summary>
        /// Filled by MEF; supplies the logger, the phone and the device service used throughout the
        /// class.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// Config store for the camera mirror setting; Initialize reads it and the IsCameraMirrorOn
        /// setter writes it.
        /// </summary>
        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        /// <summary>
        /// VideoInputDevices
        /// </summary>
        public ObservableCollection<IAvDevice> VideoInputDevices => WellKnownServices.DeviceService.VideoInputDevices;

        /// <summary>
        /// AudioInputDevices
        /// </summary>
        public ObservableCollection<IAvDevice> AudioInputDevices => WellKnownServices.DeviceService.AudioInputDevices;

        /// <summary>
        /// AudioOutputDevices
        /// </summary>
        public ObservableCollection<IAvDevice> AudioOutputDevices => WellKnownServices.DeviceService.AudioOutputDevices;

        public double AudioInputMetering
        {
            get { return _audioInputMetering; }
            set { SetProperty(ref _audioInputMetering, value); }
        }

        public bool IsAudioMetteringEnabled
        {
            get { return _isAudioMetteringEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the handler from being attached
                // twice to the same device, which would deliver each metering value twice.
                if (value.Equals(_isAudioMetteringEnabled))
                {
                    return;
                }

                // If there is no active audio input device, nothing is attached, but the flag
                // still becomes true; a later ActiveAudioInputDevice assignment then attaches to
                // the new device.
                if (value)
                {
                    EnableMetteringForAudioDevice(ActiveAudioInputDevice);
                }
                else
                {
                    DisableMetteringForAudioDevice(ActiveAudioInputDevice);
                }

                SetProperty(ref _isAudioMetteringEnabled, value);
            }
        }


        /// <summary>
        /// ActiveVideoInputDevice
        /// </summary>
        public IAvDevice ActiveVideoInputDevice
        {
            get { return _activeVideoInputDevice; }

            private set
            {
                // Unlike the audio input setter, this one returns on an equal device, so
                // announcing the same camera again does not detach and reattach metering.
                if (Equals(value, _activeVideoInputDevice))
                {
                    return;
                }

                // Changing the video input device will cause the HID to be unavailable,
                // so set the M  microphone metering device to null in order to get in synch
                // with the HID state.
                DisableMetteringForAudioDevice(ActiveAudioInputDevice);
                SetProperty(ref _activeVideoInputDevice, value);

                // Setting microphone metering device back to the headset identified by the HID
                if (IsAudioMetteringEnabled)
                {
                    EnableMetteringForAudioDevice(ActiveAudioInputDevice);
                }
            }
        }

        /// <summary>
        /// ActiveAudioInputDevice
        /// </summary>
        public IAvDevice ActiveAudioInputDevice
        {
            get { return _activeAudioInputDevice; }

            private set
            {
                // There is no equality check here: setting the same device detaches and then
                // reattaches the handler, leaving it attached once. The detach reads the field
                // before SetProperty replaces it, so it acts on the old device; the attach
                // afterwards targets the new one.
                if (IsAudioMetteringEnabled)
                {
                    DisableMetteringForAudioDevice(_activeAudioInputDevice);
                }

                SetProperty(ref _activeAudioInputDevice, value);

                if (IsAudioMetteringEnabled)
                {
                    EnableMetteringForAudioDevice(_activeAudioInputDevice);
                }
            }
        }

        /// <summary>
        /// ActiveAudioOutputDevice
        /// </summary>
        public IAvDevice ActiveAudioOutputDevice
        {
            get { return _activeAudioOutputDevice; }

            private set { SetProperty(ref _activeAudioOutputDevice, value); }
        }

        /// <summary>
        /// IsMicrophoneAutoControlOn
        /// </summary>
        public bool IsMicrophoneAutoControlOn
        {
            get { return _isMicrophoneAutoControlOn; }
            set { SetProperty(ref _isMicrophoneAutoControlOn, value); }
        }

        /// <summary>
        /// IsHardwareAccelerationOn
        /// </summary>
        public bool IsHardwareAccelerationOn
        {
            get { return _isHardwareAccelerationOn; }
            set
            {
                // The registry write follows every assignment, including the reload in Initialize.
                // That reload rewrites all three registry values to match DECODING_KEY.
                SetProperty(ref _isHardwareAccelerationOn, value);
                SetHardwareAccelerationToRegistry(value);
            }
        }

        /// <summary>
        /// IsCameraMirrorOn
        /// </summary>
        public bool IsCameraMirrorOn
        {
            get { return _isCameraMirrorOn; }
            set
            {
                // Every assignment, including the reload in Initialize, writes the value back to
                // the config store and pushes it to the phone's CameraMirror.
                SetProperty(ref _isCameraMirrorOn, value);
                Config.Update("IsCameraMirror", _isCameraMirrorOn);
                WellKnownServices.AvPhone.CameraMirror = _isCameraMirrorOn;
            }
        }

        /// <summary>
        /// IsAudioInputVolumeControlEnabled
        /// </summary>
        public bool IsAudioInputVolumeControlEnabled
        {
            get { return _isAudioInputVolumeControlEnabled; }
            set { SetProperty(ref _isAudioInputVolumeControlEnabled, value); }
        }

        /// <summary>
        /// IsChangeOfPreferedDeviceEnabled
        /// </summary>
        public bool IsChangeOfPreferedDeviceEnabled
        {
            get { return _isChangeOfPreferedDeviceEnabled; }
            set { SetProperty(ref _isChangeOfPreferedDeviceEnabled, value); }
        }

        /// <summary>
        /// IsEchoCancelationOn
        /// </summary>
        public bool IsEchoCancelationOn
        {
            get { return _isEchoCancelationOn; }
            set { SetProperty(ref _isEchoCancelationOn, value); }
        }

        /// <summary>
        /// IsTestingSound
        /// </summary>
        public bool IsTestingSound
        {
            get { return _isTestingSound; }
            set
            {
                // Besides the command paths, OnActivity_RingingComplite flips this flag on each
                // successful ringing completion. The delayed stop task in OnCommand_TestSound also
                // sets it, from a thread-pool thread.
                SetProperty(ref _isTestingSound, value);
            }
        }

        /// <summary>
        /// DragAudioOutputVolumeStarted
        /// </summary>
        public bool DragAudioOutputVolumeStarted { get; set; }

        /// <summary>
        /// true only when the sound volume is changed by the user
        /// in HID slider
        /// </summary>
        public bool IsSoundVolumeChangedFromHID { get; set; }

        /// <summary>
        /// AudioInputVolume
        /// </summary>
        public int AudioInputVolume
        {
            // Phone events and completions update this value through
            // SetAudioInputVolume_NoCommandRun, while SetAudioInputVolumeCommand publishes the
            // user's request separately.
            set { SetProperty(ref _audioInputVolume, value); }
            get { return _audioInputVolume; }
        }

        /// <summary>
        /// AudioOutputVolume
        /// </summary>
        public int AudioOutputVolume
        {
            set { SetProperty(ref _audioOutputVolume, value); }
            get { return _audioOutputVolume; }
        }

        /// <summary>
        /// IsAudioInputVolumeChangedCommandEnabled
        /// </summary>
        public bool IsAudioInputVolumeChangedCommandEnabled
        {
            // Cleared only while a volume from the phone side is being written, so anything that
            // checks it during that change notification sees false.
            set { SetProperty(ref _isAudioInputVolumeChangedCommandEnabled, value); }
            get { return _isAudioInputVolumeChangedCommandEnabled; }
        }

        /// <summary>
        /// IsAudioOutputVolumeChangedCommandEnabled
        /// </summary>
        public bool IsAudioOutputVolumeChangedCommandEnabled
        {
            set { SetProperty(ref _isAudioOutputVolumeChangedCommandEnabled, value); }
            get { return _isAudioOutputVolumeChangedCommandEnabled; }
        }

        /// <summary>
        /// SetPreferredVideoInputDeviceCommand
        /// </summary>
        public DelegateCommand<object> SetPreferredVideoInputDeviceCommand { get; }

        /// <summary>
        /// SetPreferredAudioInputDeviceCommand
        /// </summary>
        public DelegateCommand<object> SetPreferredAudioInputDeviceCommand { get; }

        /// <summary>
        /// SetPreferredAudioOutputDeviceCommand
        /// </summary>
        public DelegateCommand<object> SetPreferredAudioOutputDeviceCommand { get; }

        /// <summary>
        /// TurnMicrophoneAutoControlCommand
        /// </summary>
        public DelegateCommand<object> TurnMicrophoneAutoControlCommand { get; }

        /// <summary>
        /// TestSoundCommand
        /// </summary>
        public DelegateCommand<object> TestSoundCommand { get; }

        /// <summary>
        /// TurnEchoCancellationCommand
        /// </summary>
        public DelegateCommand<object> TurnEchoCancellationCommand { get; }

        /// <summary>
        /// SetAudioInputVolumeCommand
        /// </summary>
        public DelegateCommand<object> SetAudioInputVolumeCommand { get; }

        /// <summary>
        /// SetAudioOutputVolumeCommand
        /// </summary>
        public DelegateCommand<object> SetAudioOutputVolumeCommand { get; }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Dispose worker method
        /// </summary>
        /// <param name="disposing">
        /// Indicates if explicit Dispose() was called.
        /// Optional. Could be omitted by the descendants.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is not consulted. Explicit disposal and finalization both run
            // Cleanup, and the Disposed guard makes that happen at most once.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Activate()
        {
            WellKnownServices.Logger.Trace("DeviceSettingsViewModel.Activate()");
            Initialize();
        }

        private void Initialize()
        {
            // Cleanup runs first, so a repeated activation unsubscribes, detaches metering and
            // stops ringing before it subscribes again.
            Cleanup();
            SubscribeSelf();

            // Convert.ToBoolean turns a null config value into false. The property setter then
            // writes the result back to the config store and the phone.
            IsCameraMirrorOn = Convert.ToBoolean(Config.Get("IsCameraMirror"));
            IsHardwareAccelerationOn = GetHardwareAccelerationFromRegistry();
            IsChangeOfPreferedDeviceEnabled = true;
            IsMicrophoneAutoControlOn = WellKnownServices.AvPhone.MicrophoneGainControl;
            // The volume input control is enabled exactly when automatic gain control is off;
            // OnActivity_TurnMicrophoneAutoControlComplite keeps the same rule.
            IsAudioInputVolumeControlEnabled = !IsMicrophoneAutoControlOn;
            IsEchoCancelationOn = WellKnownServices.AvPhone.AcousticEchoCancellation;
            // Resets the flag without stopping ringing itself; Cleanup above has already published
            // a stop if the flag was true.
            IsTestingSound = false;
            AudioInputVolume = WellKnownServices.AvPhone.AudioInputVolume;
            AudioOutputVolume = WellKnownServices.AvPhone.AudioOutputVolume;
            // Metering is off after Cleanup, so these device assignments do not attach the
            // metering handler.
            ActiveVideoInputDevice = WellKnownServices.DeviceService.ActiveVideoInputDevice;
            ActiveAudioInputDevice = WellKnownServices.DeviceService.ActiveAudioInputDevice;
            ActiveAudioOutputDevice = WellKnownServices.DeviceService.ActiveAudioOutputDevice;
            // The flag is already false after Cleanup, so the setter returns early and metering
            // stays off until the view turns it on.
            IsAudioMetteringEnabled = false;
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
            // Turning metering off detaches the handler from the current audio input device, so
            // the device no longer holds a reference to this view model's handler.
            IsAudioMetteringEnabled = false;

            // If the sound icon was clicked, stop the ringing if in progress
            if (IsTestingSound)
            {
                RingingRequest.PublishRequest(false);
            }
        }

        /// <summary>
        /// OnCommand_SetPreferredVideoInputDevice
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_SetPreferredVideoInputDevice(object o)
        {
            // The command parameter is forwarded as is. The shown device changes only when
            // OnActivity_SetPreferredVideoInputDeviceComplite runs.
            SetPreferredVideoInputDeviceRequest.PublishRequest(o);
        }

        /// <summary>
        /// OnCommand_SetPreferredAudioInputDevice
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_SetPreferredAudioInputDevice(object o)
        {
            SetPreferredAudioInputDeviceRequest.PublishRequest(o);
        }

        /// <summary>
        /// OnCommand_SetPreferredAudioOutputDevice
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_SetPreferredAudioOutputDevice(object o)
        {
            SetPreferredAudioOutputDeviceRequest.PublishRequest(o);
        }

        /// <summary>
        /// OnCommand_TurnMicrophoneAutoControl
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_TurnMicrophoneAutoControl(object o)
        {
            // The toggle does not change IsMicrophoneAutoControlOn itself. The completion handler
            // sets it from e.Data, or re-raises the old value on failure.
            TurnMicrophoneAutoControlRequest.PublishRequest(o);
        }

        /// <summary>
        /// OnCommand_TestSound
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_TestSound(object o)
        {
            // Requests the opposite of the current flag: while ringing it asks to stop, otherwise
            // it asks to start. The flag itself changes later, in OnActivity_RingingComplite.
            RingingRequest.PublishRequest(!IsTestingSound);

            // Check if the Ringing should be turned on/off
            if (IsTestingSound)
            {
                // If the icon is pressed to turn off the ringing turn on, cancel the task that should turn off the Ringing;
                _cancellationSource.Cancel();
                return;
            }
            else
            {
                // Create new cancellation source
                _cancellationSource = new CancellationTokenSource();
                // Each start gets a new source, so a cancel issued for an earlier test does not
                // reach this one.
                var token = _cancellationSource.Token;

                // Worked example: with the flag false, the command requests a start and the
                // completion flips the flag to true. Four seconds later the task, if not
                // cancelled, publishes a stop, and the next completion flips the flag back to
                // false. The token passed to Task.Run only prevents a task that has not started
                // yet; Task.Delay does not take the token, so a later cancel is noticed after the
                // full delay.
                Task.Run(async () =>
                {
                    // IsTestingSound may change before end of delaying, we need continue to check it in task
                    await Task.Delay(TimeSpan.FromSeconds(4));

                    // Turn off the Ringing if the icon is not pressed and audio output volume was not changed
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    // This runs on a thread-pool thread, so the PropertyChanged event raised here
                    // is not on the UI thread. It sets the flag to true before publishing the stop;
                    // OnActivity_RingingComplite flips the flag on each successful completion, so
                    // a successful stop leaves it false.
                    IsTestingSound = true;
                    RingingRequest.PublishRequest(false);
                }, token);
            }

            // Only the start branch reaches this line. The stop branch returns above and leaves
            // IsSoundVolumeChangedFromHID as it was.
            IsSoundVolumeChangedFromHID = false;
        }

        /// <summary>
        /// OnCommand_TurnEchoCancellation
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_TurnEchoCancellation(object o)
        {
            // As with the other toggles, IsEchoCancelationOn changes only in the completion
            // handler.
            TurnEchoCancelationRequest.PublishRequest(o);
        }
        
        /// <summary>
        /// OnCommand_SetAudioInputVolume
        /// </summary>
        /// <param name="o"></param>
        private void OnCommand_SetAudioInputVolume(object o)
        {

            // Publishes the raw command parameter. The shown volume is updated by
            // OnActivity_SetAudioInputVolumeComplite, not here.
            SetAudioInputVolumeRequest.PublishRequest(o);
        }

        /// <summary>
        /// OnCommand_SetAudioOutputVolume
        /// </summary>
        /// <param name="o"></param>
        public void OnCommand_SetAudioOutputVolume(object o)
        {
            // Unlike the other command handlers, this one is public. It only publishes the
            // request, and the shown value changes when the completion arrives.
            SetAudioOutputVolumeRequest.PublishRequest(o);
        }

        private void OnEvent_AudioOutputVolume(long val)
        {
            // Convert.ToInt32 throws OverflowException for a long outside the int range. A value
            // in range is written with the command flag cleared around the write.
            SetAudioOutputVolume_NoCommandRun(Convert.ToInt32(val));
        }

        private void OnEvent_AudioInputVolume(long val)
        {
            SetAudioInputVolume_NoCommandRun(Convert.ToInt32(val));
        }

        private bool GetHardwareAccelerationFromRegistry()
        {
            try
            {
                // A missing value yields the default 1, so acceleration counts as on. If the key
                // itself is missing, GetValue returns null, which is read like a missing value; a
                // non-DWORD value fails the cast, is logged and read as off. Any stored
                // number other than 1, for example 2, also means off.
                var raw = Registry.GetValue(CONX_REGISTRY_PATH, DECODING_KEY, 1);
                var val = raw == null ? 1 : (int)raw;
                return val == 1;
            }
            catch (Exception ex)
            {
                WellKnownServices.Logger.Exception(ex);
                return false;
            }
        }

        private void SetHardwareAccelerationToRegistry(bool val)
        {
            // Registry.SetValue stores an int as a DWORD: 1 for on and 0 for off. The read side
            // maps these back, since only 1 counts as on.
            var v = val ? 1 : 0;
            try
            {
                // All three values get the same number. If a write throws, the later writes are
                // skipped and the failure is only logged, while the property keeps its new value.
                Registry.SetValue(CONX_REGISTRY_PATH, DECODING_KEY, v);
                Registry.SetValue(CONX_REGISTRY_PATH, MAIN_VIDEO_DECODING_KEY, v);
                Registry.SetValue(CONX_REGISTRY_PATH, PRESENTATION_DECODING_KEY, v);
            }
            catch (Exception ex)
            {
                WellKnownServices.Logger.Exception(ex);
            }
        }

        #endregion // Methods

        #region Activity implementation
        /// <summary>
        /// OnActivity_SetPreferredVideoInputDeviceComplite
        /// </summary>
        private void OnActivity_SetPreferredVideoInputDeviceComplite(ICompliteParams e)
        {
            // Set back to true before the error check, so it is true after every completion,
            // failed or not.
            IsChangeOfPreferedDeviceEnabled = true;
            var ex = e.Exception;
            if (ex != null)
            {
                // On error the active device is left unchanged and the device service is not
                // refreshed.
                ExceptionShower.ShowException(ex);
                return;
            }

            // Make sure that WDM.DeviceService more accurately reflects the device state.
            WellKnownServices.DeviceService.SetActiveVideoInputDevice();

            // A Data value that is not an IAvDevice becomes null through the as cast; the setter
            // then detaches metering and stores null.
            ActiveVideoInputDevice = e.Data as IAvDevice;
        }

        /// <summary>
        /// OnActivity_SetPreferredAudioInputDeviceComplite
        /// </summary>
        private void OnActivity_SetPreferredAudioInputDeviceComplite(ICompliteParams e)
        {
            IsChangeOfPreferedDeviceEnabled = true;

            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                return;
            }

            // Make sure that WDM.DeviceService more accurately reflects the device state.
            WellKnownServices.DeviceService.SetActiveAudioInputDevice();
            // Assigning through the setter moves the metering handler to the new device when
            // metering is on.
            ActiveAudioInputDevice = e.Data as IAvDevice;
        }

        private void ActiveAudioInputDevice_MeteringValueChanged(object sender, MeteringChangedEventArgs e)
        {
            // Stores the reported value unchanged. This handler is attached only while
            // IsAudioMetteringEnabled is true and an audio input device is active.
            AudioInputMetering = e.Value;
        }

        /// <summary>
        /// OnActivity_SetPreferredAudioOutputDeviceComplite
        /// </summary>
        private void OnActivity_SetPreferredAudioOutputDeviceComplite(ICompliteParams e)
        {
            IsChangeOfPreferedDeviceEnabled = true;
            
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                return;
            }

            // Refreshes the device service's active output device before the view shows e.Data.
            WellKnownServices.DeviceService.SetActiveAudioOutputDevice();
            ActiveAudioOutputDevice = e.Data as IAvDevice;
        }

        /// <summary>
        /// OnActivity_TurnMicrophoneAutoControlComplite
        /// </summary>
        private void OnActivity_TurnMicrophoneAutoControlComplite(ICompliteParams e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                // Re-raising change notification without changing the value makes bindings read
                // the unchanged state again, so a toggle the user flipped shows the old value.
                OnPropertyChanged(new PropertyChangedEventArgs("IsMicrophoneAutoControlOn"));
                return;
            }

            // Convert.ToBoolean turns null Data into false. The input volume control is then
            // enabled exactly when automatic gain control is off.
            IsMicrophoneAutoControlOn = Convert.ToBoolean(e.Data);
            IsAudioInputVolumeControlEnabled = !IsMicrophoneAutoControlOn;

        }

        /// <summary>
        /// OnActivity_TurnEchoCancelationComplite
        /// </summary>
        private void OnActivity_TurnEchoCancelationComplite(ICompliteParams e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                OnPropertyChanged(new PropertyChangedEventArgs("IsEchoCancelationOn"));
                return;
            }

            // Null Data converts to false, which shows echo cancellation as off.
            IsEchoCancelationOn = Convert.ToBoolean(e.Data);
        }

        /// <summary>
        /// OnActivity_RingingComplite
        /// </summary>
        private void OnActivity_RingingComplite(ICompliteParams e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                OnPropertyChanged(new PropertyChangedEventArgs("IsTestingSound"));
                return;
            }

            // Success flips the flag instead of reading e.Data, so the flag stays in step with the
            // ringing only if each ringing request produces one completion.
            IsTestingSound = !IsTestingSound;
        }

        /// <summary>
        /// OnActivity_SetAudioInputVolumeComplite
        /// </summary>
        private void OnActivity_SetAudioInputVolumeComplite(ICompliteParams e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                OnPropertyChanged(new PropertyChangedEventArgs("AudioInputVolume"));
                return;
            }

            // Convert.ToInt32 gives 0 for null Data, and the write runs with the command flag
            // cleared.
            SetAudioInputVolume_NoCommandRun(Convert.ToInt32(e.Data));
        }

        /// <summary>
        /// OnActivity_SetAudioOutputVolumeComplite
        /// </summary>
        private void OnActivity_SetAudioOutputVolumeComplite(ICompliteParams e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                ExceptionShower.ShowException(ex);
                OnPropertyChanged(new PropertyChangedEventArgs("AudioOutputVolume"));
                return;
            }

            SetAudioOutputVolume_NoCommandRun(Convert.ToInt32(e.Data));

            // A test sound is started only after a successful volume change made from the HID, and
            // only when there is no active conversation.
            if (IsSoundVolumeChangedFromHID && WellKnownServices.AvPhone.ActiveConversation == null)
            {
                // The flag is left as it is; the ringing completion for the request just published
                // flips it.
                OnCommand_TestSound(new object());
            }
        }
        #endregion // Activity implementation

        /// <summary>
        /// SetAudioOutputVolume_NoCommandRun
        /// </summary>
        /// <param name="val"></param>
        private void SetAudioOutputVolume_NoCommandRun(int val)
        {
            // Order matters: the flag drops before the volume changes and rises after it, so
            // change notifications raised for the volume in between see the flag as false.
            IsAudioOutputVolumeChangedCommandEnabled = false;
            AudioOutputVolume = Convert.ToInt32(val);
            IsAudioOutputVolumeChangedCommandEnabled = true;
        }

        /// <summary>
        /// SetAudioInputVolume_NoCommandRun
        /// </summary>
        /// <param name="val"></param>
        private void SetAudioInputVolume_NoCommandRun(int val)
        {
            IsAudioInputVolumeChangedCommandEnabled = false;
            AudioInputVolume = Convert.ToInt32(val);
            IsAudioInputVolumeChangedCommandEnabled = true;
        }

        /// <summary>
        /// Disables the event that retrieves the current value of the metering percentage
        /// </summary>
        /// <param name="device">The WDM Device</param>
        private void DisableMetteringForAudioDevice(IAvDevice device)
        {
            // Null means there is no active device, so there is nothing to detach.
            if (device != null)
            {
                device.MeteringValueChanged -= ActiveAudioInputDevice_MeteringValueChanged;
            }
        }

        /// <summary>
        /// Enables the event that retrieves the current value of the metering percentage
        /// </summary>
        /// <param name="device">the WDM Device</param>
        private void EnableMetteringForAudioDevice(IAvDevice device)
        {
            if (device != null)
            {
                // Each += adds another subscription. Callers keep IsAudioMetteringEnabled in step
                // so that the handler is added once per device.
                device.MeteringValueChanged += ActiveAudioInputDevice_MeteringValueChanged;
            }
        }
    }
}

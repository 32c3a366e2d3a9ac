// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: media controls, the simulated devices, video targets.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MediaEngineLib;

    /// <summary>
    /// The engine's media controls over one simulated camera, microphone and speaker. Each type
    /// has a preferred device, the real one unless the engine is told to simulate that type (then
    /// a simulated source is preferred); the active device is the preferred one. Volume and mute
    /// changes are reported by the endpoint; the microphone's input level follows its volume.
    /// </summary>
    public sealed class StandInMediaControls : MediaControls
    {
        private readonly StandInMediaEngine _engine;
        private readonly StandInDevice _camera, _microphone, _speaker;
        private readonly Dictionary<DVDeviceType, StandInDevice> _simulated = new Dictionary<DVDeviceType, StandInDevice>();
        private readonly Dictionary<DVDeviceType, StandInDevice> _preferred = new Dictionary<DVDeviceType, StandInDevice>();
        private StandInDevice _ringing;
        private int _inputVolume = 50, _outputVolume = 50;
        private bool _inputLevel, _inputMute, _outputMute, _videoMute, _startWithVideoMute;
        private bool _echoCancellation = true, _gainControl = true, _optimizeDataSharing, _crop, _mirror;
        private DVOrientation _orientation = DVOrientation.DVO_Portrait;
        private IVideoTarget _preview;
        private string _personify;

        internal StandInMediaControls(StandInMediaEngine engine)
        {
            _engine = engine;
            _camera = new StandInDevice(this, "camera", "Stand-in camera", DVDeviceType.DVDT_VideoCapture);
            _microphone = new StandInDevice(this, "microphone", "Stand-in microphone", DVDeviceType.DVDT_AudioCapture);
            _speaker = new StandInDevice(this, "speaker", "Stand-in speaker", DVDeviceType.DVDT_AudioRender);
            foreach (var device in new[] { _camera, _microphone, _speaker })
            {
                _preferred[device.Type] = device;
                // The engine's simulated devices are of no device type.
                _simulated[device.Type] = new StandInDevice(this, "simulated-" + device.UniqueId, "Simulated " + device.UniqueId, DVDeviceType.DVDT_Unknown);
            }
            _ringing = _speaker;
        }

        internal object Sync { get { return _engine.Sync; } }

        /// <summary>For tests: whether the ringing tone is playing.</summary>
        public bool IsRinging { get; private set; }

        internal VideoDeviceStatus CameraStatus
        {
            get { lock (Sync) return _preferred[DVDeviceType.DVDT_VideoCapture] == _camera ? VideoDeviceStatus.DVVDS_ReadyToUse : VideoDeviceStatus.DVVDS_Unavailable; }
        }

        public Devices AvailableVideoInputDevices { get { return new StandInDevices(_camera); } }
        public Devices AvailableAudioInputDevices { get { return new StandInDevices(_microphone); } }
        public Devices AvailableAudioOutputDevices { get { return new StandInDevices(_speaker); } }
        public Device PreferredVideoInput { get { lock (Sync) return _preferred[DVDeviceType.DVDT_VideoCapture]; } }
        public Device PreferredAudioInput { get { lock (Sync) return _preferred[DVDeviceType.DVDT_AudioCapture]; } }
        public Device PreferredAudioOutput { get { lock (Sync) return _preferred[DVDeviceType.DVDT_AudioRender]; } }
        public Device ActiveVideoInput { get { return PreferredVideoInput; } }
        public Device ActiveAudioInput { get { return PreferredAudioInput; } }
        public Device ActiveAudioOutput { get { return PreferredAudioOutput; } }
        public Device ActiveRingingDevice { get { lock (Sync) return _ringing; } }

        public void SetPreferredDevice(DVDeviceType Type, Device Device)
        {
            lock (Sync)
            {
                var device = Own(Device, Type);
                if (_preferred[Type] != device)
                {
                    _preferred[Type] = device;
                    _engine.StandInEndpoint.RaiseDeviceSelectionChanged();
                }
            }
        }

        public void SetPreferredRingingDevice(Device Device)
        {
            lock (Sync)
            {
                _ringing = Own(Device, DVDeviceType.DVDT_AudioRender);
            }
        }

        private StandInDevice Own(Device device, DVDeviceType type)
        {
            var own = device as StandInDevice;
            if (own == null || own.Type != type || own.Controls != this)
            {
                throw new ArgumentException("Not a " + type + " device of this engine.", "Device");
            }
            return own;
        }

        public void SimulateVideoInputDevice(bool videoInput) { Simulate(DVDeviceType.DVDT_VideoCapture, videoInput); }
        public void SimulateAudioInputDevice(bool audioInput) { Simulate(DVDeviceType.DVDT_AudioCapture, audioInput); }
        public void SimulateAudioOutputDevice(bool audioOutput) { Simulate(DVDeviceType.DVDT_AudioRender, audioOutput); }

        // A simulated source replaces the preferred device; ending it prefers the real one again.
        private void Simulate(DVDeviceType type, bool simulate)
        {
            lock (Sync)
            {
                var device = simulate ? _simulated[type] : AvailableOf(type);
                if (_preferred[type] != device)
                {
                    _preferred[type] = device;
                    _engine.StandInEndpoint.RaiseDeviceAvailabilityChanged();
                    _engine.StandInEndpoint.RaiseDeviceSelectionChanged();
                }
            }
        }

        private StandInDevice AvailableOf(DVDeviceType type)
        {
            return type == DVDeviceType.DVDT_VideoCapture ? _camera : type == DVDeviceType.DVDT_AudioCapture ? _microphone : _speaker;
        }

        public int AudioInputVolume
        {
            get { lock (Sync) return _inputVolume; }
            set { lock (Sync) { if (_inputVolume != value) { _inputVolume = value; _engine.StandInEndpoint.RaiseAudioInputVolumeChanged(value); } } }
        }

        public int AudioOutputVolume
        {
            get { lock (Sync) return _outputVolume; }
            set { lock (Sync) { if (_outputVolume != value) { _outputVolume = value; _engine.StandInEndpoint.RaiseAudioOutputVolumeChanged(value); } } }
        }

        public bool AudioInputMute
        {
            get { lock (Sync) return _inputMute; }
            set { lock (Sync) { if (_inputMute != value) { _inputMute = value; _engine.StandInEndpoint.RaiseAudioInputMute(value); } } }
        }

        public bool AudioOutputMute
        {
            get { lock (Sync) return _outputMute; }
            set { lock (Sync) { if (_outputMute != value) { _outputMute = value; _engine.StandInEndpoint.RaiseAudioOutputMute(value); } } }
        }

        public bool VideoInputMute { get { lock (Sync) return _videoMute; } set { lock (Sync) _videoMute = value; } }

        /// <summary>
        /// The simulated microphone picks up a steady tone, one cycle a second, scaled by the input
        /// volume: 0 to the volume. Nothing is picked up while muted or simulated, and nothing is
        /// measured while the level is not enabled.
        /// </summary>
        public int AudioInputLevel
        {
            get { lock (Sync) return _inputLevel ? MicrophoneLevel : 0; }
        }

        // Called under the engine's lock.
        internal int MicrophoneLevel
        {
            get
            {
                if (_inputMute || _preferred[DVDeviceType.DVDT_AudioCapture] != _microphone)
                {
                    return 0;
                }
                var phase = DateTime.Now.TimeOfDay.TotalSeconds * 2 * Math.PI;
                return (int)Math.Round(_inputVolume * (1 + Math.Sin(phase)) / 2);
            }
        }

        // Called under the engine's lock: the speaker plays while a call is established or it rings.
        internal int SpeakerLevel
        {
            get
            {
                var playing = IsRinging || _engine.StandInEndpoint.StandInCalls.OfType<StandInCall>().Any(c => c.IsEstablished);
                return playing && !_outputMute ? _outputVolume : 0;
            }
        }

        public bool EnableAudioInputLevel { get { lock (Sync) return _inputLevel; } set { lock (Sync) _inputLevel = value; } }
        public bool StartCallsWithVideoMuteOn { get { lock (Sync) return _startWithVideoMute; } set { lock (Sync) _startWithVideoMute = value; } }
        public bool AcousticEchoCancellation { get { lock (Sync) return _echoCancellation; } set { lock (Sync) _echoCancellation = value; } }
        public bool MicrophoneGainControl { get { lock (Sync) return _gainControl; } set { lock (Sync) _gainControl = value; } }
        public bool OptimizeDataSharing { get { lock (Sync) return _optimizeDataSharing; } set { lock (Sync) _optimizeDataSharing = value; } }
        public bool CropVideoTo16X9 { get { lock (Sync) return _crop; } set { lock (Sync) _crop = value; } }
        public bool CameraMirror { get { lock (Sync) return _mirror; } set { lock (Sync) _mirror = value; } }
        public DVOrientation Orientation { get { lock (Sync) return _orientation; } set { lock (Sync) _orientation = value; } }
        public IVideoTarget PreviewVideoTarget { get { lock (Sync) return _preview; } set { lock (Sync) _preview = value; } }
        public VideoTargetFactory VideoTargetFactory { get { return new StandInVideoTargetFactory(); } }

        public void StartRinging() { lock (Sync) IsRinging = true; }
        public void StopRinging() { lock (Sync) IsRinging = false; }

        /// <summary>For tests: the background effect in force ("blur 1", "image path"), or null.</summary>
        public string BackgroundEffect { get { lock (Sync) return _personify; } }

        public bool IsPersonifySupported() { return true; }

        public bool DisablePersonify()
        {
            lock (Sync) _personify = null;
            return true;
        }

        public bool EnablePersonifyBlur(int blur_level)
        {
            lock (Sync) _personify = "blur " + blur_level;
            return true;
        }

        /// <summary>The background must be an image file that exists.</summary>
        public bool EnablePersonifyBackground(string background_image_path)
        {
            if (!File.Exists(background_image_path))
            {
                return false;
            }
            lock (Sync) _personify = "image " + background_image_path;
            return true;
        }

        public void SetPreferredHID(Device Device) { throw new NotSupportedException(); }
        public void ExcludeDevice(Device Device, bool bExclude) { throw new NotSupportedException(); }
        public void SimulateDevices(bool videoInput, bool audioInput, bool audioOutput) { throw new NotSupportedException(); }
        public void SetVideoSourceFile(string videoFile) { throw new NotSupportedException(); }
        public int GetAudioMainOutputVolume() { throw new NotSupportedException(); }
        public void PlaybackTestAudio(string fileName) { throw new NotSupportedException(); }
        public void SetAudioSourceFile(string audioFile) { throw new NotSupportedException(); }
        public void SetVideoMonitorCapture(int nMonitor) { throw new NotSupportedException(); }
        public void SetVideoWindowCapture(long hWnd) { throw new NotSupportedException(); }
        public void SetAECDefault(bool Enable) { throw new NotSupportedException(); }
    }

    /// <summary>A simulated device; the microphone meters its input level, the speaker its output level.</summary>
    public sealed class StandInDevice : Device
    {
        private readonly HashSet<DVDeviceIndicator> _metering = new HashSet<DVDeviceIndicator>();

        internal StandInDevice(StandInMediaControls controls, string id, string name, DVDeviceType type)
        {
            Controls = controls;
            UniqueId = id;
            Name = name;
            Type = type;
        }

        internal StandInMediaControls Controls { get; private set; }

        public string UniqueId { get; private set; }
        public string CompositeIdentifier { get { return UniqueId; } }
        public string Name { get; private set; }
        public DVDeviceType Type { get; private set; }
        public bool IsInternal { get { return false; } }

        public DVDeviceIndicator Indicators
        {
            get
            {
                return Type == DVDeviceType.DVDT_AudioCapture ? DVDeviceIndicator.DVDI_InputLevel
                    : Type == DVDeviceType.DVDT_AudioRender ? DVDeviceIndicator.DVDI_OutputLevel : DVDeviceIndicator.DVDI_None;
            }
        }

        private void Check(DVDeviceIndicator indicator)
        {
            if (indicator == DVDeviceIndicator.DVDI_None || (Indicators & indicator) == 0)
            {
                throw new ArgumentException(Name + " has no " + indicator + " indicator.", "indicator");
            }
        }

        public void EnableMetering(DVDeviceIndicator indicator)
        {
            Check(indicator);
            lock (_metering) _metering.Add(indicator);
        }

        public void DisableMetering(DVDeviceIndicator indicator)
        {
            lock (_metering) _metering.Remove(indicator);
        }

        public bool IsMeteringEnabled(DVDeviceIndicator indicator)
        {
            lock (_metering) return _metering.Contains(indicator);
        }

        /// <summary>The level, from 0 to 1, while metering is enabled (0 otherwise).</summary>
        public double QueryMeteringValue(DVDeviceIndicator indicator)
        {
            Check(indicator);
            if (!IsMeteringEnabled(indicator))
            {
                return 0;
            }
            lock (Controls.Sync)
            {
                return (indicator == DVDeviceIndicator.DVDI_InputLevel ? Controls.MicrophoneLevel : Controls.SpeakerLevel) / 100.0;
            }
        }

        public void EditProperties(int parentWindow) { throw new NotSupportedException(); }
    }

    /// <summary>A list of devices.</summary>
    public sealed class StandInDevices : Devices
    {
        private readonly Device[] _devices;

        internal StandInDevices(params Device[] devices)
        {
            _devices = devices;
        }

        public IEnumerator GetEnumerator()
        {
            return _devices.GetEnumerator();
        }
    }

    /// <summary>Makes the video targets; only the Direct3D texture target is asked for.</summary>
    public sealed class StandInVideoTargetFactory : VideoTargetFactory
    {
        public D3DTexture CreateD3DTextureTarget(uint width, uint height)
        {
            return new StandInD3DTexture(width, height);
        }

        public VideoWindow CreateVideoWindowTarget(long hWnd) { throw new NotSupportedException(); }
        public FrameConsumer CreateFrameConsumerTarget(IVideoFrameConsumer Consumer) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A Direct3D texture target. There is no graphics device behind the stand-in, so no surface
    /// is ever rendered: Rendering reports no new frame and the handle stays 0.
    /// </summary>
    public sealed class StandInD3DTexture : D3DTexture, IVideoTarget
    {
        internal StandInD3DTexture(uint width, uint height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>For tests: the size of the video area asked for.</summary>
        public uint Width { get; private set; }
        public uint Height { get; private set; }

        public long Handle { get { return 0; } }

        public long Rendering(out bool pUpdated)
        {
            pUpdated = false;
            return 0;
        }

        public void ApplyVideoAreaSize(uint width, uint height)
        {
            Width = width;
            Height = height;
        }
    }
}

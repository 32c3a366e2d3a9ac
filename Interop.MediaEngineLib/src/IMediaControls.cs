/*
 * Controls the engine's media devices and processing over an IDispatch interface. Devices travel
 * as Device objects: the Available collections list candidates, the SetPreferred calls record a
 * choice, and the Preferred and Active getters report them back. It also covers simulated devices
 * and file sources, volume, mute and echo settings, monitor or window capture, ringing, background
 * effects, and the preview video target.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9387A44C-8E9C-4803-AF90-778C04FC3E5E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMediaControls {
        /// <summary>
        /// Takes the device type along with the Device, so this one method serves every
        /// DVDeviceType value.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreferredDevice([In] DVDeviceType Type, [In, MarshalAs(UnmanagedType.Interface)] Device Device);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreferredRingingDevice([MarshalAs(UnmanagedType.Interface), In] Device Device);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreferredHID([In, MarshalAs(UnmanagedType.Interface)] Device Device);
        /// <summary>
        /// The bExclude flag sets or clears the exclusion, so the same call both applies and undoes
        /// it.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void ExcludeDevice([In, MarshalAs(UnmanagedType.Interface)] Device Device, [In] bool bExclude);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        void SimulateVideoInputDevice([In] bool videoInput);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        void SimulateAudioInputDevice([In] bool audioInput);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        void SimulateAudioOutputDevice([In] bool audioOutput);
        /// <summary>
        /// Sets all three simulation flags in one call, matching the three single-flag methods
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void SimulateDevices([In] bool videoInput, [In] bool audioInput, [In] bool audioOutput);
        /// <summary>
        /// The path crosses as a BSTR and is opened on the native side.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        void SetVideoSourceFile([In, MarshalAs(UnmanagedType.BStr)] string videoFile);
        /// <summary>
        /// A method with its own DispId, separate from the AudioOutputVolume property below.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        int GetAudioMainOutputVolume();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void PlaybackTestAudio([MarshalAs(UnmanagedType.BStr), In] string fileName);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAudioSourceFile([MarshalAs(UnmanagedType.BStr), In] string audioFile);
        /// <summary>
        /// Picks a monitor by int index, while SetVideoWindowCapture below picks a window by
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void SetVideoMonitorCapture([In] int nMonitor);
        /// <summary>
        /// The handle is declared as a 64-bit long aliased to LONG_PTR, so a caller holding an
        /// IntPtr passes hWnd.ToInt64().
        /// </summary>
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        void SetVideoWindowCapture([ComAliasName("MediaEngineLib.LONG_PTR"), In] long hWnd);
        /// <summary>
        /// StopRinging below undoes this. The ActiveRingingDevice property reports the ringing
        /// device.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        void StartRinging();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        void StopRinging();
        /// <summary>
        /// Sets the echo-cancellation default, separate from the AcousticEchoCancellation property
        /// below.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAECDefault([In] bool Enable);
        /// <summary>
        /// Can be checked before the three background calls that follow, each of which also returns
        /// a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        bool IsPersonifySupported();
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        bool DisablePersonify();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        bool EnablePersonifyBlur([In] int blur_level);
        /// <summary>
        /// The background image is given as a file path string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        bool EnablePersonifyBackground([MarshalAs(UnmanagedType.BStr), In] string background_image_path);
        // Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
        Devices AvailableVideoInputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Devices AvailableAudioInputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Devices AvailableAudioOutputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Read back the choices that the SetPreferred calls above record.
        /// </summary>
        Device PreferredVideoInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Device PreferredAudioInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Device PreferredAudioOutput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Report the device in use, read separately from the preferred one.
        /// </summary>
        Device ActiveVideoInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Device ActiveAudioInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Device ActiveAudioOutput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Device ActiveRingingDevice { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Volumes are plain ints with both getter and setter, and the interface fixes no range for
        /// them.
        /// </summary>
        int AudioInputVolume { get; [param: In] set; }
        int AudioOutputVolume { get; [param: In] set; }
        /// <summary>
        /// Read-only, unlike the settable EnableAudioInputLevel flag that follows.
        /// </summary>
        int AudioInputLevel { get; }
        bool EnableAudioInputLevel { get; [param: In] set; }
        bool AudioInputMute { get; [param: In] set; }
        bool AudioOutputMute { get; [param: In] set; }
        bool VideoInputMute { get; [param: In] set; }
        bool StartCallsWithVideoMuteOn { get; [param: In] set; }
        bool AcousticEchoCancellation { get; [param: In] set; }
        bool MicrophoneGainControl { get; [param: In] set; }
        bool OptimizeDataSharing { get; [param: In] set; }
        bool CropVideoTo16X9 { get; [param: In] set; }
        bool CameraMirror { get; [param: In] set; }
        DVOrientation Orientation { get; [param: In] set; }
        /// <summary>
        /// Both readable and assignable, taking an IVideoTarget, while VideoTargetFactory below has
        /// only a getter.
        /// </summary>
        IVideoTarget PreviewVideoTarget { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        VideoTargetFactory VideoTargetFactory { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

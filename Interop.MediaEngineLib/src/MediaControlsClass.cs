/*
 * Declares a COM-imported class through which managed code reaches the native media engine's
 * device and media controls. Every member is extern, so each call forwards straight into the COM
 * object and none has a managed body. Creating an instance asks COM for the coclass whose Guid
 * sits on the class. No class interface is generated, so calls go through the interfaces the class
 * lists. The managed class declares no fields, so device choices, simulated devices, capture
 * sources, ringing and audio and video options all live in the native object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    /// <summary>
    /// Dispatch ids are fixed by the native type library, so reordering or renumbering members here
    /// breaks binding to the engine.
    /// </summary>
    [ComImport]
    [Guid("B9511B5A-3FF1-4731-91DB-604D161A92C3")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MediaControlsClass : IMediaControls, MediaControls, IValidationErrors
    {
        /// <summary>
        /// The device type selects which preferred slot the given device fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void SetPreferredDevice([In] DVDeviceType Type, [In, MarshalAs(UnmanagedType.Interface)] Device Device);

        /// <summary>
        /// Takes only a Device with no type argument, because the method itself names the ringing
        /// slot; the Device crosses as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void SetPreferredRingingDevice([In, MarshalAs(UnmanagedType.Interface)] Device Device);

        /// <summary>
        /// Has the same single-Device shape as the ringing setter, with the device marshalled as an
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void SetPreferredHID([In, MarshalAs(UnmanagedType.Interface)] Device Device);

        /// <summary>
        /// One method covers both directions through the bExclude flag, so a caller passes the same
        /// Device with true or false instead of using a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void ExcludeDevice([In, MarshalAs(UnmanagedType.Interface)] Device Device, [In] bool bExclude);

        /// <summary>
        /// Each Simulate call toggles one simulated device kind; SimulateDevices sets all three in
        /// a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SimulateVideoInputDevice([In] bool videoInput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SimulateAudioInputDevice([In] bool audioInput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void SimulateAudioOutputDevice([In] bool audioOutput);

        /// <summary>
        /// Takes the three flags in the order that dispatch ids 24 to 26 declare their single-flag
        /// counterparts: video input, audio input, then audio output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void SimulateDevices([In] bool videoInput, [In] bool audioInput, [In] bool audioOutput);

        /// <summary>
        /// The path is marshalled as a BSTR, a length-prefixed COM string allocated for the
        /// duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void SetVideoSourceFile([In, MarshalAs(UnmanagedType.BStr)] string videoFile);

        /// <summary>
        /// Returns an int by value and is a separate dispatch member from the read/write
        /// AudioOutputVolume property declared further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern int GetAudioMainOutputVolume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void PlaybackTestAudio([In, MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Audio counterpart of SetVideoSourceFile, with the file name again passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void SetAudioSourceFile([In, MarshalAs(UnmanagedType.BStr)] string audioFile);

        /// <summary>
        /// Selects a monitor by an int index, while SetVideoWindowCapture below selects a window
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void SetVideoMonitorCapture([In] int nMonitor);

        /// <summary>
        /// The window handle is declared as a 64-bit long aliased to LONG_PTR, so a handle value
        /// should be widened to long before it is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void SetVideoWindowCapture([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);

        /// <summary>
        /// Paired with StopRinging; neither takes arguments nor returns a value, so nothing ties a
        /// StopRinging call to a particular StartRinging call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void StartRinging();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void StopRinging();

        /// <summary>
        /// A separate dispatch call from the AcousticEchoCancellation property below, even though
        /// both deal in a single bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern void SetAECDefault([In] bool Enable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern bool IsPersonifySupported();

        /// <summary>
        /// These calls report success as a bool return rather than by throwing, so callers must
        /// check the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern bool DisablePersonify();

        /// <summary>
        /// No range check happens in this declaration; the int reaches the native call unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern bool EnablePersonifyBlur([In] int blur_level);

        /// <summary>
        /// The background image path crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool EnablePersonifyBackground([In, MarshalAs(UnmanagedType.BStr)] string background_image_path);

        /// <summary>
        /// The custom marshaler wraps the native enumeration object as a .NET IEnumerator, which
        /// lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Each property below is either get-only or get/set; a setter marked [param: In] passes
        /// its value into the native object only, and a get-only property cannot be assigned from
        /// managed code.
        /// </summary>
        public virtual extern bool AcousticEchoCancellation { get; [param: In] set; }
        /// <summary>
        /// The Active and Preferred device properties have no setters; the only shown writers of
        /// preferred devices are SetPreferredDevice and its sibling methods.
        /// </summary>
        public virtual extern Device ActiveAudioInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Device ActiveAudioOutput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Device ActiveRingingDevice { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Device ActiveVideoInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern int AudioInputLevel { get; }
        public virtual extern bool AudioInputMute { get; [param: In] set; }
        public virtual extern int AudioInputVolume { get; [param: In] set; }
        public virtual extern bool AudioOutputMute { get; [param: In] set; }
        public virtual extern int AudioOutputVolume { get; [param: In] set; }
        /// <summary>
        /// Returns a Devices collection interface; AvailableVideoInputDevices, declared last, is
        /// the video counterpart.
        /// </summary>
        public virtual extern Devices AvailableAudioInputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Devices AvailableAudioOutputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool CameraMirror { get; [param: In] set; }
        public virtual extern bool CropVideoTo16X9 { get; [param: In] set; }
        public virtual extern bool EnableAudioInputLevel { get; [param: In] set; }
        public virtual extern bool MicrophoneGainControl { get; [param: In] set; }
        public virtual extern bool OptimizeDataSharing { get; [param: In] set; }
        public virtual extern DVOrientation Orientation { get; [param: In] set; }
        public virtual extern Device PreferredAudioInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Device PreferredAudioOutput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Device PreferredVideoInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The only property here whose setter takes an interface: an IVideoTarget goes in as a COM
        /// interface pointer, and the getter returns one the same way.
        /// </summary>
        public virtual extern IVideoTarget PreviewVideoTarget { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern bool StartCallsWithVideoMuteOn { get; [param: In] set; }
        public virtual extern bool VideoInputMute { get; [param: In] set; }
        public virtual extern VideoTargetFactory VideoTargetFactory { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Devices AvailableVideoInputDevices { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

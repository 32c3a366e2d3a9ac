/*
 * Declares managed wrappers for COM components of a media engine: each class is a runtime-callable
 * shell whose extern members the CLR forwards to the COM object identified by the class Guid, with
 * no managed body. Creating one with new activates that CLSID. Calls then go through the class's
 * COM interfaces, and failing HRESULTs surface as exceptions. BSTRs, optional VARIANTs and COM
 * enumerators are converted by the marshaling attributes. The recording types link together: the
 * manager creates and deletes sessions and exposes them as a collection, while the session and
 * notification objects raise events through connection points. Two enums fix the integers that
 * cross the COM boundary.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The class OutgoingPresentationClass represents the COM component OutgoingPresentation
    /// which implements the interfaces OutgoingPresentation, ValidationErrors.
    /// </summary>
    [ComImport()]
    [Guid("D212583E-7698-43EA-99A7-F06A61FC3D3A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class OutgoingPresentationClass : OutgoingPresentation, IOutgoingPresentation, IValidationErrors
    {
        
        /// <summary>
        /// The monitor index is passed straight to the COM object with no managed validation. If
        /// the component rejects an index, it returns a failing HRESULT, which the runtime raises
        /// as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartMonitorPresentation([In()] int nMonitor);
        
        /// <summary>
        /// The window handle travels as a 64-bit integer under the LONG_PTR alias, so a handle held
        /// as an IntPtr needs ToInt64 before the call.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartWindowPresentation([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopPresentation();
        
        /// <summary>
        /// The Continue variants take the same arguments as their Start counterparts and differ
        /// only in dispatch identifier (17 and 18 against 2 and 3). Swapping one for the other
        /// still compiles but calls a different COM member.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ContinueMonitorPresentation([In()] int nMonitor);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ContinueWindowPresentation([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        /// <summary>
        /// Under default COM interop marshaling the result crosses as a VARIANT_BOOL and arrives
        /// here as a bool.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CanBeShared([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        /// <summary>
        /// The area is given by its top-left corner and its size rather than by two corners. Going
        /// by the parameter names, left 100, top 50, width 640 and height 480 covers x 100 to 740
        /// and y 50 to 530 of the window.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartAreaPresentation([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd, [In()] int nLeftTopX, [In()] int nLeftTopY, [In()] int nAreaWidth, [In()] int nAreaHeight);
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ContinueAreaPresentation([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd, [In()] int nLeftTopX, [In()] int nLeftTopY, [In()] int nAreaWidth, [In()] int nAreaHeight);
        
        /// <summary>
        /// AddMaskedWindow, RemoveMaskedWindow and IsWindowMasked share the same handle format, so
        /// pass the same 64-bit handle value to all three for them to refer to one window.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddMaskedWindow([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveMaskedWindow([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsWindowMasked([In()][ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        
        /// <summary>
        /// This method carries no DispId here. The custom marshaler, named by its
        /// assembly-qualified string, wraps the COM enumerator in a .NET IEnumerator. The
        /// CustomMarshalers assembly with that version and key must therefore load at runtime, or
        /// the call fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    /// <summary>
    /// The class ParticipantClass represents the COM component Participant
    /// which implements the interface Participant.
    /// </summary>
    [ComImport()]
    [Guid("FEF851D1-4056-4415-A424-151C89EC151E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParticipantClass : Participant, IParticipant
    {
        
        /// <summary>
        /// Hold and the other argument-free actions below return nothing, so the only sign that the
        /// component refused one is an exception from a failing HRESULT.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hold();
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Resume();
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hangup();
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Mute();
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Unmute();
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove();
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void HideSelfVideo();
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowSelfVideo();
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartVideoBroadcast();
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopVideoBroadcast();
        
        /// <summary>
        /// The layout string is marshaled as a BSTR, and its format is interpreted by the COM
        /// component rather than checked here. ModifyVideoLayoutPane sends the same kind of string
        /// together with a pane index.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ModifyVideoLayout([In()] [MarshalAs(UnmanagedType.BStr)] string layout);
        
        /// <summary>
        /// This asks about one action value at a time, while the AllowedActions property below
        /// returns a single int for the participant.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsActionAllowed([In()] DVAllowedParticipantAction ac);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableTagging([In()] bool EnableTagging);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableActiveSpeakerHighlighting([In()] bool enableHighlighting);
        
        /// <summary>
        /// All four values are forwarded unchanged, so the window size travels to the component in
        /// the same call as the position.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Click([In()] int xPosition, [In()] int yPosition, [In()] int windowWidth, [In()] int windowHeight);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ModifyVideoLayoutPane([In()] int pane, [In()] [MarshalAs(UnmanagedType.BStr)] string layout);
        
        /// <summary>
        /// The three notification methods each send one bool flag into the component. They are
        /// calls the caller makes, not events the component raises.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AudioMuteNotification([In()] bool audio_mute);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void VideoMuteNotification([In()] bool video_mute);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LocalRecordingNotification([In()] bool is_active);
        
        /// <summary>
        /// Each of the three arguments is an optional VARIANT. A C# caller may omit any of them, in
        /// which case Type.Missing is sent and the component sees that parameter as not supplied.
        /// Passing null sends an empty VARIANT instead, which is a different value.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLanguage([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object speaking, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object translate, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object transcription);
        /// <summary>
        /// These properties are read-only, and each getter repeats its property's DispId. The
        /// string getters return BSTRs converted to managed strings.
        /// </summary>
        [DispId(9)] public virtual extern int AllowedActions { [DispId(9)] get; }
        [DispId(3)] public virtual extern string CallID { [return: MarshalAs(UnmanagedType.BStr)] [DispId(3)] get; }
        [DispId(4)] public virtual extern string DisplayName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; }
        [DispId(1)] public virtual extern string ID { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; }
        [DispId(18)] public virtual extern bool IsAudioMute { [DispId(18)] get; }
        [DispId(13)] public virtual extern bool IsMaintenance { [DispId(13)] get; }
        [DispId(5)] public virtual extern bool IsSelf { [DispId(5)] get; }
        [DispId(6)] public virtual extern DVParticipantState State { [DispId(6)] get; }
        [DispId(2)] public virtual extern string URI { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] get; }
    }
    /// <summary>
    /// The class ParticipantsClass represents the COM component Participants
    /// which implements the interfaces Participants, _ParticipantsEvents, ValidationErrors,
    /// and IEnumerable.
    /// </summary>
    [ComImport()]
    [Guid("29CD37D3-6A5F-4587-A8FE-306FDE62A521")]
    [ComSourceInterfaces("MediaEngineLib._IParticipantsEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParticipantsClass : Participants, IParticipants, _IParticipantsEvents_Event, IValidationErrors, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard id of a COM collection's _NewEnum. The
        /// enumerator marshaler turns that enumerator into a .NET IEnumerator, which foreach on
        /// this class uses.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddSelf();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddSelfDialOut();
        
        /// <summary>
        /// The Call argument is marshaled as a COM interface pointer. AddByDualTransfer below takes
        /// the same argument under its own dispatch id.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddByTransfer([In()] [MarshalAs(UnmanagedType.Interface)] Call Call);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddByDualTransfer([In()] [MarshalAs(UnmanagedType.Interface)] Call Call);
        
        /// <summary>
        /// URI is required, while DisplayName is an optional VARIANT that becomes Type.Missing when
        /// omitted. AddNonAVParticipant and AddDialInParticipant take the same pair of arguments.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddParticipant([In()] [MarshalAs(UnmanagedType.BStr)] string URI, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayName);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddNonAVParticipant([In()] [MarshalAs(UnmanagedType.BStr)] string URI, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayName);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddDialInParticipant([In()] [MarshalAs(UnmanagedType.BStr)] string URI, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayName);
        
        /// <summary>
        /// Both IEnumerable and IValidationErrors declare GetEnumerator, so this one is implemented
        /// explicitly. It runs only when the object is used through IValidationErrors, while
        /// foreach on the class uses the DISPID_NEWENUM method above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        extern System.Collections.IEnumerator IValidationErrors.GetEnumerator();
        /// <summary>
        /// Both events connect through the source interface named in ComSourceInterfaces. That
        /// attribute takes a list of interface names separated by nulls and ended by a double null.
        /// Adding a handler hooks up the COM connection point, and removing it lets the COM object
        /// release the sink.
        /// </summary>
        public virtual extern event _IParticipantsEvents_OnParticipantCreatedEventHandler OnParticipantCreated;
        public virtual extern event _IParticipantsEvents_OnParticipantRemovedEventHandler OnParticipantRemoved;
    }
    /// <summary>
    /// The class RecordingManagerClass represents the COM component RecordingManager
    /// which implements the interface RecordingManager.
    /// </summary>
    [ComImport()]
    [Guid("AC3C209C-5E4F-45E0-9108-9896D112C9F2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RecordingManagerClass : RecordingManager, IRecordingManager
    {
        
        /// <summary>
        /// The path comes back as a BSTR. GetStorageRoot and SetStorageRoot below read and change
        /// the storage root that this class exposes.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDefaultStorageRoot();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStorageRoot();
        
        /// <summary>
        /// The root path is sent as a BSTR with no managed check, so an unusable path is reported
        /// only by the component's HRESULT.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetStorageRoot([In()] [MarshalAs(UnmanagedType.BStr)] string rootPath);
        
        /// <summary>
        /// The new session is returned as a COM interface. DeleteSession takes a session of that
        /// same interface type.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RecordingSession CreateSession([In()] DVRecordingStorageType storageType);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteSession([In()] [MarshalAs(UnmanagedType.Interface)] RecordingSession session);
        /// <summary>
        /// This property has no DispId. The collection it returns is the interface implemented by
        /// RecordingSessionsClass, whose DISPID_NEWENUM enumerator lets foreach walk the sessions.
        /// </summary>
        public virtual extern RecordingSessions RecordingSessions { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// The class RecordingNotificationServiceClass represents the COM component RecordingNotificationService
    /// which implements the interfaces RecordingNotificationService, _RecordingNotificationServiceEvents.
    /// </summary>
    [ComImport()]
    [Guid("81FF922C-136D-429C-BC1B-B9E926050CC1")]
    [ComSourceInterfaces("MediaEngineLib._IRecordingNotificationServiceEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RecordingNotificationServiceClass : RecordingNotificationService, IRecordingNotificationService, _IRecordingNotificationServiceEvents_Event
    {
        
        /// <summary>
        /// Start and Stop take no arguments. The four events below are delivered through the source
        /// interface named in ComSourceInterfaces, so a caller learns of state changes by attaching
        /// handlers to them.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        /// <summary>
        /// Each event has its own delegate type, so a handler written for one kind of recording
        /// state change must match that delegate before it can be attached to another.
        /// </summary>
        public virtual extern event _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler OnConferenceRecordingStateChanged;
        public virtual extern event _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler OnLocalRecordingStateChanged;
        public virtual extern event _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler OnParticipantRecordingStateChanged;
        public virtual extern event _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler OnRemoteEndpointRecordingStateChanged;
    }
    /// <summary>
    /// The class RecordingSessionClass represents the COM component RecordingSession
    /// which implements the interfaces RecordingSession, _RecordingSessionEvents.
    /// </summary>
    [ComImport()]
    [Guid("CD42073D-D32F-4F06-9106-F7921E830BE8")]
    [ComSourceInterfaces("MediaEngineLib._IRecordingSessionEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RecordingSessionClass : RecordingSession, IRecordingSession, _IRecordingSessionEvents_Event
    {
        
        /// <summary>
        /// Open, Play, Start, Pause and Stop hold dispatch ids 1 to 5 in that order. The resulting
        /// state is read from the State property and reported through OnStateChanged.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Open();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Play();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Pause();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        /// <summary>
        /// IsActive, SessionType and Key are methods rather than properties, so each read is a
        /// separate call into the COM object.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsActive();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DVRecordingStorageType SessionType();
        
        /// <summary>
        /// The key comes back as a BSTR converted to a managed string.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Key();
        public virtual extern event _IRecordingSessionEvents_OnStateChangedEventHandler OnStateChanged;
        /// <summary>
        /// Unlike the methods above, State has no DispId.
        /// </summary>
        public virtual extern DVRecordingSessionState State { get; }
    }
    /// <summary>
    /// The class RecordingSessionsClass represents the COM component RecordingSessions
    /// which implements the interfaces RecordingSessions and IEnumerable.
    /// </summary>
    [ComImport()]
    [Guid("236E867F-93E8-4D10-AD42-CA4AD937C21C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RecordingSessionsClass : RecordingSessions, IRecordingSessions, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// This is the class's only member. DISPID_NEWENUM makes the collection enumerable both
        /// from late-bound callers and from foreach.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    /// <summary>
    /// The class SIPRegistrationClass represents the COM component SIPRegistration
    /// which implements the interfaces SIPRegistration, ValidationErrors.
    /// </summary>
    [ComImport()]
    [Guid("25E1FDEA-1B17-4570-BD4E-F1DAC6EB63C5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SIPRegistrationClass : SIPRegistration, ISIPRegistration, IValidationErrors
    {
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Enable();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disable();
        
        /// <summary>
        /// All eleven arguments are optional VARIANTs, so a caller can pass any subset of them.
        /// Omitted ones go as Type.Missing, while null goes as an empty VARIANT. The user,
        /// password, private key and client certificate all pass through this same path, boxed as
        /// object.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSIPRegistration([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object sipAOR, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object SIPRegistrarURL, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object user, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object password, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object UserName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ExpireLength, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object RegisterNow, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object SaveCredentials, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object privateKey, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object clientCertificate);
        
        /// <summary>
        /// This method shares its name with a parameter of SetSIPRegistration, but the two are
        /// separate: one is a call and the other is a value passed in.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterNow();
        
        /// <summary>
        /// This enumerator has no DispId and uses the same CustomMarshalers conversion as the other
        /// GetEnumerator members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// These properties have getters only on this class. The two registrar credential
        /// properties return their BSTRs as managed strings.
        /// </summary>
        [DispId(8)] public virtual extern bool IsEnabled { [DispId(8)] get; }
        [DispId(9)] public virtual extern string SIPAddressOfRecord { [return: MarshalAs(UnmanagedType.BStr)] [DispId(9)] get; }
        [DispId(15)] public virtual extern string SIPRegistrarPassword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] get; }
        [DispId(10)] public virtual extern string SIPRegistrarURL { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; }
        [DispId(14)] public virtual extern string SIPRegistrarUser { [return: MarshalAs(UnmanagedType.BStr)] [DispId(14)] get; }
    }
    
    /// <summary>
    /// Explicit values 0 to 4 pin the integers that cross the COM boundary. Reordering the members
    /// keeps each value, but renumbering any of them changes what the component receives.
    /// </summary>
    public enum SIPSubType
    {

        /// <summary>
        /// This member is zero, so a default-initialized SIPSubType is SIP_STANDARD.
        /// </summary>
        SIP_STANDARD = 0,

        SIP_H323 = 1,

        SIP_RDP = 2,

        SIP_WEBRTC = 3,

        SIP_WEBRTC_PRESENTATION = 4,
    }

    /// <summary>
    /// The values run from 0 to 25, with the names in alphabetical order and Undefined last.
    /// Because the number, not the name, is what travels, a format inserted at its alphabetical
    /// position has to leave the existing numbers unchanged.
    /// </summary>
    public enum SampleFormats
    {

        Bgr101010 = 0,

        Bgr24 = 1,

        Bgr32 = 2,

        Bgr555 = 3,

        Bgr565 = 4,

        Bgra32 = 5,

        BlackWhite = 6,

        Cmyk32 = 7,

        Gray16 = 8,

        Gray2 = 9,

        Gray32Float = 10,

        Gray4 = 11,

        Gray8 = 12,

        Indexed1 = 13,

        Indexed2 = 14,

        Indexed4 = 15,

        Indexed8 = 16,

        Pbgra32 = 17,

        Prgba128Float = 18,

        Prgba64 = 19,

        Rgb128Float = 20,

        Rgb24 = 21,

        Rgb48 = 22,

        Rgba128Float = 23,

        Rgba64 = 24,
        /// <summary>
        /// Undefined is the highest value rather than zero, so a default-initialized SampleFormats
        /// field is Bgr101010, not Undefined.
        /// </summary>
        Undefined = 25,
    }
}

/*
 * Declares the dispatch-only COM event interface through which a conference reports changes to
 * connection, participants, media modes, layouts, languages and recording. Every method returns
 * nothing and takes only input arguments. Each starts with the Conference it concerns, then adds
 * details such as a Participant, a new value or flag, and a reason code. The COM side calls these
 * methods through IDispatch by DispId, numbered 1 to 38 without gaps. So the DispIds and the
 * argument order decide which method runs and what it receives, not the method names or their
 * order in this file.
 */
namespace MediaEngineLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid ties the interface to an existing COM interface ID.
    /// InterfaceIsIDispatch together with FDispatchable means calls arrive through IDispatch rather
    /// than through a custom vtable, so changing either breaks the link to the COM side.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("F9C0F353-5344-4914-A144-34B2E6840A96")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IConferenceEvents {
        
        /// <summary>
        /// DispId 1. Carries the new connection state and a reason from
        /// DVConferenceConnectionReasonCode, a reason type no other method here uses. Both enums
        /// are passed by value as integers, so a value outside the named members still arrives as a
        /// plain number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnNewConferenceConnectionState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceConnectionState newState, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceConnectionReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 2. Passes only the conference, with no state, flag or reason, so any further
        /// detail has to be read from that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnPendingUserAction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
        
        /// <summary>
        /// DispId 3. Pairs a DVConferenceControlReasonCode with a string marshaled from a BSTR. A
        /// null BSTR arrives as a null string, so handlers can receive null as well as empty data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnUserActionComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode code, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string data);
        
        /// <summary>
        /// DispId 4. The new state and the reason use separate participant enums.
        /// DVParticipantReasonCode is shared with most participant events below, while the lock,
        /// mute-all and layout events use DVConferenceControlReasonCode instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void OnParticipantStateChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantState newState, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 5. Carries the conference and the participant with no reason code, unlike
        /// OnParticipantStateChanged, which sends a reason along with the state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void OnParticipantLeaveConference([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant);
        
        /// <summary>
        /// DispId 6. The new lock value arrives as a COM boolean converted to bool, together with a
        /// DVConferenceControlReasonCode. Only the new value is passed, so a handler that needs the
        /// old one has to keep it itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void OnConferenceLockChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] bool newLockValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 7. Passes both the new and the previous speaker, so a handler can update both
        /// without tracking who spoke before. OnPresenterChanged uses the same new-then-previous
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void OnActiveSpeakerChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant ActiveSpeaker, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant prevActiveSpeaker);
        
        /// <summary>
        /// DispId 8. Same shape as OnConferenceLockChanged (conference, a bool, then a
        /// DVConferenceControlReasonCode), so one handler pattern covers both. Only the DispId
        /// keeps the two apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void OnMuteAllChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] bool newMuteValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 9. Reports one participant's video broadcast state as a
        /// DVParticipantVideoBroadcastState value plus a participant reason code; no other method
        /// here uses that state enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void OnParticipantVideoBroadcastStateChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantVideoBroadcastState VideoBroadcastState, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 10. Laid out like DispId 9, except the state enum is
        /// DVParticipantSelfVideoVisibility. The two enums are distinct types, so a value cannot
        /// move from one to the other without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void OnParticipantSelfVideoVisibilityChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantSelfVideoVisibility SelfVideoVisibility, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 11. The layout arrives as a string marshaled from a BSTR rather than as an enum,
        /// so the type does not limit its content and it may be null or empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void OnParticipantVideoLayoutChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string VideoLayout, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 12. Passes a CustomVideoLayout, wrapped as a separate COM interface reference,
        /// ahead of the new DVConferenceVideoLayoutMode value and the control reason code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void OnVideoLayoutModeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.CustomVideoLayout CustomVideoLayout, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceVideoLayoutMode newModeValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 13. Carries only a control reason code and not the layout itself, so the call
        /// gives a handler no layout data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void OnCustomVideoLayoutChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 14. A per-participant bool setting with a participant reason code. Its signature
        /// matches DispId 15 exactly, so only the DispId tells the two events apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void OnParticipantTaggingSettingChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool newValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 15. Same argument list as DispId 14, so a mixed-up DispId would deliver one
        /// setting's change to the other's handler without any marshaling error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void OnActiveSpeakerHighlightingSettingChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool newValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 16. Conference only, with no reason code, so unlike OnCustomVideoLayoutChanged it
        /// does not say why the layouts changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void OnVideoLayoutsUpdated([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
        
        /// <summary>
        /// DispId 17. A conference-only notification. It shares its signature with OnBackInService
        /// at DispId 18, so their numbers alone keep them apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void OnPartiallyInService([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
        
        /// <summary>
        /// DispId 18. Paired with DispId 17. Since neither carries a state value, a handler that
        /// tracks service status has to record which of the two arrived last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void OnBackInService([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
        
        /// <summary>
        /// DispId 19. Reports three independent flags (muted_via_focus, is_self_mute and
        /// is_remote_mute), each converted from a COM boolean, followed by the reason. Any
        /// combination, including all false, can arrive in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void OnMuteParticipant([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool muted_via_focus, [System.Runtime.InteropServices.InAttribute()] bool is_self_mute, [System.Runtime.InteropServices.InAttribute()] bool is_remote_mute, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 20. Unlike OnMuteParticipant it carries no flags, only the participant and a
        /// reason, so the arguments do not show which of the three mute flags applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void OnUnmuteParticipant([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 21. Carries neither a reason code nor flags. It is a separate event from
        /// OnUnmuteParticipant at DispId 20, so a handler tied to one does not receive the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void OnUnmuteParticipantMicrophone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant);
        
        /// <summary>
        /// DispId 22. Participant plus reason, the same signature as OnResumeParticipant at DispId
        /// 23, so the DispId is the only thing that separates hold from resume.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void OnHoldParticipant([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 23. Mirrors DispId 22 and, like it, passes no state value, so the arrival of the
        /// event is the whole message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void OnResumeParticipant([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 24. Audio mode changes come as a DVMediaMode value. The same enum type serves
        /// video, presentation and text at DispIds 25 to 27, so one conversion routine can handle
        /// all four events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void OnParticipantAudioModeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVMediaMode new_mode, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 25. Same signature as DispId 24; only the DispId says that new_mode applies to
        /// video rather than audio.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void OnParticipantVideoModeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVMediaMode new_mode, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 26. Same argument list as DispIds 24, 25 and 27, here for presentation mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void OnParticipantPresentationModeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVMediaMode new_mode, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 27. The last of the four DVMediaMode events, for text mode. Swapping any two of
        /// these DispIds would send modes to the wrong handler with no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void OnParticipantTextModeChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVMediaMode new_mode, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 28. One bool covers both muted and unmuted, so a single event handles both
        /// directions, unlike the separate mute and unmute events at DispIds 19 and 20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void OnParticipantAudioMuteNotificationComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool audio_mute, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 29. The video counterpart of DispId 28, with the same shape: conference,
        /// participant, one bool and a participant reason code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void OnParticipantVideoMuteNotificationComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool video_mute, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 30. Same shape again, with is_active as the bool. DispIds 28, 29 and 30 differ
        /// only in number and parameter name, and names play no part in dispatch by DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void OnParticipantLocalRecordingNotificationComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool is_active, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 31. Passes a point and the window size as four separate integers, so a handler
        /// can turn the point into a fraction: an xPosition of 320 in a windowWidth of 640 is 0.5
        /// of the way across. A zero width or height leaves such a ratio undefined.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void OnParticipantClickComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] int xPosition, [System.Runtime.InteropServices.InAttribute()] int yPosition, [System.Runtime.InteropServices.InAttribute()] int windowWidth, [System.Runtime.InteropServices.InAttribute()] int windowHeight, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 32. Reports completion with only a participant reason code. Unlike the three
        /// language-changed events that follow, it does not pass the language that was set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void OnSetParticipantLanguageComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
        
        /// <summary>
        /// DispId 33. Both old and new values are strings marshaled from BSTRs, so either can be
        /// null, and a comparison between them has to allow for null on either side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void OnParticipantSpeakingLanguageChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string old_value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string new_value);
        
        /// <summary>
        /// DispId 34. Same argument list as DispId 33, for the translation language; neither of
        /// these two events carries a reason code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void OnParticipantTranslationLanguageChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string old_value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string new_value);
        
        /// <summary>
        /// DispId 35. The third language event, shaped like DispIds 33 and 34; all three are told
        /// apart only by their DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void OnParticipantTranscriptionLanguageChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string old_value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string new_value);
        
        /// <summary>
        /// DispId 36. The only method here that uses DVRecordingSessionState and DVRSSReasonCode.
        /// Its reason type is not DVParticipantReasonCode even though a participant is passed, so
        /// values from the two reason enums do not mix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void OnRecordingStateChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVRecordingSessionState State, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVRSSReasonCode reason_code);
        
        /// <summary>
        /// DispId 37. Conference only, like DispIds 2, 16, 17 and 18, with no reason code or state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void OnConferenceEnded([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
        
        /// <summary>
        /// DispId 38. New presenter first and previous second, the same order as
        /// OnActiveSpeakerChanged. Dispatch passes arguments by position, so reversing these
        /// parameters would hand each value to the wrong argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void OnPresenterChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant Presenter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant prev_presenter);
    }
}

/*
 * Declares managed mirrors of MediaEngineLib COM types: two enums and a set of event-handler
 * delegates, each tagged with TypeIdentifier so the runtime treats it as the same type as the
 * declaration with that GUID and name. The enums carry positional integer values that pass to and
 * from native code. The delegates fix the argument list, direction and marshaling of each native
 * event callback. Handlers receive COM interface pointers for calls, conferences, participants and
 * recording sessions, along with state and reason-code enums.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib {

  /// <summary>
  /// Members have no explicit values, so each one equals its position: Bgr101010 is 0, Gray2 is 9,
  /// Indexed8 is 16 and Undefined is 25. Reordering or inserting a member shifts every later
  /// integer and breaks agreement with the native side. A zero-initialized field or
  /// default(SampleFormats) reads as Bgr101010, not Undefined, so code that checks for an unset
  /// format must not rely on Undefined being the default.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.SampleFormats")]
  public enum SampleFormats {
    //
    // Summary:
    //     10:10:10 RGB.
    Bgr101010,
    //
    // Summary:
    //     24bpp BGR.
    Bgr24,
    //
    // Summary:
    //     32bpp RGB (XRGB).
    Bgr32,
    //
    // Summary:
    //     16bpp RGB (X:5:5:5).
    Bgr555,
    //
    // Summary:
    //     16bpp RGB (5:6:5).
    Bgr565,
    //
    // Summary:
    //     32bpp RGBA.
    Bgra32,
    //
    // Summary:
    //     1bpp blackwhite.
    BlackWhite,
    //
    // Summary:
    //     32bpp CMYK.
    Cmyk32,
    //
    // Summary:
    //     16bpp grayscale.
    Gray16,
    //
    // Summary:
    //     2bpp grayscale.
    Gray2,
    //
    // Summary:
    //     32bpp grayscale.
    Gray32Float,
    //
    // Summary:
    //     4bpp grayscale.
    Gray4,
    //
    // Summary:
    //     8bpp grayscale.
    Gray8,
    //
    // Summary:
    //     1bpp indexed.
    Indexed1,
    //
    // Summary:
    //     2bpp indexed.
    Indexed2,
    //
    // Summary:
    //     4bpp indexed.
    Indexed4,
    //
    // Summary:
    //     8bpp indexed.
    Indexed8,
    //
    // Summary:
    //     32bpp premultiplied BGRA.
    Pbgra32,
    //
    // Summary:
    //     128bpp prgba float.
    Prgba128Float,
    //
    // Summary:
    //     64bpp premultiplied ARGB.
    Prgba64,
    //
    // Summary:
    //     128bpp rgb float.
    Rgb128Float,
    //
    // Summary:
    //     24bpp RGB.
    Rgb24,
    //
    // Summary:
    //     48bpp RGB.
    Rgb48,
    //
    // Summary:
    //     128bpp rgba float.
    Rgba128Float,
    //
    // Summary:
    //     64bpp RGBA (unpremultiplied).
    Rgba64,
    //
    // Summary:
    //     Undefined.
    Undefined,
  }

  /// <summary>
  /// Values are positional, running from DVVDS_Unavailable as 0 to DVVDS_Excluded as 5. The same
  /// ordering rule applies here: inserting or reordering members changes the integers the native
  /// side sends.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.VideoDeviceStatus")]
  public enum VideoDeviceStatus {
    /// <summary>
    /// As the zero member, this is what default(VideoDeviceStatus) and any zero-initialized status
    /// field report.
    /// </summary>
    DVVDS_Unavailable,
    //
    // Summary:
    //     device is in an inoperable state
    DVVDS_Inoperable,
    //
    // Summary:
    //     device is ready to use
    DVVDS_ReadyToUse,
    //
    // Summary:
    //     device is currently used by the media-engine
    DVVDS_InUseByMediaEngine,
    //
    // Summary:
    //     device is currently used by another process.
    DVVDS_InUseByAnotherProcess,
    //
    // Summary:
    //     device is excluded from media-engine use.
    DVVDS_Excluded
  }

  /// <summary>
  /// The call's mode is reported twice with the same DVCallMode type, as nMode and nNextMode, so a
  /// handler can compare the current mode with the upcoming one. SIPResultCode arrives as a plain
  /// int, so no enum or range check applies to it here. Every parameter is [In], so changes the
  /// handler makes to them are not passed back to the caller.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._ICallEvents_OnCallStateEventHandler")]
  public delegate void _ICallEvents_OnCallStateEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall,
      [In] DVCallState nState,
      [In] DVCallMode nMode,
      [In] DVCallMode nNextMode,
      [In] DVCallReasonCode ReasonCode,
      [In] int SIPResultCode);
  /// <summary>
  /// The incoming and outgoing presentation delegates have identical signatures but are distinct
  /// types. One method can back both, but an instance of one cannot be assigned to a variable of
  /// the other.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._ICallEvents_OnIncomingPresentationStateEventHandler")]
  public delegate void _ICallEvents_OnIncomingPresentationStateEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall,
      [In] DVPresentationState PresentationState,
      [In] DVPresentationReasonCode ReasonCode);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._ICallEvents_OnOutgoingPresentationStateEventHandler")]
  public delegate void _ICallEvents_OnOutgoingPresentationStateEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall,
      [In] DVPresentationState PresentationState,
      [In] DVPresentationReasonCode ReasonCode);
  /// <summary>
  /// Both arguments are marshaled as COM interface pointers, so the handler receives
  /// runtime-callable wrappers rather than copied data.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._ICallEvents_OnUpdatedInfoEventHandler")]
  public delegate void _ICallEvents_OnUpdatedInfoEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall,
      [In][MarshalAs(UnmanagedType.Interface)] CallInfo CallInfo);

  /// <summary>
  /// The lock and mute-all handlers report the new value as a bool together with
  /// DVConferenceControlReasonCode. OnUserActionComplete uses the same reason type.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnConferenceLockChangedEventHandler")]
  public delegate void _IConferenceEvents_OnConferenceLockChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In] bool newLockValue,
      [In] DVConferenceControlReasonCode ReasonCode);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnMuteAllChangedEventHandler")]
  public delegate void _IConferenceEvents_OnMuteAllChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In] bool newMuteValue,
      [In] DVConferenceControlReasonCode ReasonCode);
  /// <summary>
  /// Muting is reported as three independent flags. Nothing in this signature restricts which
  /// combinations can occur, so a handler should test each flag separately rather than infer one
  /// from another.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnMuteParticipantEventHandler")]
  public delegate void _IConferenceEvents_OnMuteParticipantEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant,
      [In] bool muted_via_focus,
      [In] bool is_self_mute,
      [In] bool is_remote_mute,
      [In] DVParticipantReasonCode ReasonCode);
  /// <summary>
  /// Gives the conference's new connection state together with the reason for the change, both as
  /// enum values.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnNewConferenceConnectionStateEventHandler")]
  public delegate void _IConferenceEvents_OnNewConferenceConnectionStateEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In] DVConferenceConnectionState newState,
      [In] DVConferenceConnectionReasonCode ReasonCode);
  /// <summary>
  /// The leave notification carries only the conference and the participant, with no state or
  /// reason. A handler that needs more detail must read it from the participant object.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnParticipantLeaveConferenceEventHandler")]
  public delegate void _IConferenceEvents_OnParticipantLeaveConferenceEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
  /// <summary>
  /// The state-change handler receives the participant's new state and its reason code, both as
  /// enum values passed alongside the two interface pointers.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnParticipantStateChangedEventHandler")]
  public delegate void _IConferenceEvents_OnParticipantStateChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant,
      [In] DVParticipantState newState,
      [In] DVParticipantReasonCode ReasonCode);
  /// <summary>
  /// The pending-action notification carries only the conference. The matching completion handler
  /// below supplies the result code and its data string.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnPendingUserActionEventHandler")]
  public delegate void _IConferenceEvents_OnPendingUserActionEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference);
  /// <summary>
  /// This unmute handler takes a reason code, but the microphone variant below does not.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnUnmuteParticipantEventHandler")]
  public delegate void _IConferenceEvents_OnUnmuteParticipantEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant,
      [In] DVParticipantReasonCode ReasonCode);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler")]
  public delegate void _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
  /// <summary>
  /// The data argument is marshaled as a BSTR and arrives in the handler as a managed string. The
  /// reason code uses the same type as the lock and mute-all handlers.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnUserActionCompleteEventHandler")]
  public delegate void _IConferenceEvents_OnUserActionCompleteEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In] DVConferenceControlReasonCode code,
      [In][MarshalAs(UnmanagedType.BStr)] string data);

  /// <summary>
  /// Mute state arrives as a single bool with no reason code.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnAudioInputMuteEventHandler")]
  public delegate void _IEndpointEvents_OnAudioInputMuteEventHandler([In] bool bMuted);
  /// <summary>
  /// Volume values arrive as raw ints, and this signature defines no range for them.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnAudioInputVolumeChangedEventHandler")]
  public delegate void _IEndpointEvents_OnAudioInputVolumeChangedEventHandler([In] int newVal);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnAudioOutputVolumeChangedEventHandler")]
  public delegate void _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler([In] int newVal);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnCalledIntoConferenceEventHandler")]
  public delegate void _IEndpointEvents_OnCalledIntoConferenceEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall);
  /// <summary>
  /// The availability, enumeration-finished and selection-changed events take no arguments. A
  /// handler has to query the current devices or selection itself.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnDeviceAvailabilityChangedEventHandler")]
  public delegate void _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler();
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnDeviceEnumerationFinishedEventHandler")]
  public delegate void _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler();
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnDeviceSelectionChangedEventHandler")]
  public delegate void _IEndpointEvents_OnDeviceSelectionChangedEventHandler();
  /// <summary>
  /// Only the new ICE state is delivered, with no reason code.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnIceStateChangedEventHandler")]
  public delegate void _IEndpointEvents_OnIceStateChangedEventHandler([In] DVIceState nState);
  /// <summary>
  /// pConference is typed object, marshaled as a VARIANT and marked Optional. A handler must check
  /// its runtime type before treating it as a Conference.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnIncomingCallEventHandler")]
  public delegate void _IEndpointEvents_OnIncomingCallEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call pCall,
      [In][MarshalAs(UnmanagedType.Struct), Optional] object pConference);
  /// <summary>
  /// Whether new calls are allowed arrives as a bool, paired with its reason code.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IEndpointEvents_OnNewCallAllowedStateEventHandler")]
  public delegate void _IEndpointEvents_OnNewCallAllowedStateEventHandler(
      [In] bool newState,
      [In] DVNewCallAllowedReasonCode ReasonCode);

  /// <summary>
  /// A creation event supplies the participant's initial state and reason. A removal event supplies
  /// only the conference and the participant.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IParticipantsEvents_OnParticipantCreatedEventHandler")]
  public delegate void _IParticipantsEvents_OnParticipantCreatedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant,
      [In] DVParticipantState State,
      [In] DVParticipantReasonCode ReasonCode);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IParticipantsEvents_OnParticipantRemovedEventHandler")]
  public delegate void _IParticipantsEvents_OnParticipantRemovedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference pConference,
      [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);

  /// <summary>
  /// The four recording handlers share the same state and DVRSSReasonCode arguments but differ in
  /// their first argument: a conference, a local RecordingSession, a participant or a remote call.
  /// That argument is what tells a handler which recording changed.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler")]
  public delegate void _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Conference conf,
      [In] DVRecordingSessionState State,
      [In] DVRSSReasonCode ReasonCode);
  /// <summary>
  /// A local recording is identified by its session object rather than by a call or conference.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler")]
  public delegate void _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] RecordingSession session,
      [In] DVRecordingSessionState State,
      [In] DVRSSReasonCode ReasonCode);
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler")]
  public delegate void _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Participant part,
      [In] DVRecordingSessionState State,
      [In] DVRSSReasonCode ReasonCode);
  /// <summary>
  /// A remote endpoint's recording is identified by the Call it belongs to.
  /// </summary>
  [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler")]
  public delegate void _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler(
      [In][MarshalAs(UnmanagedType.Interface)] Call Call,
      [In] DVRecordingSessionState State,
      [In] DVRSSReasonCode ReasonCode);
}

/*
 * Declares the managed events that the engine's COM objects raise and the delegate types those
 * events use. Each event interface is tagged with ComEventInterface, which names the COM source
 * interface and a provider class. When code adds a handler to an event on a coclass interface such
 * as Call or Conference, the runtime creates that provider for the COM object and passes the add
 * or remove to it. The provider advises a sink on the object's connection point. The engine's
 * calls on that sink then reach the handler, with arguments shaped by the marshaling attributes on
 * the delegate.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    // The event interfaces through which the coclass interfaces raise the engine's events: one
    // event per method of the source interface, connected by its event provider.

    [ComEventInterface(typeof(_ICSTASessionEvents), typeof(_ICSTASessionEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICSTASessionEvents_Event
    {
        event _ICSTASessionEvents_OnCSTASessionStateEventHandler OnCSTASessionState;
        event _ICSTASessionEvents_OnIncomingRequestEventHandler OnIncomingRequest;
        event _ICSTASessionEvents_OnIncomingRequestTimeoutEventHandler OnIncomingRequestTimeout;
        /// <summary>
        /// OnIncomingResponse gives the handler the session, an int responseID, and the request and
        /// response as managed strings; its delegate is declared below.
        /// </summary>
        event _ICSTASessionEvents_OnIncomingResponseEventHandler OnIncomingResponse;
        event _ICSTASessionEvents_OnIncomingResponseFailureEventHandler OnIncomingResponseFailure;
    }

    /// <summary>
    /// Implemented by _ICSTASessionsEvents_EventProvider in EventProviders.cs. Because that class
    /// implements this interface, an event added here does not compile until the provider gains a
    /// matching add and remove.
    /// </summary>
    [ComEventInterface(typeof(_ICSTASessionsEvents), typeof(_ICSTASessionsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICSTASessionsEvents_Event
    {
        event _ICSTASessionsEvents_OnCSTASessionCreatedEventHandler OnCSTASessionCreated;
        event _ICSTASessionsEvents_OnCSTASessionRemovedEventHandler OnCSTASessionRemoved;
    }

    /// <summary>
    /// The Call coclass interface inherits this interface, so a handler is added directly on a Call
    /// value, as in call.OnCallState += handler, and the runtime routes it to
    /// _ICallEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_ICallEvents), typeof(_ICallEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICallEvents_Event
    {
        event _ICallEvents_OnCallStateEventHandler OnCallState;
        /// <summary>
        /// Its delegate below receives the Call first and then a CallInfo wrapper.
        /// </summary>
        event _ICallEvents_OnUpdatedInfoEventHandler OnUpdatedInfo;
        /// <summary>
        /// Delivers the transfer target as two strings, the URL first and then the display name.
        /// </summary>
        event _ICallEvents_OnTransferOfferedEventHandler OnTransferOffered;
        event _ICallEvents_OnIncomingPresentationStateEventHandler OnIncomingPresentationState;
        event _ICallEvents_OnOutgoingPresentationStateEventHandler OnOutgoingPresentationState;
        event _ICallEvents_OnUpdatedFECCStateEventHandler OnUpdatedFECCState;
    }

    /// <summary>
    /// Only creation and removal are raised here; state changes of one call are raised on the Call
    /// itself through _ICallEvents_Event above.
    /// </summary>
    [ComEventInterface(typeof(_ICallsEvents), typeof(_ICallsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICallsEvents_Event
    {
        event _ICallsEvents_OnCallCreatedEventHandler OnCallCreated;
        event _ICallsEvents_OnCallRemovedEventHandler OnCallRemoved;
    }

    /// <summary>
    /// Thirty-eight events, the largest set in this file. The provider named in the attribute
    /// implements this interface, so it must carry an add and a remove for every one of them.
    /// </summary>
    [ComEventInterface(typeof(_IConferenceEvents), typeof(_IConferenceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IConferenceEvents_Event
    {
        event _IConferenceEvents_OnNewConferenceConnectionStateEventHandler OnNewConferenceConnectionState;
        event _IConferenceEvents_OnPendingUserActionEventHandler OnPendingUserAction;
        event _IConferenceEvents_OnUserActionCompleteEventHandler OnUserActionComplete;
        event _IConferenceEvents_OnParticipantStateChangedEventHandler OnParticipantStateChanged;
        /// <summary>
        /// Its delegate below passes the Conference and then the Participant.
        /// </summary>
        event _IConferenceEvents_OnParticipantLeaveConferenceEventHandler OnParticipantLeaveConference;
        event _IConferenceEvents_OnConferenceLockChangedEventHandler OnConferenceLockChanged;
        event _IConferenceEvents_OnActiveSpeakerChangedEventHandler OnActiveSpeakerChanged;
        event _IConferenceEvents_OnMuteAllChangedEventHandler OnMuteAllChanged;
        event _IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler OnParticipantVideoBroadcastStateChanged;
        event _IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler OnParticipantSelfVideoVisibilityChanged;
        /// <summary>
        /// Besides the Conference and the Participant, the handler gets VideoLayout as a string and
        /// a DVParticipantReasonCode.
        /// </summary>
        event _IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler OnParticipantVideoLayoutChanged;
        event _IConferenceEvents_OnVideoLayoutModeChangedEventHandler OnVideoLayoutModeChanged;
        event _IConferenceEvents_OnCustomVideoLayoutChangedEventHandler OnCustomVideoLayoutChanged;
        event _IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler OnParticipantTaggingSettingChanged;
        event _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler OnActiveSpeakerHighlightingSettingChanged;
        event _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler OnVideoLayoutsUpdated;
        event _IConferenceEvents_OnPartiallyInServiceEventHandler OnPartiallyInService;
        event _IConferenceEvents_OnBackInServiceEventHandler OnBackInService;
        event _IConferenceEvents_OnMuteParticipantEventHandler OnMuteParticipant;
        event _IConferenceEvents_OnUnmuteParticipantEventHandler OnUnmuteParticipant;
        event _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler OnUnmuteParticipantMicrophone;
        event _IConferenceEvents_OnHoldParticipantEventHandler OnHoldParticipant;
        event _IConferenceEvents_OnResumeParticipantEventHandler OnResumeParticipant;
        event _IConferenceEvents_OnParticipantAudioModeChangedEventHandler OnParticipantAudioModeChanged;
        event _IConferenceEvents_OnParticipantVideoModeChangedEventHandler OnParticipantVideoModeChanged;
        event _IConferenceEvents_OnParticipantPresentationModeChangedEventHandler OnParticipantPresentationModeChanged;
        event _IConferenceEvents_OnParticipantTextModeChangedEventHandler OnParticipantTextModeChanged;
        event _IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler OnParticipantAudioMuteNotificationComplete;
        event _IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler OnParticipantVideoMuteNotificationComplete;
        event _IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler OnParticipantLocalRecordingNotificationComplete;
        event _IConferenceEvents_OnParticipantClickCompleteEventHandler OnParticipantClickComplete;
        event _IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler OnSetParticipantLanguageComplete;
        /// <summary>
        /// These three have the same delegate shape, declared below, with old_value before
        /// new_value.
        /// </summary>
        event _IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler OnParticipantSpeakingLanguageChanged;
        event _IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler OnParticipantTranslationLanguageChanged;
        event _IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler OnParticipantTranscriptionLanguageChanged;
        event _IConferenceEvents_OnRecordingStateChangedEventHandler OnRecordingStateChanged;
        event _IConferenceEvents_OnConferenceEndedEventHandler OnConferenceEnded;
        /// <summary>
        /// Passes Presenter before prev_presenter, both as Participant.
        /// </summary>
        event _IConferenceEvents_OnPresenterChangedEventHandler OnPresenterChanged;
    }

    /// <summary>
    /// Raised on the ConferenceServices coclass interface; it has only a created and a removed
    /// event, like the other collection-style interfaces here.
    /// </summary>
    [ComEventInterface(typeof(_IConferenceServicesEvents), typeof(_IConferenceServicesEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IConferenceServicesEvents_Event
    {
        event _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler OnConferenceServiceCreated;
        event _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler OnConferenceServiceRemoved;
    }

    /// <summary>
    /// Conferences reports each Conference when it is created and when it is removed; the events of
    /// a single conference go through _IConferenceEvents_Event above.
    /// </summary>
    [ComEventInterface(typeof(_IConferencesEvents), typeof(_IConferencesEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IConferencesEvents_Event
    {
        event _IConferencesEvents_OnConferenceCreatedEventHandler OnConferenceCreated;
        event _IConferencesEvents_OnConferenceRemovedEventHandler OnConferenceRemoved;
    }

    /// <summary>
    /// The Endpoint coclass interface inherits these twenty-seven events. All of them are raised on
    /// the one Endpoint object and routed through _IEndpointEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_IEndpointEvents), typeof(_IEndpointEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IEndpointEvents_Event
    {
        /// <summary>
        /// Its delegate below carries seven values: the state, the reason code, four strings and
        /// the int h323RASPort.
        /// </summary>
        event _IEndpointEvents_OnNetworkingStateEventHandler OnNetworkingState;
        /// <summary>
        /// OnSIPRegistrationState and OnCertificateRetrievalState both have their delegates
        /// declared below.
        /// </summary>
        event _IEndpointEvents_OnSIPRegistrationStateEventHandler OnSIPRegistrationState;
        event _IEndpointEvents_OnH323RegistrationStateEventHandler OnH323RegistrationState;
        event _IEndpointEvents_OnCertificateRetrievalStateEventHandler OnCertificateRetrievalState;
        event _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler OnDeviceAvailabilityChanged;
        event _IEndpointEvents_OnDeviceSelectionChangedEventHandler OnDeviceSelectionChanged;
        event _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler OnDeviceEnumerationFinished;
        event _IEndpointEvents_OnDevicePnpEventEventHandler OnDevicePnpEvent;
        event _IEndpointEvents_OnAudioInputVolumeChangedEventHandler OnAudioInputVolumeChanged;
        event _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler OnAudioOutputVolumeChanged;
        event _IEndpointEvents_OnRingingVolumeChangedEventHandler OnRingingVolumeChanged;
        event _IEndpointEvents_OnOffHookEventHandler OnOffHook;
        event _IEndpointEvents_OnRedialEventHandler OnRedial;
        event _IEndpointEvents_OnAudioInputMuteEventHandler OnAudioInputMute;
        event _IEndpointEvents_OnAudioOutputMuteEventHandler OnAudioOutputMute;
        event _IEndpointEvents_OnMailboxStateChangedEventHandler OnMailboxStateChanged;
        event _IEndpointEvents_OnMailboxUpdateEventHandler OnMailboxUpdate;
        event _IEndpointEvents_OnMailboxServerChangedEventHandler OnMailboxServerChanged;
        event _IEndpointEvents_OnIceStateChangedEventHandler OnIceStateChanged;
        event _IEndpointEvents_OnIncomingCallEventHandler OnIncomingCall;
        event _IEndpointEvents_OnOutgoingCallEventHandler OnOutgoingCall;
        event _IEndpointEvents_OnNewCallAllowedStateEventHandler OnNewCallAllowedState;
        event _IEndpointEvents_OnIncomingCSTASessionEventHandler OnIncomingCSTASession;
        event _IEndpointEvents_OnNewConferenceAllowedStateEventHandler OnNewConferenceAllowedState;
        /// <summary>
        /// The delegate for this event has an optional fourth argument, pCorrelatedCall, typed
        /// object.
        /// </summary>
        event _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler OnIncomingInvitationToConference;
        /// <summary>
        /// Unlike OnIncomingInvitationToConference, this event hands over a Call together with the
        /// Conference.
        /// </summary>
        event _IEndpointEvents_OnCalledIntoConferenceEventHandler OnCalledIntoConference;
        event _IEndpointEvents_OnConferenceServiceProvisionedEventHandler OnConferenceServiceProvisioned;
    }

    /// <summary>
    /// Implemented by _IParticipantsEvents_EventProvider in EventProviders.cs, which advises one
    /// sink for each added handler.
    /// </summary>
    [ComEventInterface(typeof(_IParticipantsEvents), typeof(_IParticipantsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IParticipantsEvents_Event
    {
        event _IParticipantsEvents_OnParticipantCreatedEventHandler OnParticipantCreated;
        /// <summary>
        /// Its delegate below takes the Conference, not the Participants object, together with the
        /// Participant.
        /// </summary>
        event _IParticipantsEvents_OnParticipantRemovedEventHandler OnParticipantRemoved;
    }

    /// <summary>
    /// Four recording-state events; the RecordingNotificationService coclass interface inherits
    /// them.
    /// </summary>
    [ComEventInterface(typeof(_IRecordingNotificationServiceEvents), typeof(_IRecordingNotificationServiceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRecordingNotificationServiceEvents_Event
    {
        event _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler OnLocalRecordingStateChanged;
        event _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler OnRemoteEndpointRecordingStateChanged;
        event _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler OnConferenceRecordingStateChanged;
        event _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler OnParticipantRecordingStateChanged;
    }

    /// <summary>
    /// A single event, raised on each RecordingSession.
    /// </summary>
    [ComEventInterface(typeof(_IRecordingSessionEvents), typeof(_IRecordingSessionEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRecordingSessionEvents_Event
    {
        event _IRecordingSessionEvents_OnStateChangedEventHandler OnStateChanged;
    }

    /// <summary>
    /// Created and removed events for settings, on the same pattern as the collection interfaces
    /// above.
    /// </summary>
    [ComEventInterface(typeof(_ISettingsEvents), typeof(_ISettingsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ISettingsEvents_Event
    {
        event _ISettingsEvents_OnSettingCreatedEventHandler OnSettingCreated;
        event _ISettingsEvents_OnSettingRemovedEventHandler OnSettingRemoved;
    }

    /// <summary>
    /// Raised on the TextManager coclass interface; all three of its delegates are declared at the
    /// end of this file.
    /// </summary>
    [ComEventInterface(typeof(_ITextManagerEvents), typeof(_ITextManagerEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ITextManagerEvents_Event
    {
        event _ITextManagerEvents_OnIncomingMsgEventHandler OnIncomingMsg;
        event _ITextManagerEvents_OnIncomingMsgEditedEventHandler OnIncomingMsgEdited;
        event _ITextManagerEvents_OnHistorySaveEventHandler OnHistorySave;
    }

    /// <summary>
    /// WindowHandles reports handles as they are added and removed.
    /// </summary>
    [ComEventInterface(typeof(_IWindowHandlesEvents), typeof(_IWindowHandlesEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IWindowHandlesEvents_Event
    {
        event _IWindowHandlesEvents_OnWindowHandleAddedEventHandler OnWindowHandleAdded;
        event _IWindowHandlesEvents_OnWindowHandleRemovedEventHandler OnWindowHandleRemoved;
    }

    // The five below are those of 008 src/MediaEngineLib/APIEnums.cs that stood nowhere else.
    [ComVisible(false)]
    public delegate void _ICallEvents_OnUpdatedInfoEventHandler([In][MarshalAs(UnmanagedType.Interface)] Call pCall, [In][MarshalAs(UnmanagedType.Interface)] CallInfo CallInfo);
    /// <summary>
    /// Both arguments arrive as runtime callable wrappers typed as coclass interfaces. A handler
    /// can therefore read the Participant, or subscribe to the Conference's events, without a cast.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantLeaveConferenceEventHandler([In][MarshalAs(UnmanagedType.Interface)] Conference pConference, [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
    /// <summary>
    /// This signature matches OnParticipantLeaveConference and OnParticipantRemoved, but the
    /// delegate types are distinct. A method group fits any of them, while a delegate instance of
    /// one type cannot be added to another of these events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler([In][MarshalAs(UnmanagedType.Interface)] Conference pConference, [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
    /// <summary>
    /// Conference comes first and Call second, the reverse of OnUpdatedInfo. Marshaling maps
    /// arguments by position, so a handler must keep this order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnCalledIntoConferenceEventHandler([In][MarshalAs(UnmanagedType.Interface)] Conference pConference, [In][MarshalAs(UnmanagedType.Interface)] Call pCall);
    /// <summary>
    /// The first argument is the Conference, even though the event is raised on the Participants
    /// object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IParticipantsEvents_OnParticipantRemovedEventHandler([In][MarshalAs(UnmanagedType.Interface)] Conference pConference, [In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant);

    // Delegates of the remaining source methods, with the methods' signatures.
    [ComVisible(false)]
    public delegate void _ICSTASessionEvents_OnIncomingResponseEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int responseID, [In] [MarshalAs(UnmanagedType.BStr)] string request, [In] [MarshalAs(UnmanagedType.BStr)] string sResponse);
    /// <summary>
    /// BStr marshaling turns each BSTR into a managed string, and a null BSTR arrives as null, so
    /// handlers should test for it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallEvents_OnTransferOfferedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] [MarshalAs(UnmanagedType.BStr)] string targetURL, [In] [MarshalAs(UnmanagedType.BStr)] string targetDisplayName);
    /// <summary>
    /// ReasonCode is passed by value as its underlying integer. A value the enum does not name
    /// still arrives as a cast value, so a switch over it needs a default branch.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] [MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] [MarshalAs(UnmanagedType.BStr)] string VideoLayout, [In] DVParticipantReasonCode ReasonCode);
    /// <summary>
    /// old_value and new_value are both strings. Swapping them in a handler still compiles, so a
    /// mix-up shows only at run time.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] [MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] [MarshalAs(UnmanagedType.BStr)] string old_value, [In] [MarshalAs(UnmanagedType.BStr)] string new_value);
    /// <summary>
    /// Same shape and same ordering rule as OnParticipantSpeakingLanguageChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] [MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] [MarshalAs(UnmanagedType.BStr)] string old_value, [In] [MarshalAs(UnmanagedType.BStr)] string new_value);
    /// <summary>
    /// Same shape again, with old_value before new_value.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] [MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] [MarshalAs(UnmanagedType.BStr)] string old_value, [In] [MarshalAs(UnmanagedType.BStr)] string new_value);
    /// <summary>
    /// Presenter and prev_presenter share the Participant type, so the compiler cannot catch them
    /// reversed. Presenter is the second argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnPresenterChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] [MarshalAs(UnmanagedType.Interface)] Participant Presenter, [In] [MarshalAs(UnmanagedType.Interface)] Participant prev_presenter);
    /// <summary>
    /// The last parameter, h323RASPort, is a plain int, not a string like the four before it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnNetworkingStateEventHandler([In] DVNetworkingState newState, [In] DVNetworkingReasonCode newReasonCode, [In, MarshalAs(UnmanagedType.BStr)] string contactURL, [In, MarshalAs(UnmanagedType.BStr)] string secureContactURL, [In, MarshalAs(UnmanagedType.BStr)] string currentSIPProxy, [In, MarshalAs(UnmanagedType.BStr)] string h323ContactURL, [In] int h323RASPort);
    /// <summary>
    /// SIPResponseCode is an int separate from ReasonCode. pCertificate is typed certificate and
    /// marshaled as an interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnSIPRegistrationStateEventHandler([In] DVSIPRegistrationState newState, [In] DVSIPRegistrationReasonCode ReasonCode, [In] int SIPResponseCode, [In, MarshalAs(UnmanagedType.Interface)] certificate pCertificate, [In, MarshalAs(UnmanagedType.BStr)] string stsURI);
    /// <summary>
    /// Here the parameter named certificate is a string, unlike the certificate interface type used
    /// in OnSIPRegistrationState. privateKey is also a string.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnCertificateRetrievalStateEventHandler([In] DVCertificateRetrievalState State, [In] DVCertificateRetrievalReasonCode ReasonCode, [In, MarshalAs(UnmanagedType.BStr)] string privateKey, [In, MarshalAs(UnmanagedType.BStr)] string certificate);
    /// <summary>
    /// One event carries both the flag and the Device, so a handler branches on added instead of
    /// subscribing to separate events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnDevicePnpEventEventHandler([In] bool added, [In, MarshalAs(UnmanagedType.Interface)] Device dev);
    /// <summary>
    /// A single string argument, sDialString.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnOffHookEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sDialString);
    /// <summary>
    /// The handler gets a DVMessageType, a bool, and a MessagesSummary wrapper.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnMailboxUpdateEventHandler([In] DVMessageType tp, [In] bool bMessageWaiting, [In, MarshalAs(UnmanagedType.Interface)] MessagesSummary pSummary);
    /// <summary>
    /// A single string argument, mailboxURI.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnMailboxServerChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string mailboxURI);
    /// <summary>
    /// UnmanagedType.Struct marshals pCorrelatedCall as a VARIANT, and Optional marks it as
    /// optional. It reaches the handler as object, so the handler must test its type before
    /// treating it as a Call.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.BStr)] string inviteFromURI, [In, MarshalAs(UnmanagedType.BStr)] string inviteFromDisplayName, [In, MarshalAs(UnmanagedType.Struct), Optional] object pCorrelatedCall);
    /// <summary>
    /// sender and message are strings, and messageID is an int; OnIncomingMsgEdited below uses the
    /// same int messageID type.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITextManagerEvents_OnIncomingMsgEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sender, [In] int messageID, [In, MarshalAs(UnmanagedType.BStr)] string message);
    /// <summary>
    /// Only the id and the new text arrive; the sender is not repeated.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITextManagerEvents_OnIncomingMsgEditedEventHandler([In] int messageID, [In, MarshalAs(UnmanagedType.BStr)] string message);
    /// <summary>
    /// The parameter named textManager has the type TextHistory, not TextManager.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITextManagerEvents_OnHistorySaveEventHandler([In] DVTextHistoryError historyError, [In, MarshalAs(UnmanagedType.Interface)] TextHistory textManager);
}

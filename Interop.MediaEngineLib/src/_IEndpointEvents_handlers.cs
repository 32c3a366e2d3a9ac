/*
 * Declares delegates whose parameter lists copy the matching _IEndpointEvents methods, including
 * their In and MarshalAs attributes, so a handler of one of these types takes that event's
 * arguments unchanged. ComVisible(false) keeps each delegate out of what COM sees, so they serve
 * managed code only.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A delegate and the interface method of the same event must be edited together. Changing one
    /// without the other stops the handler's parameters from lining up with the call's arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnAudioInputMuteEventHandler([In] bool bMuted);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnAudioInputVolumeChangedEventHandler([In] int newVal);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnAudioOutputMuteEventHandler([In] bool bMuted);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler([In] int newVal);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnConferenceServiceProvisionedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler();

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnDeviceSelectionChangedEventHandler();

    /// <summary>
    /// The enum parameters keep their DV types. newState and ReasonCode come in the same order as
    /// in the COM call.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnH323RegistrationStateEventHandler([In] DVH323RegistrationState newState, [In] DVH323RegistrationReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnIceStateChangedEventHandler([In] DVIceState nState);

    /// <summary>
    /// pConference keeps its Optional VARIANT marshaling here as well, so a handler receives an
    /// object that may be absent rather than a Conference.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnIncomingCallEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In, Optional, MarshalAs(UnmanagedType.Struct)] object pConference);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnIncomingCSTASessionEventHandler([In, MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnMailboxStateChangedEventHandler([In] DVMailboxState State, [In] DVMailboxStateReason reason);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnNewCallAllowedStateEventHandler([In] bool newState, [In] DVNewCallAllowedReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnNewConferenceAllowedStateEventHandler([In] bool newState, [In] DVNewConferenceAllowedReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnOutgoingCallEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call pCall);

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnRedialEventHandler();

    [ComVisible(false)]
    public delegate void _IEndpointEvents_OnRingingVolumeChangedEventHandler([In] int newVal);
}

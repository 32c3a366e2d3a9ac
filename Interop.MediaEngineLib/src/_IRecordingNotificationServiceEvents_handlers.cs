/*
 * Declares managed-only delegates, one for each call of _IRecordingNotificationServiceEvents. Each
 * has the same three parameters and marshaling as its interface method.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The delegates appear here in an order different from their DispIds. That order has no effect
    /// on which event each one matches.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference conf, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] RecordingSession session, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Participant part, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);

    [ComVisible(false)]
    public delegate void _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call Call, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
}

/*
 * Forwards four recording-state notifications to delegates stored in public fields, one field per
 * notification. The callbacks differ only in their first argument, which names what changed: a
 * RecordingSession, a Call, a Conference or a Participant. The new DVRecordingSessionState and the
 * DVRSSReasonCode are passed through unchanged. Each callback tests only its own field, so
 * attaching one handler leaves the other three notifications discarded.
 */
namespace MediaEngineLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRecordingNotificationServiceEvents_SinkHelper : _IRecordingNotificationServiceEvents {
        #region "Constructor, Fields"
        public int m_dwCookie;

        public _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler m_OnLocalRecordingStateChangedDelegate;

        public _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler m_OnRemoteEndpointRecordingStateChangedDelegate;

        public _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler m_OnConferenceRecordingStateChangedDelegate;

        public _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler m_OnParticipantRecordingStateChangedDelegate;

        /// <summary>
        /// Clears all four handler fields, so a fresh helper reacts to none of the notifications
        /// until other code assigns them.
        /// </summary>
        internal _IRecordingNotificationServiceEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnLocalRecordingStateChangedDelegate = null;
            this.m_OnRemoteEndpointRecordingStateChangedDelegate = null;
            this.m_OnConferenceRecordingStateChangedDelegate = null;
            this.m_OnParticipantRecordingStateChangedDelegate = null;
        }
        #endregion
        #region "Implements _IRecordingNotificationServiceEvents"
        
        /// <summary>
        /// When the field holds a multicast delegate, every attached handler runs in order with the
        /// same three arguments. An exception from one handler stops the rest and propagates back
        /// to the caller of this method.
        /// </summary>
        public void OnLocalRecordingStateChanged(RecordingSession a, DVRecordingSessionState b, DVRSSReasonCode c) {
            if (m_OnLocalRecordingStateChangedDelegate != null) {
                m_OnLocalRecordingStateChangedDelegate(a, b, c);
            }
        }

        public void OnRemoteEndpointRecordingStateChanged(Call a, DVRecordingSessionState b, DVRSSReasonCode c) {
            if (m_OnRemoteEndpointRecordingStateChangedDelegate != null) {
                m_OnRemoteEndpointRecordingStateChangedDelegate(a, b, c);
            }
        }

        public void OnConferenceRecordingStateChanged(Conference a, DVRecordingSessionState b, DVRSSReasonCode c) {
            if (m_OnConferenceRecordingStateChangedDelegate != null) {
                m_OnConferenceRecordingStateChangedDelegate(a, b, c);
            }
        }

        public void OnParticipantRecordingStateChanged(Participant a, DVRecordingSessionState b, DVRSSReasonCode c) {
            if (m_OnParticipantRecordingStateChangedDelegate != null) {
                m_OnParticipantRecordingStateChangedDelegate(a, b, c);
            }
        }
        #endregion
    }
}

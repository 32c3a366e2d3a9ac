/*
 * Relays the single state-change notification of _IRecordingSessionEvents to the delegate in
 * m_OnStateChangedDelegate. The notification carries the new DVRecordingSessionState and its
 * DVRSSReasonCode, and the helper does nothing while that field is null.
 */
namespace MediaEngineLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRecordingSessionEvents_SinkHelper : _IRecordingSessionEvents {
        #region "Constructor, Fields"
        public int m_dwCookie;

        public _IRecordingSessionEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;

        internal _IRecordingSessionEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnStateChangedDelegate = null;
        }
        #endregion
        #region "Implements _IRecordingSessionEvents"
        
        /// <summary>
        /// Arguments keep the order received, the state first and then the reason code.
        /// </summary>
        public void OnStateChanged(DVRecordingSessionState a, DVRSSReasonCode b) {
            if (m_OnStateChangedDelegate != null) {
                m_OnStateChangedDelegate(a, b);
            }
        }
        #endregion
    }
}

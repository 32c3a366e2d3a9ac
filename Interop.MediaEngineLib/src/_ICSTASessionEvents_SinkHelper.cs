/*
 * Receives session callbacks through the _ICSTASessionEvents interface and forwards each one, with
 * its arguments unchanged, to the matching public delegate field. A callback whose field is null
 * does nothing, so a handler sees only the events raised after its delegate is assigned.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// hides the type in type library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICSTASessionEvents_SinkHelper : _ICSTASessionEvents
    {
        /// <summary>
        /// Each delegate field is read when its callback fires, so replacing or clearing a field
        /// affects the next event, and a multicast delegate runs all of its handlers in order.
        /// </summary>
        public _ICSTASessionEvents_OnCSTASessionStateEventHandler m_OnCSTASessionStateDelegate;

        public _ICSTASessionEvents_OnIncomingRequestEventHandler m_OnIncomingRequestDelegate;

        public _ICSTASessionEvents_OnIncomingRequestTimeoutEventHandler m_OnIncomingRequestTimeoutDelegate;

        public _ICSTASessionEvents_OnIncomingResponseEventHandler m_OnIncomingResponseDelegate;

        public _ICSTASessionEvents_OnIncomingResponseFailureEventHandler m_OnIncomingResponseFailureDelegate;

        /// <summary>
        /// The constructor sets this to zero, and this class never reads or writes it again.
        /// </summary>
        public int m_dwCookie;

        public void OnCSTASessionState(CSTASession session, CSTASessionState state, DVCSTAReasonCode reason)
        {
            // An exception thrown by a handler propagates back to the caller of this method.
            if (m_OnCSTASessionStateDelegate != null)
            {
                m_OnCSTASessionStateDelegate(session, state, reason);
                return;
            }
        }

        public void OnIncomingRequest(CSTASession session, int invokeId, string request)
        {
            if (m_OnIncomingRequestDelegate != null)
            {
                m_OnIncomingRequestDelegate(session, invokeId, request);
                return;
            }
        }

        public void OnIncomingRequestTimeout(CSTASession session, int invokeId, string request)
        {
            if (m_OnIncomingRequestTimeoutDelegate != null)
            {
                m_OnIncomingRequestTimeoutDelegate(session, invokeId, request);
                return;
            }
        }

        public void OnIncomingResponse(CSTASession session, int invokeId, string request, string response)
        {
            if (m_OnIncomingResponseDelegate != null)
            {
                m_OnIncomingResponseDelegate(session, invokeId, request, response);
                return;
            }
        }

        public void OnIncomingResponseFailure(CSTASession session, int invokeId, string request, int errorCode)
        {
            if (m_OnIncomingResponseFailureDelegate != null)
            {
                m_OnIncomingResponseFailureDelegate(session, invokeId, request, errorCode);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the helper, and it starts with every
        /// field empty.
        /// </summary>
        internal _ICSTASessionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCSTASessionStateDelegate = null;
            m_OnIncomingRequestDelegate = null;
            m_OnIncomingRequestTimeoutDelegate = null;
            m_OnIncomingResponseDelegate = null;
            m_OnIncomingResponseFailureDelegate = null;
        }
    }
}

/*
 * Receives session-created and session-removed callbacks through _ICSTASessionsEvents and passes
 * each session to its matching delegate field. When the field for an event is null, that event is
 * dropped with no error.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ICSTASessionsEvents_SinkHelper : _ICSTASessionsEvents
    {
        public _ICSTASessionsEvents_OnCSTASessionCreatedEventHandler m_OnCSTASessionCreatedDelegate;

        public _ICSTASessionsEvents_OnCSTASessionRemovedEventHandler m_OnCSTASessionRemovedDelegate;

        /// <summary>
        /// The constructor sets this to zero, and this class does not use it anywhere else.
        /// </summary>
        public int m_dwCookie;

        public void OnCSTASessionCreated(CSTASession session)
        {
            if (m_OnCSTASessionCreatedDelegate != null)
            {
                m_OnCSTASessionCreatedDelegate(session);
                return;
            }
        }

        public void OnCSTASessionRemoved(CSTASession session)
        {
            if (m_OnCSTASessionRemovedDelegate != null)
            {
                m_OnCSTASessionRemovedDelegate(session);
                return;
            }
        }

        /// <summary>
        /// Internal construction with both delegates cleared, so events are ignored until a handler
        /// is stored.
        /// </summary>
        internal _ICSTASessionsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCSTASessionCreatedDelegate = null;
            m_OnCSTASessionRemovedDelegate = null;
        }
    }
}

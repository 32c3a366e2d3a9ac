/*
 * Receives window-handle-added and window-handle-removed callbacks through _IWindowHandlesEvents
 * and forwards the handle value to the matching delegate field. An event whose field is null is
 * ignored.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IWindowHandlesEvents_SinkHelper : _IWindowHandlesEvents
    {
        public _IWindowHandlesEvents_OnWindowHandleAddedEventHandler m_OnWindowHandleAddedDelegate;

        public _IWindowHandlesEvents_OnWindowHandleRemovedEventHandler m_OnWindowHandleRemovedDelegate;

        /// <summary>
        /// The constructor sets this to zero, and this class does not touch it otherwise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The handle arrives as a 64-bit long and is passed on without conversion.
        /// </summary>
        public void OnWindowHandleAdded(long handle)
        {
            if (m_OnWindowHandleAddedDelegate != null)
            {
                m_OnWindowHandleAddedDelegate(handle);
                return;
            }
        }

        public void OnWindowHandleRemoved(long handle)
        {
            if (m_OnWindowHandleRemovedDelegate != null)
            {
                m_OnWindowHandleRemovedDelegate(handle);
                return;
            }
        }

        internal _IWindowHandlesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnWindowHandleAddedDelegate = null;
            m_OnWindowHandleRemovedDelegate = null;
        }
    }
}

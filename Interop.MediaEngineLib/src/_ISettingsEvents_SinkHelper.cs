/*
 * Receives setting-created and setting-removed callbacks through _ISettingsEvents and hands each
 * Setting object to its delegate field. When a field is null, that callback silently does nothing.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISettingsEvents_SinkHelper : _ISettingsEvents
    {
        public _ISettingsEvents_OnSettingCreatedEventHandler m_OnSettingCreatedDelegate;

        public _ISettingsEvents_OnSettingRemovedEventHandler m_OnSettingRemovedDelegate;

        /// <summary>
        /// The constructor sets this to zero, and no method here reads it.
        /// </summary>
        public int m_dwCookie;

        public void OnSettingCreated(Setting setting)
        {
            // Any exception from the handler is not caught here and returns to the event source.
            if (m_OnSettingCreatedDelegate != null)
            {
                m_OnSettingCreatedDelegate(setting);
                return;
            }
        }

        public void OnSettingRemoved(Setting setting)
        {
            if (m_OnSettingRemovedDelegate != null)
            {
                m_OnSettingRemovedDelegate(setting);
                return;
            }
        }

        internal _ISettingsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnSettingCreatedDelegate = null;
            m_OnSettingRemovedDelegate = null;
        }
    }
}

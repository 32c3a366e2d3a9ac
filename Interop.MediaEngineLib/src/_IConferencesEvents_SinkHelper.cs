/*
 * Adapts _IConferencesEvents callbacks to .NET delegates. Each of the two methods checks its own
 * public delegate field and, when that field is set, invokes it with the Conference it was given.
 */
namespace MediaEngineLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IConferencesEvents_SinkHelper : _IConferencesEvents {
        #region "Constructor, Fields"
        public int m_dwCookie;

        public _IConferencesEvents_OnConferenceCreatedEventHandler m_OnConferenceCreatedDelegate;

        public _IConferencesEvents_OnConferenceRemovedEventHandler m_OnConferenceRemovedDelegate;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the helper. It
        /// starts with no handlers, so every notification is dropped until a field is assigned.
        /// </summary>
        internal _IConferencesEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnConferenceCreatedDelegate = null;
            this.m_OnConferenceRemovedDelegate = null;
        }
        #endregion
        #region "Implements _IConferencesEvents"
        
        public void OnConferenceCreated(Conference a) {
            if (m_OnConferenceCreatedDelegate != null) {
                m_OnConferenceCreatedDelegate(a);
            }
        }

        public void OnConferenceRemoved(Conference a) {
            if (m_OnConferenceRemovedDelegate != null) {
                m_OnConferenceRemovedDelegate(a);
            }
        }
        #endregion
    }
}

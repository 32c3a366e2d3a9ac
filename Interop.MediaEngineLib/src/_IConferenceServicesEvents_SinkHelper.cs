/*
 * Receives the two conference-service notifications through the _IConferenceServicesEvents
 * interface and hands each one to a delegate held in a public field. Other code fills those fields
 * after construction. A callback whose field is still null is silently ignored, so the handlers
 * that have been attached decide which notifications get through.
 */
namespace MediaEngineLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// hides the type from type-library browsing tools.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IConferenceServicesEvents_SinkHelper : _IConferenceServicesEvents {
        #region "Constructor, Fields"
        public int m_dwCookie;

        public _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler m_OnConferenceServiceCreatedDelegate;

        public _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler m_OnConferenceServiceRemovedDelegate;

        internal _IConferenceServicesEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnConferenceServiceCreatedDelegate = null;
            this.m_OnConferenceServiceRemovedDelegate = null;
        }
        #endregion
        #region "Implements _IConferenceServicesEvents"
        
        public void OnConferenceServiceCreated(ConferenceService a) {
            if (m_OnConferenceServiceCreatedDelegate != null) {
                m_OnConferenceServiceCreatedDelegate(a);
            }
        }

        public void OnConferenceServiceRemoved(ConferenceService a) {
            if (m_OnConferenceServiceRemovedDelegate != null) {
                m_OnConferenceServiceRemovedDelegate(a);
            }
        }
        #endregion
    }
}

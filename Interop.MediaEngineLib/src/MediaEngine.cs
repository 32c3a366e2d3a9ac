/*
 * Adapts events raised through COM connection points into ordinary .NET events, with one provider
 * class per source interface. Each provider holds its container weakly. On the first handler
 * added, it looks up the connection point for a fixed interface id and starts a list of sink
 * helpers. Every add builds a new helper, advises it and keeps the cookie; every remove finds the
 * first helper holding an equal delegate, unadvises it and drops the connection point when the
 * list empties. Add, remove and initialization run under a lock on the provider, and Dispose or
 * the finalizer pass the remaining state to EventProviderRelease.Release.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace MediaEngineLib
{

    /// <summary> EventProvider for IConferenceServicesEvents_Event  </summary>
    sealed internal partial class _IConferenceServicesEvents_EventProvider : _IConferenceServicesEvents_Event 
                                                                        ,IDisposable               
    {

        /// <summary>
        /// Only stores the container, and the cast throws InvalidCastException if the object does
        /// not implement IConnectionPointContainer. No connection point is looked up until the
        /// first handler is added.
        /// </summary>
        public _IConferenceServicesEvents_EventProvider (object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
        }

        /// <summary>
        /// Held weakly so the provider does not by itself keep the container alive; Init reads it
        /// back through Target, so the container must still be reachable when the first handler is
        /// added.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler, kept in add order. It is null before Init and again
        /// after the last handler is removed, which is why remove tests it for null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Doubles as the initialized flag: null means Init must run before the next Advise. Both
        /// events of this class share it, so a handler on either one keeps it alive.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add accessors while the lock is held, so two threads adding a first
        /// handler at once cannot both look up a connection point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pLocalConnectionPoint = null;
            // The interface id comes from a 16-byte array in the layout the Guid(byte[])
            // constructor expects; it selects which source interface's connection point the
            // container returns.
            Guid IID_Event = new Guid((byte[])(new byte[] { 54, 226, 92, 157, 218, 208, 189, 78, 183, 25, 11, 177, 85, 54, 151, 188 }));
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_Event, out pLocalConnectionPoint);
            // If FindConnectionPoint throws, this assignment is never reached, m_ConnectionPoint
            // stays null and the next add runs Init again.
            m_ConnectionPoint = (IConnectionPoint)pLocalConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add gets its own sink helper and its own Advise call. Adding the same handler twice
        /// therefore gives two helpers, two cookies and two separate subscriptions.
        /// </summary>
        public event _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler OnConferenceServiceCreated { add
        {
            _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                // The lockTaken overload lets the finally block call Exit only when the lock was
                // really acquired. The same lock guards the other event's accessors, because all
                // of them share the list and the connection point.
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IConferenceServicesEvents_SinkHelper helper = new _IConferenceServicesEvents_SinkHelper();
                int nCookie = 0;
                // Advise runs before the helper is stored: if it throws, nothing is added to the
                // list and there is no cookie to undo.
                m_ConnectionPoint.Advise(helper, out nCookie);
                // The cookie is the only handle Unadvise accepts, so remove needs it from the
                // helper.
                helper.m_dwCookie = nCookie;
                // Only this event's delegate field is set on the new helper; remove compares just
                // that field.
                helper.m_OnConferenceServiceCreatedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Removes at most one subscription: the first helper, in add order, whose delegate for
        // this event equals the given handler. A handler that was never added, or a remove before
        // any add, changes nothing.
        remove
        {
            _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    // count is read once before the loop. That is enough because the loop breaks
                    // right after its only RemoveAt.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IConferenceServicesEvents_SinkHelper helper = (_IConferenceServicesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, so a separately created
                        // delegate for the same method and instance still matches. The null test
                        // passes over helpers added for the other event.
                        if (helper.m_OnConferenceServiceCreatedDelegate != null && helper.m_OnConferenceServiceCreatedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie disconnects only this helper; the
                            // other helpers keep their connections.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // With helpers [A, B] and B removed, count is 2 and i reaches 1: B is
                            // unadvised and the connection point stays. Removing A afterwards sees
                            // count 1 and releases it.
                            if (count == 1)
                            {
                                // Releasing the runtime wrapper and nulling both fields returns
                                // the provider to its uninitialized state, so a later add calls
                                // Init again.
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Same steps as OnConferenceServiceCreated, but the handler goes into the helper's
        /// removed-event field. Both events share this class's single connection point and helper
        /// list.
        /// </summary>
        public event _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler OnConferenceServiceRemoved { add
        {
            _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IConferenceServicesEvents_SinkHelper helper = new _IConferenceServicesEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnConferenceServiceRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        remove
        {
            _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IConferenceServicesEvents_SinkHelper helper = (_IConferenceServicesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // This null check lets the loop pass over helpers whose removed-event
                        // field was never assigned, such as those created by the created-event add
                        // accessor.
                        if (helper.m_OnConferenceServiceRemovedDelegate != null && helper.m_OnConferenceServiceRemovedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens when the removed helper was the last one of
                            // either event, not just of this one.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization. It
        /// passes the connection point and helper list by reference to
        /// EventProviderRelease.Release.
        /// </summary>
        ~_IConferenceServicesEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // SuppressFinalize comes after Release, so if Release throws, the finalizer stays
            // registered.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary> EventProvider for IConferencesEvents_Event  </summary>
    sealed internal partial class _IConferencesEvents_EventProvider : _IConferencesEvents_Event 
                                                                        ,IDisposable               
    {

        /// <summary>
        /// As in the other providers, construction stores only a weak reference and performs no COM
        /// call.
        /// </summary>
        public _IConferencesEvents_EventProvider (object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
        }

        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Same roles as in the conference-service provider: one sink helper per handler, and a
        /// connection point that is null whenever no handler is attached.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pLocalConnectionPoint = null;
            // A different 16-byte id from the other providers, so this provider asks the container
            // for a different connection point.
            Guid IID_Event = new Guid((byte[])(new byte[] { 237, 143, 53, 39, 206, 151, 227, 66, 171, 18, 210, 37, 190, 173, 91, 184 }));
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_Event, out pLocalConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)pLocalConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// With three adds, the list holds three helpers with three cookies, and
        /// FindConnectionPoint ran only for the first add.
        /// </summary>
        public event _IConferencesEvents_OnConferenceCreatedEventHandler OnConferenceCreated { add
        {
            _IConferencesEvents_OnConferenceCreatedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IConferencesEvents_SinkHelper helper = new _IConferencesEvents_SinkHelper();
                int nCookie = 0;
                // The helper is advised before any delegate is stored on it; an exception here
                // leaves the list unchanged.
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnConferenceCreatedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // A handler added twice needs two removes, because the loop stops after the first match.
        remove
        {
            _IConferencesEvents_OnConferenceCreatedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IConferencesEvents_SinkHelper helper = (_IConferencesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnConferenceCreatedDelegate != null && helper.m_OnConferenceCreatedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                // Reached only when the list held one helper before the removal,
                                // whichever of the two events that helper was added for.
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Pairs with OnConferenceCreated: the two sets of accessors differ only in which delegate
        /// field of the helper they set and compare.
        /// </summary>
        public event _IConferencesEvents_OnConferenceRemovedEventHandler OnConferenceRemoved { add
        {
            _IConferencesEvents_OnConferenceRemovedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IConferencesEvents_SinkHelper helper = new _IConferencesEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnConferenceRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        remove
        {
            _IConferencesEvents_OnConferenceRemovedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IConferencesEvents_SinkHelper helper = (_IConferencesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test skips helpers made by OnConferenceCreated's add accessor,
                        // whose removed-event field is not assigned there.
                        if (helper.m_OnConferenceRemovedDelegate != null && helper.m_OnConferenceRemovedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Finalizer path; Dispose below performs the same release and then suppresses this call.
        /// </summary>
        ~_IConferencesEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            // Release receives both fields by reference, so the values it leaves in them are the
            // ones the provider keeps afterwards.
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary> EventProvider for IRecordingSessionEvents_Event  </summary>
    sealed internal partial class _IRecordingSessionEvents_EventProvider : _IRecordingSessionEvents_Event 
                                                                        ,IDisposable               
    {

        /// <summary>
        /// Stores the container weakly; the cast throws InvalidCastException if the object is not a
        /// connection point container.
        /// </summary>
        public _IRecordingSessionEvents_EventProvider (object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
        }

        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// This provider has a single event, so the list holds only OnStateChanged helpers. Remove
        /// still checks for a null delegate, as the multi-event providers do.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pLocalConnectionPoint = null;
            // The 16-byte array gives the IID of the source interface whose connection point Init
            // requests.
            Guid IID_Event = new Guid((byte[])(new byte[] { 105, 204, 64, 200, 200, 136, 39, 73, 173, 77, 198, 44, 37, 84, 38, 60 }));
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_Event, out pLocalConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)pLocalConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The first add triggers Init; later adds reuse the stored connection point and only call
        /// Advise.
        /// </summary>
        public event _IRecordingSessionEvents_OnStateChangedEventHandler OnStateChanged { add
        {
            _IRecordingSessionEvents_OnStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRecordingSessionEvents_SinkHelper helper = new _IRecordingSessionEvents_SinkHelper();
                int nCookie = 0;
                // nCookie starts at 0 and is overwritten by Advise; the value stored on the helper
                // is the one Unadvise needs later.
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Searches in add order and detaches only the first helper whose delegate equals the
        // handler.
        remove
        {
            _IRecordingSessionEvents_OnStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRecordingSessionEvents_SinkHelper helper = (_IRecordingSessionEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate.Equals matches an equal delegate instance, not just the same
                        // reference, so a newly created handler for the same method and target
                        // detaches the earlier subscription.
                        if (helper.m_OnStateChangedDelegate != null && helper.m_OnStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                // With one event, count 1 means its last handler is gone; the
                                // wrapper is released and the next add starts from Init.
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Passes both fields by reference to the shared release routine when the object is
        /// collected without Dispose.
        /// </summary>
        ~_IRecordingSessionEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // After an explicit Dispose, the finalizer no longer runs, so Release is not called a
            // second time by the finalizer.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary> EventProvider for IRecordingNotificationServiceEvents_Event  </summary>
    sealed internal partial class _IRecordingNotificationServiceEvents_EventProvider : _IRecordingNotificationServiceEvents_Event 
                                                                        ,IDisposable               
    {

        /// <summary>
        /// Only keeps a weak reference to the container; the connection point is found lazily on
        /// the first add to any of the four events.
        /// </summary>
        public _IRecordingNotificationServiceEvents_EventProvider (object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
        }

        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds helpers for all four events together. Remove walks it in add order and compares
        /// only the field belonging to its own event.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pLocalConnectionPoint = null;
            // The 16-byte array is passed as the IID to FindConnectionPoint.
            Guid IID_Event = new Guid((byte[])(new byte[] { 32, 245, 16, 75, 82, 235, 163, 64, 154, 189, 178, 7, 14, 173, 160, 90 }));
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID_Event, out pLocalConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)pLocalConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// One new helper per add, with only the local-recording field set on it.
        /// </summary>
        public event _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler OnLocalRecordingStateChanged { add
        {
            _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRecordingNotificationServiceEvents_SinkHelper helper = new _IRecordingNotificationServiceEvents_SinkHelper();
                int nCookie = 0;
                // If Advise fails, the exception leaves the accessor after the finally block
                // releases the lock, and the list stays as it was.
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnLocalRecordingStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // A handler never added, or a remove after the last handler was removed (list null),
        // leaves everything unchanged.
        remove
        {
            _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRecordingNotificationServiceEvents_SinkHelper helper = (_IRecordingNotificationServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnLocalRecordingStateChangedDelegate != null && helper.m_OnLocalRecordingStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Same pattern as the other three events of this provider; only the delegate field used
        /// differs.
        /// </summary>
        public event _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler OnRemoteEndpointRecordingStateChanged { add
        {
            _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRecordingNotificationServiceEvents_SinkHelper helper = new _IRecordingNotificationServiceEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnRemoteEndpointRecordingStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        remove
        {
            _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRecordingNotificationServiceEvents_SinkHelper helper = (_IRecordingNotificationServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers made for the local, conference or participant events are skipped
                        // here because this field was not assigned for them.
                        if (helper.m_OnRemoteEndpointRecordingStateChangedDelegate != null && helper.m_OnRemoteEndpointRecordingStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// The conference-recording handler is stored on its own helper, so removing it never
        /// touches subscriptions of the other events.
        /// </summary>
        public event _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler OnConferenceRecordingStateChanged { add
        {
            _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRecordingNotificationServiceEvents_SinkHelper helper = new _IRecordingNotificationServiceEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnConferenceRecordingStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        remove
        {
            _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRecordingNotificationServiceEvents_SinkHelper helper = (_IRecordingNotificationServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnConferenceRecordingStateChangedDelegate != null && helper.m_OnConferenceRecordingStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The cookie stored at add time ties this Unadvise to exactly the
                            // helper being removed.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// The fourth event follows the same path: lazy Init, a fresh helper, Advise, then the
        /// cookie and delegate are stored.
        /// </summary>
        public event _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler OnParticipantRecordingStateChanged { add
        {
            _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRecordingNotificationServiceEvents_SinkHelper helper = new _IRecordingNotificationServiceEvents_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(helper, out nCookie);
                helper.m_dwCookie = nCookie;
                helper.m_OnParticipantRecordingStateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        remove
        {
            _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler handler = value;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRecordingNotificationServiceEvents_SinkHelper helper = (_IRecordingNotificationServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Compares only the participant-recording field; a matching delegate added
                        // to another event is not considered.
                        if (helper.m_OnParticipantRecordingStateChangedDelegate != null && helper.m_OnParticipantRecordingStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                // With helpers from four events in one list, the connection point
                                // is released only when the removed helper was the last one of any
                                // event. For example, one participant and one local handler give
                                // count 2, so removing the participant handler keeps the
                                // connection.
                                Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Hands the connection point and helper list to EventProviderRelease.Release when the
        /// object is finalized.
        /// </summary>
        ~_IRecordingNotificationServiceEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // Suppressing finalization after the explicit release prevents the finalizer from
            // calling Release again.
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Connects .NET event subscriptions to the COM connection point for the _ICallEvents outgoing
 * interface. Each add accessor finds the connection point on first use through Init, wraps the
 * handler in a new sink helper, registers that helper with Advise, and keeps it with its cookie in
 * a shared list. Each remove accessor finds the first helper holding an equal delegate in that
 * event's field, unregisters it with Unadvise and drops it from the list. When the last helper
 * goes, the connection point is released and both fields return to null, so a later add starts
 * over with Init. All six events share one connection point, one list and one lock on the
 * instance.
 */
namespace MediaEngineLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Provide the implementation of the _ICallEvents_Event interface.
    /// </summary>
    internal sealed class _ICallEvents_EventProvider : _ICallEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM object alive. Init reads Target, which
        /// is null once the container has been collected, so the first add must happen while the
        /// container is still referenced elsewhere.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across every event. It is null before the
        /// first add and again after the last remove, and that is how the remove accessors tell
        /// that nothing is subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last matching remove; the add accessors
        /// test it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the interface identified below and starts
        /// a fresh, empty helper list; it is called only from add accessors, while the instance
        /// lock is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Interface ID, passed by reference to FindConnectionPoint as that COM signature
            // requires.
            Guid _ICallEvents_Guid = new System.Guid(0x70b3502a, 0x9048, 0x4fb9, 0xac, 0x5b, 0xcf, 0xc8, 0xa9, 0x09, 0x4e, 0x89);
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref _ICallEvents_Guid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // Replaces any earlier list. This is reached only when m_ConnectionPoint is null, and
            // the remove path clears that field and this list together.
            m_aEventSinkHelpers = new ArrayList();
        }

        // Event OnCallState 
        public event _ICallEvents_OnCallStateEventHandler OnCallState { add
        {
            _ICallEvents_OnCallStateEventHandler handler = value;
            // Locking the instance keeps concurrent adds and removes from interleaving Init,
            // Advise and the list updates.
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // A new helper is made on every add, even for a handler that is already
                // subscribed, so adding the same delegate twice creates two COM subscriptions and
                // needs two removes.
                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink and returns the cookie that Unadvise needs
                // later; the helper is added to the list only after Advise returns, so a throwing
                // Advise leaves the list unchanged.
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                // Only this event's delegate field is set and the helper's other delegate fields
                // stay null, which lets each remove accessor skip helpers that belong to other
                // events.
                _ICallEvents_SinkHelper.m_OnCallStateDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnCallStateEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read once before the loop. That works because the loop breaks right
                    // after RemoveAt, so the shifted list is never indexed again.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate Equals matches the same method on the same target, so a newly
                        // created delegate for the same method and object removes the
                        // subscription. Only the first match is removed.
                        if ((helper.m_OnCallStateDelegate != null) && helper.m_OnCallStateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before the removal, so 1 means the list is now
                            // empty. Example: with two handlers added, removing one sees count 2
                            // and keeps the connection point; removing the other sees count 1 and
                            // releases it.
                            if (count == 1)
                            {
                                // Releases the runtime callable wrapper's reference to the
                                // connection point; clearing the fields afterwards lets the next
                                // add run Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        // Event OnUpdatedInfo 
        public event _ICallEvents_OnUpdatedInfoEventHandler OnUpdatedInfo { add
        {
            _ICallEvents_OnUpdatedInfoEventHandler handler = value;
            // Uses the same lock and lazy Init as the other events. Because the connection point
            // is shared, adding here after another event already has subscribers reuses it without
            // calling Init.
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                _ICallEvents_SinkHelper.m_OnUpdatedInfoDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnUpdatedInfoEventHandler handler = value;
            lock (this)
            {
                // A remove before any add, or after the list was emptied, finds the list null and
                // does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Helpers added for other events have this field null and are skipped, so
                        // only subscriptions made through OnUpdatedInfo can match here.
                        if ((helper.m_OnUpdatedInfoDelegate != null) && helper.m_OnUpdatedInfoDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        // Event OnTransferOffered 
        public event _ICallEvents_OnTransferOfferedEventHandler OnTransferOffered { add
        {
            _ICallEvents_OnTransferOfferedEventHandler handler = value;
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                _ICallEvents_SinkHelper.m_OnTransferOfferedDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnTransferOfferedEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnTransferOfferedDelegate != null) && helper.m_OnTransferOfferedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        // Event OnIncomingPresentationState 
        public event _ICallEvents_OnIncomingPresentationStateEventHandler OnIncomingPresentationState { add
        {
            _ICallEvents_OnIncomingPresentationStateEventHandler handler = value;
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                // Each helper gets its own cookie, so unsubscribing one presentation-state handler
                // leaves the other sinks registered on the same connection point.
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                _ICallEvents_SinkHelper.m_OnIncomingPresentationStateDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnIncomingPresentationStateEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnIncomingPresentationStateDelegate != null) && helper.m_OnIncomingPresentationStateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        // Event OnOutgoingPresentationState 
        public event _ICallEvents_OnOutgoingPresentationStateEventHandler OnOutgoingPresentationState { add
        {
            _ICallEvents_OnOutgoingPresentationStateEventHandler handler = value;
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                _ICallEvents_SinkHelper.m_OnOutgoingPresentationStateDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnOutgoingPresentationStateEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnOutgoingPresentationStateDelegate != null) && helper.m_OnOutgoingPresentationStateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        // Event OnUpdatedFECCState 
        public event _ICallEvents_OnUpdatedFECCStateEventHandler OnUpdatedFECCState { add
        {
            _ICallEvents_OnUpdatedFECCStateEventHandler handler = value;
            lock (this)
            {
                _ICallEvents_SinkHelper _ICallEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallEvents_SinkHelper = new _ICallEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallEvents_SinkHelper, out cookie);
                _ICallEvents_SinkHelper.m_dwCookie = cookie;
                _ICallEvents_SinkHelper.m_OnUpdatedFECCStateDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallEvents_OnUpdatedFECCStateEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallEvents_SinkHelper helper = (_ICallEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnUpdatedFECCStateDelegate != null) && helper.m_OnUpdatedFECCStateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last-helper check counts helpers of every event, so removing the
                            // final OnUpdatedFECCState handler keeps the connection point while
                            // any other event still has a subscriber.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }


        /// <summary>
        /// The argument is cast to IConnectionPointContainer before it is wrapped, so an object
        /// that does not implement that interface is rejected here with InvalidCastException
        /// instead of at the first add.
        /// </summary>
        public _ICallEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }



        /// <summary>
        /// Like Dispose, the finalizer passes the connection point and the helper list by reference
        /// to EventProviderRelease.Release, which covers subscriptions still open when the provider
        /// is collected.
        /// </summary>
        ~_ICallEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // Suppressing finalization after the explicit release keeps the finalizer from running
            // the same release a second time.
            GC.SuppressFinalize(this);
        }
    }
}

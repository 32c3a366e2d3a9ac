/*
 * Routes OnIncomingMsg, OnIncomingMsgEdited and OnHistorySave subscriptions through one COM
 * connection point for the _ITextManagerEvents interface. The first add finds that connection
 * point through the weakly held container. Every add registers a new sink helper with Advise and
 * records its cookie in a list shared by all three events. A remove unregisters the first helper
 * whose field for that event holds an equal delegate. Once the list empties, the connection point
 * is released and both fields are cleared, so the cycle can start again.
 */
namespace MediaEngineLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Provide the implementation of the _ITextManagerEvents_Event interface.
    /// </summary>
    internal sealed class _ITextManagerEvents_EventProvider : _ITextManagerEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak so the provider does not extend the container's lifetime; its Target must still be
        /// alive when Init runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One entry per active subscription of any of the three events; null when there are none.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Non-null exactly while the helper list exists, because Init sets both and the last
        /// remove clears both.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the instance lock, from an add accessor that found no connection point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Interface ID identifying which outgoing interface's connection point to fetch.
            Guid _ITextManagerEvents_Guid = new System.Guid(0x6A7D6403, 0x6618, 0x47EB, 0x97, 0x72, 0xA1, 0xCC, 0x4F, 0xD6, 0xC4, 0xB7);
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref _ITextManagerEvents_Guid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        // Event OnIncomingMsg 
        public event _ITextManagerEvents_OnIncomingMsgEventHandler OnIncomingMsg { add
        {
            _ITextManagerEvents_OnIncomingMsgEventHandler handler = value;
            // The instance lock serialises this add against removes that might release the
            // connection point mid-way.
            lock (this)
            {
                _ITextManagerEvents_SinkHelper _ITextManagerEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ITextManagerEvents_SinkHelper = new _ITextManagerEvents_SinkHelper();
                int cookie = 0;
                // Registers the helper as a sink; the returned cookie is the only handle that
                // Unadvise accepts later.
                m_ConnectionPoint.Advise(_ITextManagerEvents_SinkHelper, out cookie);
                _ITextManagerEvents_SinkHelper.m_dwCookie = cookie;
                // Only the OnIncomingMsg field is filled, which marks this helper as belonging to
                // that event for the remove accessors.
                _ITextManagerEvents_SinkHelper.m_OnIncomingMsgDelegate = handler;
                m_aEventSinkHelpers.Add(_ITextManagerEvents_SinkHelper);
            }
        }


        remove
        {
            _ITextManagerEvents_OnIncomingMsgEventHandler handler = value;
            lock (this)
            {
                // A null list means no subscriber of any event, so there is nothing to remove.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        var helper = (_ITextManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Equal delegates (same method, same target) match; if one handler was
                        // added twice, only the earlier subscription is removed by this call.
                        if ((helper.m_OnIncomingMsgDelegate != null) && helper.m_OnIncomingMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                // Reached only when the removed helper was the last one of any
                                // event; the next add finds m_ConnectionPoint null and calls Init
                                // again.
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


        // Event OnIncomingMsgEdited 
        public event _ITextManagerEvents_OnIncomingMsgEditedEventHandler OnIncomingMsgEdited { add
        {
            _ITextManagerEvents_OnIncomingMsgEditedEventHandler handler = value;
            lock (this)
            {
                _ITextManagerEvents_SinkHelper _ITextManagerEvents_SinkHelper;
                // Shares the connection point with OnIncomingMsg, so Init runs here only if
                // neither event, nor OnHistorySave, has a subscriber.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ITextManagerEvents_SinkHelper = new _ITextManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ITextManagerEvents_SinkHelper, out cookie);
                _ITextManagerEvents_SinkHelper.m_dwCookie = cookie;
                _ITextManagerEvents_SinkHelper.m_OnIncomingMsgEditedDelegate = handler;
                m_aEventSinkHelpers.Add(_ITextManagerEvents_SinkHelper);
            }
        }


        remove
        {
            _ITextManagerEvents_OnIncomingMsgEditedEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ITextManagerEvents_SinkHelper helper = (_ITextManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Helpers created by the other two events have this field null and are
                        // skipped.
                        if ((helper.m_OnIncomingMsgEditedDelegate != null) && helper.m_OnIncomingMsgEditedDelegate.Equals(handler))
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


        // Event OnHistorySave 
        public event _ITextManagerEvents_OnHistorySaveEventHandler OnHistorySave { add
        {
            _ITextManagerEvents_OnHistorySaveEventHandler handler = value;
            lock (this)
            {
                _ITextManagerEvents_SinkHelper _ITextManagerEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ITextManagerEvents_SinkHelper = new _ITextManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ITextManagerEvents_SinkHelper, out cookie);
                _ITextManagerEvents_SinkHelper.m_dwCookie = cookie;
                _ITextManagerEvents_SinkHelper.m_OnHistorySaveDelegate = handler;
                // The helper joins the same list the other events use, so it counts toward the
                // last-helper check in every remove accessor.
                m_aEventSinkHelpers.Add(_ITextManagerEvents_SinkHelper);
            }
        }


        remove
        {
            _ITextManagerEvents_OnHistorySaveEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ITextManagerEvents_SinkHelper helper = (_ITextManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnHistorySaveDelegate != null) && helper.m_OnHistorySaveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with one OnHistorySave handler and one OnIncomingMsg
                            // handler, removing the history handler sees count 2, so the
                            // connection point stays for the message handler.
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


        public _ITextManagerEvents_EventProvider(object connectionPointContainer)
        {
            // Casting before wrapping rejects, at construction, an object that does not implement
            // IConnectionPointContainer.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }



        /// <summary>
        /// The finalizer hands both fields by reference to EventProviderRelease.Release, just as
        /// Dispose does.
        /// </summary>
        ~_ITextManagerEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // After an explicit Dispose, the finalizer no longer needs to run, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Connects .NET subscribers of OnCallCreated and OnCallRemoved to the COM connection point for the
 * _ICallsEvents interface. Add accessors find the connection point on first use, register a new
 * sink helper with Advise and keep it with its cookie. Remove accessors unregister the first
 * helper whose delegate for that event matches. Both events share the connection point, the helper
 * list and the instance lock, and the connection point is released once no helper remains.
 */
namespace MediaEngineLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Provide the implementation of the _ICallsEvents_Event interface.
    /// </summary>
    internal sealed class _ICallsEvents_EventProvider : _ICallsEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the container; Init needs its Target to be alive when the first
        /// handler is added.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Shared by both events, and null whenever no subscription exists.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Interface ID of the outgoing interface that is requested from the container.
            Guid _ICallsEvents_Guid = new System.Guid(0x06fa3c39, 0x9dd7, 0x4d70, 0xa0, 0xf6, 0x40, 0x19, 0x6e, 0x11, 0xc6, 0x32);
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref _ICallsEvents_Guid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        // Event OnCallCreated 
        public event _ICallsEvents_OnCallCreatedEventHandler OnCallCreated { add
        {
            _ICallsEvents_OnCallCreatedEventHandler handler = value;
            lock (this)
            {
                _ICallsEvents_SinkHelper _ICallsEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // Each add gets its own COM subscription and cookie, even for a duplicate handler.
                _ICallsEvents_SinkHelper = new _ICallsEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallsEvents_SinkHelper, out cookie);
                _ICallsEvents_SinkHelper.m_dwCookie = cookie;
                _ICallsEvents_SinkHelper.m_OnCallCreatedDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallsEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallsEvents_OnCallCreatedEventHandler handler = value;
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallsEvents_SinkHelper helper = (_ICallsEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnCallCreatedDelegate != null) && helper.m_OnCallCreatedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: if OnCallCreated and OnCallRemoved each have one handler,
                            // removing either one sees count 2 and keeps the connection point;
                            // removing the one that remains sees count 1 and releases it.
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


        // Event OnCallRemoved 
        public event _ICallsEvents_OnCallRemovedEventHandler OnCallRemoved { add
        {
            _ICallsEvents_OnCallRemovedEventHandler handler = value;
            lock (this)
            {
                _ICallsEvents_SinkHelper _ICallsEvents_SinkHelper;
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ICallsEvents_SinkHelper = new _ICallsEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ICallsEvents_SinkHelper, out cookie);
                _ICallsEvents_SinkHelper.m_dwCookie = cookie;
                _ICallsEvents_SinkHelper.m_OnCallRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(_ICallsEvents_SinkHelper);
            }
        }


        remove
        {
            _ICallsEvents_OnCallRemovedEventHandler handler = value;
            lock (this)
            {
                // Removing a handler when nothing is subscribed leaves the list null and does
                // nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ICallsEvents_SinkHelper helper = (_ICallsEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Helpers created by OnCallCreated have this field null, so they can never
                        // match here.
                        if ((helper.m_OnCallRemovedDelegate != null) && helper.m_OnCallRemovedDelegate.Equals(handler))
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


        public _ICallsEvents_EventProvider(object connectionPointContainer)
        {
            // The cast happens at construction, so an object without IConnectionPointContainer
            // fails here and not at the first subscription.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }



        ~_ICallsEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // Stops the finalizer from repeating the release that has just been done.
            GC.SuppressFinalize(this);
        }
    }
}

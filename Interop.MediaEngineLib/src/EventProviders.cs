/*
 * Keeps managed handlers attached to an engine object's COM connection point. Adding a handler
 * goes through Add, which looks up the connection point on the first add, advises a new sink
 * helper and stores the handler on it. Removing goes through Remove, which finds the helper
 * holding an equal delegate, unadvises it, and drops the connection point once no helpers remain.
 * The two classes have the same shape and differ only in the helper type, the IID and their
 * events. Both lock the provider instance, so an Add and a Remove on one provider never
 * interleave.
 */
namespace MediaEngineLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    // The two event providers that the first commit lacks, written as the others work.

    /// <summary>
    /// Connects the _IParticipantsEvents_Event handlers of an engine object to its _IParticipantsEvents connection point:
    /// one sink helper per handler, the connection point looked up at the first add and released
    /// after the last remove.
    /// </summary>
    internal sealed class _IParticipantsEvents_EventProvider : _IParticipantsEvents_Event, System.IDisposable
    {
        /// <summary>
        /// A weak reference, so the provider alone does not keep the engine object alive. Init
        /// reads Target without a null check, so the object must still be reachable when Init runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one helper per added handler, in the order they were added. It is null before the
        /// first add and again after the last remove, which is what Remove tests to return early.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; Add checks this to decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        public _IParticipantsEvents_EventProvider(object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
        }

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // FindConnectionPoint selects the connection point by this IID, so it must be the
            // outgoing interface that _IParticipantsEvents_SinkHelper implements.
            Guid iid = new Guid("38454D88-A476-4A73-A5E2-29484400DB23");
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        private void Add(Action<_IParticipantsEvents_SinkHelper> set)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IParticipantsEvents_SinkHelper helper = new _IParticipantsEvents_SinkHelper();
                int cookie = 0;
                // Each handler gets its own Advise. The cookie is stored on the helper because
                // Unadvise needs exactly that value to disconnect this one sink.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                set(helper);
                // The helper is listed only after Advise succeeds, so a failed Advise leaves no
                // entry for Remove to find.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        private void Remove(Func<_IParticipantsEvents_SinkHelper, bool> matches)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                // Read before RemoveAt, so it still counts the helper being removed.
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _IParticipantsEvents_SinkHelper helper = (_IParticipantsEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (matches(helper))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // A count of 1 means the matched helper was the last one. With two
                        // handlers, the first remove sees 2 and keeps the connection point, and
                        // the second sees 1 and releases it. A later add then runs Init again.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Only the first match is removed. A handler added twice holds two helpers
                        // and needs two removes, and removing a handler that was never added
                        // matches nothing and does nothing.
                        break;
                    }
                }
            }
        }

        public event _IParticipantsEvents_OnParticipantCreatedEventHandler OnParticipantCreated
        {
            add { Add(h => h.m_OnParticipantCreatedDelegate = value); }
            // The null test stops a helper made for OnParticipantRemoved from matching here.
            // Equals lets a new delegate over the same target and method match the one that was
            // added.
            remove { Remove(h => h.m_OnParticipantCreatedDelegate != null && h.m_OnParticipantCreatedDelegate.Equals(value)); }
        }

        public event _IParticipantsEvents_OnParticipantRemovedEventHandler OnParticipantRemoved
        {
            add { Add(h => h.m_OnParticipantRemovedDelegate = value); }
            remove { Remove(h => h.m_OnParticipantRemovedDelegate != null && h.m_OnParticipantRemovedDelegate.Equals(value)); }
        }

        /// <summary>
        /// The finalizer and Dispose go through the same release call.
        /// </summary>
        ~_IParticipantsEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }

        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // Stops the finalizer from repeating the release after Dispose.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Connects the _ICSTASessionsEvents_Event handlers of an engine object to its _ICSTASessionsEvents connection point:
    /// one sink helper per handler, the connection point looked up at the first add and released
    /// after the last remove.
    /// </summary>
    internal sealed class _ICSTASessionsEvents_EventProvider : _ICSTASessionsEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same fields, locking and lifecycle as the participants provider above; only the sink
        /// helper type, the IID and the two events differ.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        public _ICSTASessionsEvents_EventProvider(object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
        }

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Must be the outgoing interface that _ICSTASessionsEvents_SinkHelper implements, as
            // in the participants provider.
            Guid iid = new Guid("0505F935-4BCA-41D5-9F27-E93E03454D95");
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        private void Add(Action<_ICSTASessionsEvents_SinkHelper> set)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ICSTASessionsEvents_SinkHelper helper = new _ICSTASessionsEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                set(helper);
                m_aEventSinkHelpers.Add(helper);
            }
        }

        private void Remove(Func<_ICSTASessionsEvents_SinkHelper, bool> matches)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _ICSTASessionsEvents_SinkHelper helper = (_ICSTASessionsEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (matches(helper))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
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

        public event _ICSTASessionsEvents_OnCSTASessionCreatedEventHandler OnCSTASessionCreated
        {
            add { Add(h => h.m_OnCSTASessionCreatedDelegate = value); }
            // The non-null test keeps helpers created for OnCSTASessionRemoved from matching a
            // remove of this event.
            remove { Remove(h => h.m_OnCSTASessionCreatedDelegate != null && h.m_OnCSTASessionCreatedDelegate.Equals(value)); }
        }

        public event _ICSTASessionsEvents_OnCSTASessionRemovedEventHandler OnCSTASessionRemoved
        {
            add { Add(h => h.m_OnCSTASessionRemovedDelegate = value); }
            remove { Remove(h => h.m_OnCSTASessionRemovedDelegate != null && h.m_OnCSTASessionRemovedDelegate.Equals(value)); }
        }

        ~_ICSTASessionsEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }

        public void Dispose()
        {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            // As above, this prevents a second release by the finalizer.
            GC.SuppressFinalize(this);
        }
    }
}

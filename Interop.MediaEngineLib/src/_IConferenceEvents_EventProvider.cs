/*
 * Exposes a COM object's connection-point events as ordinary .NET events. Each handler added to
 * any event gets its own sink helper, which is registered with the COM connection point through
 * Advise. Each removal finds the matching helper, unregisters it with Unadvise using the stored
 * cookie, and drops it from the list. The connection point and the helper list are set up lazily
 * by Init on the first add, through a weak reference to the container given to the constructor.
 * Every event shares that one connection point and one list under a lock on the provider instance,
 * and both return to null when the last helper goes.
 */
namespace MediaEngineLib
{
	using System.Runtime.InteropServices;
	using System.Collections;

	internal sealed partial class _IConferenceEvents_EventProvider : _IConferenceEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Weak reference to the container passed to the constructor, so this provider does not
		/// keep the COM object alive by itself. Init reads Target each time the connection point
		/// has to be found again, including after a full release.
		/// </summary>
		System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds the registered helpers for every event, in registration order. It is null before
		/// the first add and again after the last remove, and in the shown code it is null exactly
		/// when m_ConnectionPoint is null.
		/// </summary>
		System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point found by Init. A null value also serves as the "not set up" flag that
		/// each add accessor tests before calling Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Looks up the connection point for one outgoing interface and starts an empty helper
		/// list. The add accessors call it only inside the lock and only when m_ConnectionPoint is
		/// null, so both shared fields are set together.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// These 16 bytes form the interface identifier handed to FindConnectionPoint. The
			// Guid(byte[]) constructor requires exactly 16 bytes and throws ArgumentException for
			// any other length.
			System.Guid tmp = new System.Guid( new byte[]{0x53, 0xf3, 0xc0, 0xf9, 0x44, 0x53, 0x14, 0x49, 0xa1, 0x44,
                                                                  0x34, 0xb2, 0xe6, 0x84, 0x0a, 0x96});
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) (m_wkConnectionPointContainer.Target)).FindConnectionPoint( ref tmp, out pCP);
			// pCP is already declared as IConnectionPoint, so this cast is a no-op at run time.
			// The assignment publishes the lookup result to the shared field that add and remove
			// use.
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			// A new list is created on every Init, so helpers from an earlier round, which were
			// already unadvised, are never carried over into the new round.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The add accessor creates one sink helper per handler, advises it on the shared
		/// connection point, and records it. Every event below repeats this pattern and differs
		/// only in which delegate field of the helper is set.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnNewConferenceConnectionStateEventHandler OnNewConferenceConnectionState { add
		{
		    MediaEngineLib._IConferenceEvents_OnNewConferenceConnectionStateEventHandler eventSink = value;
			// Locks the provider instance. Adds and removes for all events read and write the same
			// two fields, so they must run one at a time.
			lock (this)
			{
				// Lazy setup happens here. Only the first add after construction, or the first add
				// after the last remove released the connection point, reaches Init.
				if (m_ConnectionPoint == null)
					Init();
				// A fresh helper is made for each call, even when the same handler is added twice.
				// Two adds give two helpers with two cookies, and two removes are then needed to
				// undo them.
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper as a sink with the COM connection point and returns
				// a cookie that identifies this registration. If Advise throws, the helper is
				// never added to the list, so the list holds only advised helpers.
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				// The cookie is stored on the helper because the remove accessor must pass exactly
				// this value to Unadvise to end the registration.
				eventSinkHelper.m_dwCookie = dwCookie;
				// Only this event's delegate field is assigned on the new helper. This event's
				// remove loop tests only that field, so helpers created through other events are
				// passed over as long as this field stays null on them.
				eventSinkHelper.m_OnNewConferenceConnectionStateDelegate = eventSink;
				// The helper is appended at the end. Because the remove loop scans from index 0,
				// it finds the earliest registration of a handler first.
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		// The remove accessor finds the first helper whose delegate for this event equals the
		// handler, unadvises it, and takes it out of the list. Removing a handler that was never
		// added, or removing while the list is null, changes nothing.
		remove
		{
		    MediaEngineLib._IConferenceEvents_OnNewConferenceConnectionStateEventHandler eventSink = value;
			lock (this)
			{
				// The list is null when nothing was ever added, or when the last helper was
				// already removed. In that state there is also no connection point, so there is
				// nothing to unadvise.
				if (m_aEventSinkHelpers != null)
				{
					// The count is read before any removal. The loop returns immediately after
					// removing an item, so this bound is never used against the shortened list.
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Delegate.Equals compares the delegate type, the target and the method. A
						// handler built again from the same instance method on the same object
						// therefore matches, even though it is a different delegate instance. The
						// null test skips helpers that belong to other events.
						if ((eventSinkHelper.m_OnNewConferenceConnectionStateDelegate != null) && eventSinkHelper.m_OnNewConferenceConnectionStateDelegate.Equals(eventSink))
						{
							// The helper leaves the list before Unadvise is called. Its cookie is
							// still readable afterwards because eventSinkHelper keeps the
							// reference.
							m_aEventSinkHelpers.RemoveAt( i) ;
							// Ends only this helper's registration, using the cookie saved at add
							// time. Every other helper keeps its own cookie and its own
							// registration.
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// iLast is the count before removal, so 1 means the list is now empty.
							// For example, with three helpers registered across any events, the
							// first two removals see 3 and then 2 and keep the connection point;
							// only the third sees 1 and releases it.
							if (iLast == 1)
							{
								// Releases the runtime callable wrapper's reference to the COM
								// connection point now, rather than leaving it to garbage
								// collection.
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								// Both shared fields go back to null together. This restores the
								// exact state the next add looks for before it calls Init.
								m_aEventSinkHelpers = null;
							}
							// Only the first match is removed. A handler added twice stays
							// registered once until it is removed a second time.
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Stores the OnPendingUserAction handler in its own helper's
		/// m_OnPendingUserActionDelegate. If another event already has a handler, the connection
		/// point exists and Init is skipped.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnPendingUserActionEventHandler OnPendingUserAction { add
		{
		    MediaEngineLib._IConferenceEvents_OnPendingUserActionEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnPendingUserActionDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		// Removing this handler can release the shared connection point. If its helper was the
		// only one left in the list, from any event, iLast is 1 and both shared fields become
		// null.
		remove
		{
		    MediaEngineLib._IConferenceEvents_OnPendingUserActionEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnPendingUserActionDelegate != null) && eventSinkHelper.m_OnPendingUserActionDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnUserActionComplete shares the connection point with every other event here, but each
		/// handler still gets its own Advise call and cookie. Three handlers spread over any events
		/// therefore mean three separate registrations.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnUserActionCompleteEventHandler OnUserActionComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnUserActionCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnUserActionCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnUserActionCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers added through other events have a null
						// m_OnUserActionCompleteDelegate, so this test skips them. Only helpers
						// made by the add accessor above can match.
						if ((eventSinkHelper.m_OnUserActionCompleteDelegate != null) && eventSinkHelper.m_OnUserActionCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnParticipantStateChanged add accessor calls Advise while it holds the provider
		/// lock. A concurrent remove on another event therefore cannot null m_ConnectionPoint
		/// between the Init check and the Advise call.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantStateChangedEventHandler OnParticipantStateChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantStateChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantStateChangedDelegate != null) && eventSinkHelper.m_OnParticipantStateChangedDelegate.Equals(eventSink))
						{
							// Worked case: with helpers [A, B, C] and B matching at index 1,
							// RemoveAt(1) leaves [A, C]. B's cookie is then unadvised, and because
							// iLast was 3 the connection point stays.
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The handler for OnParticipantLeaveConference is stored on the helper unchanged, with no
		/// wrapper around it. The remove accessor can therefore compare it directly against the
		/// delegate later passed in.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantLeaveConferenceEventHandler OnParticipantLeaveConference { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantLeaveConferenceEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantLeaveConferenceDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantLeaveConferenceEventHandler eventSink = value;
			lock (this)
			{
				// A remove on OnParticipantLeaveConference before any add on any event finds the
				// list null and returns. The connection point is null at that moment as well, so
				// nothing is touched.
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantLeaveConferenceDelegate != null) && eventSinkHelper.m_OnParticipantLeaveConferenceDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// For OnConferenceLockChanged, the cookie written to m_dwCookie is the only link between
		/// this helper and its COM registration. The list entry is what lets the remove accessor
		/// find that cookie again.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnConferenceLockChangedEventHandler OnConferenceLockChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnConferenceLockChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnConferenceLockChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnConferenceLockChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnConferenceLockChangedDelegate != null) && eventSinkHelper.m_OnConferenceLockChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Worked case: with one OnConferenceLockChanged helper and one
							// OnMuteAllChanged helper registered, removing this handler sees iLast
							// 2 and keeps the connection point. The OnMuteAllChanged helper is
							// still advised and needs it.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// If the add for OnActiveSpeakerChanged runs right after a full release, m_ConnectionPoint
		/// is null again. Init then looks up the connection point anew through the weak reference
		/// and starts a fresh list.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnActiveSpeakerChangedEventHandler OnActiveSpeakerChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnActiveSpeakerChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnActiveSpeakerChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnActiveSpeakerChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The match is checked only on helpers that have a non-null
						// m_OnActiveSpeakerChangedDelegate. A null handler passed to remove
						// therefore matches nothing, because the null check comes before Equals.
						if ((eventSinkHelper.m_OnActiveSpeakerChangedDelegate != null) && eventSinkHelper.m_OnActiveSpeakerChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adding the same OnMuteAllChanged handler twice gives two list entries with two cookies.
		/// The connection point will call both sinks until each one is removed.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnMuteAllChangedEventHandler OnMuteAllChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnMuteAllChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnMuteAllChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		// Each remove call on OnMuteAllChanged undoes at most one add. After two adds of the same
		// handler, the first remove takes the earlier helper and leaves the later one advised.
		remove
		{
		    MediaEngineLib._IConferenceEvents_OnMuteAllChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnMuteAllChangedDelegate != null) && eventSinkHelper.m_OnMuteAllChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnParticipantVideoBroadcastStateChanged uses
		/// m_OnParticipantVideoBroadcastStateChangedDelegate on its helper. Init runs only if no
		/// event currently has a registered helper.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler OnParticipantVideoBroadcastStateChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantVideoBroadcastStateChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantVideoBroadcastStateChangedDelegate != null) && eventSinkHelper.m_OnParticipantVideoBroadcastStateChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							// Unadvise must receive the cookie issued by the same connection
							// point. Because every helper was advised on the current
							// m_ConnectionPoint, and the list is recreated whenever that field is
							// replaced, each cookie in the list belongs to it.
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registers the OnParticipantSelfVideoVisibilityChanged handler. Advise is given the
		/// helper typed as object because IConnectionPoint.Advise takes the sink as an object.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler OnParticipantSelfVideoVisibilityChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantSelfVideoVisibilityChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantSelfVideoVisibilityChangedDelegate != null) && eventSinkHelper.m_OnParticipantSelfVideoVisibilityChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// When this remove empties the list, the connection point used by all
							// events is released. Any later add, whatever its event, must first go
							// through Init again.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnParticipantVideoLayoutChanged add accessor needs no null test on the list: it is
		/// created by Init in the same step as the connection point, so it is non-null here
		/// whenever m_ConnectionPoint is.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler OnParticipantVideoLayoutChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantVideoLayoutChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					// The loop index doubles as the RemoveAt position. The scan stops at the first
					// match, so indexes are never shifted under it.
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantVideoLayoutChangedDelegate != null) && eventSinkHelper.m_OnParticipantVideoLayoutChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adding to OnVideoLayoutModeChanged stores the delegate after Advise has returned the
		/// cookie. The helper is added to the list only after both values are set.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnVideoLayoutModeChangedEventHandler OnVideoLayoutModeChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnVideoLayoutModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnVideoLayoutModeChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnVideoLayoutModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnVideoLayoutModeChangedDelegate != null) && eventSinkHelper.m_OnVideoLayoutModeChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// For OnVideoLayoutModeChanged, release happens only on the list's
							// last entry, counted across all events. Emptying just this event's
							// handlers while others remain keeps the connection point.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnCustomVideoLayoutChanged handler is held strongly by its helper in the list until
		/// removal, Dispose or finalization. The provider keeps no other reference to it.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnCustomVideoLayoutChangedEventHandler OnCustomVideoLayoutChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnCustomVideoLayoutChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnCustomVideoLayoutChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnCustomVideoLayoutChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The comparison uses the handler value passed to remove. An anonymous
						// method added and later rebuilt as a new lambda generally does not
						// compare equal, so such a remove finds no match and returns.
						if ((eventSinkHelper.m_OnCustomVideoLayoutChangedDelegate != null) && eventSinkHelper.m_OnCustomVideoLayoutChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Every add accessor, OnParticipantTaggingSettingChanged included, appends exactly one
		/// helper and never removes one. So the list length equals the number of adds minus the
		/// number of successful removes since the last Init.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler OnParticipantTaggingSettingChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantTaggingSettingChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		// Removing an OnParticipantTaggingSettingChanged handler that was never added scans the
		// whole list without a match. The loop then ends, and the lock is released with the list
		// and connection point unchanged.
		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantTaggingSettingChangedDelegate != null) && eventSinkHelper.m_OnParticipantTaggingSettingChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnActiveSpeakerHighlightingSettingChanged follows the shared pattern. Its helper sets
		/// only m_OnActiveSpeakerHighlightingSettingChangedDelegate, which keeps it from being
		/// matched by any other event's remove loop.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler OnActiveSpeakerHighlightingSettingChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnActiveSpeakerHighlightingSettingChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnActiveSpeakerHighlightingSettingChangedDelegate != null) && eventSinkHelper.m_OnActiveSpeakerHighlightingSettingChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Worked case: a list of exactly one
							// OnActiveSpeakerHighlightingSettingChanged helper gives iLast 1.
							// After RemoveAt(0) and Unadvise, the connection point is released,
							// and both fields are nulled before the return.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registration for OnVideoLayoutsUpdated. A failure inside Init, such as a missing
		/// connection point for the identifier, propagates out of this accessor before any helper
		/// is created.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnVideoLayoutsUpdatedEventHandler OnVideoLayoutsUpdated { add
		{
		    MediaEngineLib._IConferenceEvents_OnVideoLayoutsUpdatedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnVideoLayoutsUpdatedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnVideoLayoutsUpdatedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnVideoLayoutsUpdatedDelegate != null) && eventSinkHelper.m_OnVideoLayoutsUpdatedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// The Unadvise call happens while the lock is held. No add on another
							// event can advise a new helper on this connection point in the middle
							// of the release that may follow.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnPartiallyInService gets its own helper and cookie like every other event. Its handler
		/// sits in m_OnPartiallyInServiceDelegate, the field tested by the remove loop just below.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnPartiallyInServiceEventHandler OnPartiallyInService { add
		{
		    MediaEngineLib._IConferenceEvents_OnPartiallyInServiceEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnPartiallyInServiceDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnPartiallyInServiceEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnPartiallyInServiceDelegate != null) && eventSinkHelper.m_OnPartiallyInServiceDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// With helpers [X, Y] and X matching here, iLast is 2. X is removed
							// and unadvised, Y stays advised, and the connection point is kept for
							// Y.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adding an OnBackInService handler after an OnPartiallyInService handler reuses the same
		/// connection point. The second add only calls Advise and appends a second helper.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnBackInServiceEventHandler OnBackInService { add
		{
		    MediaEngineLib._IConferenceEvents_OnBackInServiceEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnBackInServiceDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnBackInServiceEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// This test looks only at m_OnBackInServiceDelegate, so an
						// OnPartiallyInService helper in the same list never matches here, even
						// when both hold the same handler target.
						if ((eventSinkHelper.m_OnBackInServiceDelegate != null) && eventSinkHelper.m_OnBackInServiceDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnMuteParticipant add accessor creates its helper before calling Advise. The
		/// connection point is therefore given a fully constructed sink object.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnMuteParticipantEventHandler OnMuteParticipant { add
		{
		    MediaEngineLib._IConferenceEvents_OnMuteParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnMuteParticipantDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnMuteParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnMuteParticipantDelegate != null) && eventSinkHelper.m_OnMuteParticipantDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Release is tied to the list becoming empty, not to this event
							// running out of handlers. OnMuteParticipant handlers can all be gone
							// while the connection point stays up for other events.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registers an OnUnmuteParticipant handler, setting up the shared connection point first
		/// when the provider has none.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnUnmuteParticipantEventHandler OnUnmuteParticipant { add
		{
		    MediaEngineLib._IConferenceEvents_OnUnmuteParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnUnmuteParticipantDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnUnmuteParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// A match requires the stored OnUnmuteParticipant delegate and the
						// argument to be equal delegates. A different handler of the same type,
						// for example one bound to another object, is skipped.
						if ((eventSinkHelper.m_OnUnmuteParticipantDelegate != null) && eventSinkHelper.m_OnUnmuteParticipantDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnUnmuteParticipantMicrophone is a separate event from OnUnmuteParticipant, with its own
		/// delegate type and its own helper field. Handlers for the two are registered and removed
		/// independently.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler OnUnmuteParticipantMicrophone { add
		{
		    MediaEngineLib._IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnUnmuteParticipantMicrophoneDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnUnmuteParticipantMicrophoneDelegate != null) && eventSinkHelper.m_OnUnmuteParticipantMicrophoneDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							// Unadvise runs only after a match is found. A remove call with no
							// matching helper never calls into the COM connection point.
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnHoldParticipant add accessor writes only to fields of the new helper and appends
		/// it to the list. It reads m_ConnectionPoint only to call Advise, which is why it holds
		/// the lock around the whole sequence.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnHoldParticipantEventHandler OnHoldParticipant { add
		{
		    MediaEngineLib._IConferenceEvents_OnHoldParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnHoldParticipantDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnHoldParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnHoldParticipantDelegate != null) && eventSinkHelper.m_OnHoldParticipantDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Example: helpers from OnHoldParticipant and OnResumeParticipant, one
							// each. Removing the OnHoldParticipant one sees iLast 2 and keeps the
							// connection point; removing the OnResumeParticipant one next sees 1
							// and releases it.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adds an OnResumeParticipant handler with its own cookie. The cookie's value comes from
		/// the connection point, and the code treats it as opaque, only storing it and passing it
		/// back.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnResumeParticipantEventHandler OnResumeParticipant { add
		{
		    MediaEngineLib._IConferenceEvents_OnResumeParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnResumeParticipantDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnResumeParticipantEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Only helpers created by the OnResumeParticipant add accessor carry a
						// non-null m_OnResumeParticipantDelegate, so this scan effectively
						// searches that event's registrations alone.
						if ((eventSinkHelper.m_OnResumeParticipantDelegate != null) && eventSinkHelper.m_OnResumeParticipantDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnParticipantAudioModeChanged handler lands in
		/// m_OnParticipantAudioModeChangedDelegate. The helper itself is what the connection point
		/// holds as its sink.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantAudioModeChangedEventHandler OnParticipantAudioModeChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantAudioModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantAudioModeChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantAudioModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantAudioModeChangedDelegate != null) && eventSinkHelper.m_OnParticipantAudioModeChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// The iLast test counts helpers from every event. An empty list here
							// means no event has any registered handler left, so the connection
							// point has no remaining sinks from this provider.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registers an OnParticipantVideoModeChanged handler. After Dispose, m_ConnectionPoint is
		/// whatever EventProviderRelease.Release left in it, and the null test decides whether Init
		/// runs again.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantVideoModeChangedEventHandler OnParticipantVideoModeChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantVideoModeChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Searches for the OnParticipantVideoModeChanged handler from the oldest
						// registration to the newest.
						if ((eventSinkHelper.m_OnParticipantVideoModeChangedDelegate != null) && eventSinkHelper.m_OnParticipantVideoModeChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnParticipantPresentationModeChanged handlers are advised one by one, each with a
		/// separate cookie, so removing one never disturbs another handler of this or any other
		/// event.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantPresentationModeChangedEventHandler OnParticipantPresentationModeChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantPresentationModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantPresentationModeChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantPresentationModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantPresentationModeChangedDelegate != null) && eventSinkHelper.m_OnParticipantPresentationModeChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Releasing the connection point here ends this provider's hold on it.
							// A later add does not reuse this object; it runs Init and gets the
							// connection point again from the container.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adds an OnParticipantTextModeChanged handler under the provider-wide lock, the same lock
		/// taken by every other add and remove.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantTextModeChangedEventHandler OnParticipantTextModeChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTextModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantTextModeChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTextModeChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The null check guards the Equals call, because helpers of other events
						// leave m_OnParticipantTextModeChangedDelegate unset.
						if ((eventSinkHelper.m_OnParticipantTextModeChangedDelegate != null) && eventSinkHelper.m_OnParticipantTextModeChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnParticipantAudioMuteNotificationComplete registration, one helper and one Advise per
		/// handler. The list entry lasts until a matching remove, Dispose or finalization.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler OnParticipantAudioMuteNotificationComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantAudioMuteNotificationCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantAudioMuteNotificationCompleteDelegate != null) && eventSinkHelper.m_OnParticipantAudioMuteNotificationCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// After release, the helper reference in eventSinkHelper is the last
							// one this accessor holds to the removed entry. Nothing in the
							// provider refers to it once the method returns.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnParticipantVideoMuteNotificationComplete is kept separate from the audio variant above
		/// through its own delegate type and its own helper field.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler OnParticipantVideoMuteNotificationComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantVideoMuteNotificationCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The first OnParticipantVideoMuteNotificationComplete helper equal to the
						// handler is chosen. Later duplicates of the same handler stay in the
						// list.
						if ((eventSinkHelper.m_OnParticipantVideoMuteNotificationCompleteDelegate != null) && eventSinkHelper.m_OnParticipantVideoMuteNotificationCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// The OnParticipantLocalRecordingNotificationComplete add accessor can be the one that
		/// brings the provider out of its empty state; whichever event adds first triggers Init.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler OnParticipantLocalRecordingNotificationComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantLocalRecordingNotificationCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantLocalRecordingNotificationCompleteDelegate != null) && eventSinkHelper.m_OnParticipantLocalRecordingNotificationCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Example: if this event's handler was added once and no other event
							// has handlers, iLast is 1. Removing it releases the connection point
							// and nulls the list.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registers an OnParticipantClickComplete handler on the shared connection point, which is
		/// created lazily if absent.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantClickCompleteEventHandler OnParticipantClickComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantClickCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantClickCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantClickCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// A helper made by another event is skipped by this null test, so one
						// remove never takes out a registration belonging to a different event.
						if ((eventSinkHelper.m_OnParticipantClickCompleteDelegate != null) && eventSinkHelper.m_OnParticipantClickCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnSetParticipantLanguageComplete uses m_OnSetParticipantLanguageCompleteDelegate. As
		/// with every event, the handler is stored only after Advise has succeeded.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler OnSetParticipantLanguageComplete { add
		{
		    MediaEngineLib._IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnSetParticipantLanguageCompleteDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnSetParticipantLanguageCompleteDelegate != null) && eventSinkHelper.m_OnSetParticipantLanguageCompleteDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// The release branch is reached only from inside the match block. A
							// remove that finds nothing never releases the connection point, even
							// when the list holds one entry.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adds an OnParticipantSpeakingLanguageChanged handler; each call appends one helper and
		/// one registration.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler OnParticipantSpeakingLanguageChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantSpeakingLanguageChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Equality, not reference identity, decides the match here, through
						// Delegate.Equals on the stored OnParticipantSpeakingLanguageChanged
						// delegate.
						if ((eventSinkHelper.m_OnParticipantSpeakingLanguageChangedDelegate != null) && eventSinkHelper.m_OnParticipantSpeakingLanguageChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnParticipantTranslationLanguageChanged handlers share the connection point with the
		/// speaking and transcription language events around it, each event keeping its own helper
		/// field.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler OnParticipantTranslationLanguageChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantTranslationLanguageChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantTranslationLanguageChangedDelegate != null) && eventSinkHelper.m_OnParticipantTranslationLanguageChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							// Uses the cookie saved when this particular helper was advised. A
							// duplicate handler added later has its own cookie and stays
							// registered.
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Registration for OnParticipantTranscriptionLanguageChanged; the helper's
		/// m_OnParticipantTranscriptionLanguageChangedDelegate receives the handler.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler OnParticipantTranscriptionLanguageChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnParticipantTranscriptionLanguageChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnParticipantTranscriptionLanguageChangedDelegate != null) && eventSinkHelper.m_OnParticipantTranscriptionLanguageChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// When iLast is 1, this was the sole remaining helper across all
							// events, so the connection point and the list are both cleared.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// Adds an OnRecordingStateChanged handler, advising a new helper and recording its cookie
		/// for a later Unadvise.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnRecordingStateChangedEventHandler OnRecordingStateChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnRecordingStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnRecordingStateChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnRecordingStateChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The match targets only m_OnRecordingStateChangedDelegate, so handlers of
						// other events with the same target object are left alone.
						if ((eventSinkHelper.m_OnRecordingStateChangedDelegate != null) && eventSinkHelper.m_OnRecordingStateChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnConferenceEnded registration follows the same steps: lazy Init, a new helper, Advise,
		/// store the cookie and the delegate, then append to the list.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnConferenceEndedEventHandler OnConferenceEnded { add
		{
		    MediaEngineLib._IConferenceEvents_OnConferenceEndedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnConferenceEndedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnConferenceEndedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnConferenceEndedDelegate != null) && eventSinkHelper.m_OnConferenceEndedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// Example: if OnConferenceEnded and OnPresenterChanged each have one
							// handler, removing this one sees iLast 2. The connection point stays
							// until the OnPresenterChanged handler is removed too.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}

		/// <summary>
		/// OnPresenterChanged is the last event here and uses the same add pattern, storing the
		/// handler in m_OnPresenterChangedDelegate.
		/// </summary>
		public event MediaEngineLib._IConferenceEvents_OnPresenterChangedEventHandler OnPresenterChanged { add
		{
		    MediaEngineLib._IConferenceEvents_OnPresenterChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_IConferenceEvents_SinkHelper eventSinkHelper = new _IConferenceEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise( (object)eventSinkHelper, out dwCookie) ;
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_OnPresenterChangedDelegate = eventSink;
				m_aEventSinkHelpers.Add( (object)eventSinkHelper) ;
			}
		}

		remove
		{
		    MediaEngineLib._IConferenceEvents_OnPresenterChangedEventHandler eventSink = value;
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int iLast = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iLast; i++)
					{
						_IConferenceEvents_SinkHelper eventSinkHelper = (_IConferenceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((eventSinkHelper.m_OnPresenterChangedDelegate != null) && eventSinkHelper.m_OnPresenterChangedDelegate.Equals(eventSink))
						{
							m_aEventSinkHelpers.RemoveAt( i) ;
							m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie) ;
							// The final remove pattern: release the connection point only when the
							// list had one entry before this removal, then clear both shared
							// fields.
							if (iLast == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint) ;
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							return;
						}	
					}
				}
			}
		}
		}
		/// <summary>
		/// The constructor only records a weak reference and does not contact the COM object until
		/// the first add calls Init. The cast below throws InvalidCastException if the container
		/// does not implement IConnectionPointContainer.
		/// </summary>
		public _IConferenceEvents_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}
		/// <summary>
		/// The finalizer passes both shared fields by reference to EventProviderRelease.Release.
		/// Helpers and the connection point still held when the provider is collected therefore go
		/// through the same release path as in Dispose.
		/// </summary>
		~_IConferenceEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
		/// <summary>
		/// Dispose makes the same release call and then suppresses finalization, so the runtime
		/// does not run the finalizer's release call again for this instance.
		/// </summary>
		public void Dispose() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); System.GC.SuppressFinalize(this); }
	}
}

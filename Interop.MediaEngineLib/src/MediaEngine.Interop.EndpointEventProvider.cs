/*
 * Connects .NET event handlers to the notifications of a COM object that exposes connection
 * points. Each of the 27 events follows one pattern: its add accessor wraps the handler in a new
 * sink helper, registers that helper with the connection point through Advise and keeps it in a
 * shared list with its cookie, and its remove accessor finds the first helper holding an equal
 * handler, unregisters it with Unadvise and drops it from the list. The connection point and the
 * helper list are shared by every event, created lazily by Init on the first add and released and
 * nulled when the last helper is removed, so a later add starts over with Init. All add and remove
 * work runs under a lock on the instance. The constructor only records the container weakly, and
 * Dispose or the finalizer hand both shared fields to EventProviderRelease.Release.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.InteropServices;
    internal sealed partial class _IEndpointEvents_EventProvider : _IEndpointEvents_Event, System.IDisposable {
        /// <summary>
        /// Weak reference to the connection-point container given to the constructor; Init reads
        /// its Target each time it has to find the connection point, so this provider does not by
        /// itself keep the COM object reachable. The false argument makes it a short weak
        /// reference, which stops tracking the object once it becomes eligible for finalization.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One entry per successful add across all events, in subscription order; each entry is a
        /// sink helper holding the cookie returned by Advise and the one handler it was created
        /// for. The list is null until the first add calls Init and is set back to null when the
        /// last entry is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, shared by every event. Null means either Init
        /// has not run yet or the connection point was released after the last unsubscription;
        /// every add accessor tests this null to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point through the weakly held container and starts an empty
        /// helper list. Only the add accessors call it, while holding the lock and only when
        /// m_ConnectionPoint is null, so the list and the connection point always come into
        /// existence together.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // These 16 bytes form the interface identifier that FindConnectionPoint is asked for;
            // Guid(byte[]) requires exactly 16 bytes and takes them in its own field order, so the
            // array must not be reordered or shortened.
            System.Guid GUID = new System.Guid(new byte[] {114, 206, 218, 110, 154, 120, 82, 66, 160, 0, 198, 87, 87, 98, 78, 156});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref GUID, out pCPOut);
            // Assigned only after FindConnectionPoint returns; if the lookup throws, the exception
            // leaves the add accessor, m_ConnectionPoint stays null, the list is not created, and
            // the next add tries Init again.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCPOut));
            // Creating the list here rather than in the constructor keeps it non-null exactly
            // while a connection point is held; the remove accessors treat a null list as meaning
            // nothing is subscribed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Every subscription gets its own sink helper and its own Advise call, so adding two
        /// networking-state handlers produces two helpers with two distinct cookies rather than one
        /// combined multicast delegate.
        /// </summary>
        public event _IEndpointEvents_OnNetworkingStateEventHandler OnNetworkingState { add {
            _IEndpointEvents_OnNetworkingStateEventHandler eventHandler = value;
            // The same instance lock guards every add and remove accessor in the class, because
            // all events share m_ConnectionPoint and m_aEventSinkHelpers; it keeps the lazy Init,
            // the Advise call and the list update from interleaving with another thread's removal.
            lock (this)             {
                // Null here means either no add has happened since construction or the last helper
                // was removed and the connection point released; in both cases Init finds the
                // connection point again and creates an empty list.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new helper per add; helpers are never reused, so each one maps to exactly one
                // cookie and one handler.
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM object as its sink and returns the cookie for
                // this connection. If Advise throws, the helper is never stored in the list, so
                // remove has nothing to find for it.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only value Unadvise needs later; the remove accessor reads it
                // back from this helper.
                helper.m_dwCookie = cookie;
                // Only the networking-state delegate of this helper is assigned, which is how the
                // remove accessor tells this event's helpers apart from those of other events
                // sharing the list.
                helper.m_OnNetworkingStateDelegate = eventHandler;
                // Appended at the end, so the list keeps subscription order and the remove scan
                // reaches the earliest matching subscription first.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Undoes one subscription for the given handler: the first helper whose networking-state
        // delegate equals value. Further duplicates of the same handler stay subscribed, and a
        // handler that was never added is ignored without error.
        remove {
            _IEndpointEvents_OnNetworkingStateEventHandler eventHandler = value;
            lock (this)             {
                // A null list means nothing has been added since construction or since the last
                // release, so removal does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read once before the loop; it serves as the loop bound and,
                    // after a removal, as the test for whether the list held only this helper.
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    // Guards the do-while, whose body would otherwise read element 0 of an empty
                    // list.
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            // Only a helper whose networking-state delegate is non-null and equal
                            // to value matches; helpers added by other events' accessors never had
                            // this field assigned by this class. Delegate Equals compares type,
                            // target and method, so a new delegate built from the same instance
                            // method matches the stored one.
                            if (((helper.m_OnNetworkingStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnNetworkingStateDelegate.Equals(eventHandler)))) {
                                // Example: list [A for SIP registration, B for networking],
                                // removing B's handler: count is 2, index 0 fails the test, index
                                // 1 matches, RemoveAt(1) leaves [A] and Unadvise receives B's
                                // cookie.
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                // The helper leaves the list before Unadvise is called, so if
                                // Unadvise throws, the list is already one shorter when the
                                // exception leaves the accessor.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // helperCount was read before RemoveAt, so a value of 1 means the
                                // list is now empty. Example: one subscription in total, count 1,
                                // and after its removal the connection point is released and both
                                // shared fields become null.
                                if ((helperCount <= 1)) {
                                    // ReleaseComObject drops the runtime callable wrapper's
                                    // reference to the connection point; the field is nulled right
                                    // after so no accessor touches the released object and the
                                    // next add runs Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaving at the first match means the stale helperCount and the
                                // indices shifted by RemoveAt are never used again.
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Same subscribe pattern as OnNetworkingState; if another event already triggered Init,
        /// the existing connection point is reused and only a new Advise is made for this handler.
        /// </summary>
        public event _IEndpointEvents_OnSIPRegistrationStateEventHandler OnSIPRegistrationState { add {
            _IEndpointEvents_OnSIPRegistrationStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the SIP registration slot is filled, so this helper is invisible to every
                // other event's remove scan.
                helper.m_OnSIPRegistrationStateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Example of duplicates: the same handler added twice gives [H1, H2]; the first removal
        // sees count 2, matches H1 and keeps the connection point, and a second removal sees count
        // 1, matches H2 and releases it.
        remove {
            _IEndpointEvents_OnSIPRegistrationStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnSIPRegistrationStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnSIPRegistrationStateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Because helpers for all events share one list, this test only
                                // fires when this helper was the last subscription of any kind,
                                // not merely the last SIP registration subscription.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// When this is the first subscription to any event, the lock, the null test and Init run
        /// before the first Advise; later adds only Advise and append.
        /// </summary>
        public event _IEndpointEvents_OnH323RegistrationStateEventHandler OnH323RegistrationState { add {
            _IEndpointEvents_OnH323RegistrationStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The H.323 registration slot is the one this event's remove accessor compares
                // against value.
                helper.m_OnH323RegistrationStateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // If value was never added, or was added to a different event, the loop runs to
        // helperCount without a match and the list and connection point are left untouched.
        remove {
            _IEndpointEvents_OnH323RegistrationStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnH323RegistrationStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnH323RegistrationStateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: list [N, H, S] with H for this event; count is 3, so
                                // after removing H the list becomes [N, S] and the shared
                                // connection point stays in use by the other two.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Each add costs one COM Advise round trip, made while the instance lock is held, so
        /// concurrent adds and removes on any event wait for it.
        /// </summary>
        public event _IEndpointEvents_OnCertificateRetrievalStateEventHandler OnCertificateRetrievalState { add {
            _IEndpointEvents_OnCertificateRetrievalStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the handler in the certificate-retrieval slot; the cookie was assigned
                // just before, so the helper is complete when it joins the list.
                helper.m_OnCertificateRetrievalStateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Runs entirely under the lock, so no add on another thread can slip in between RemoveAt,
        // Unadvise and the release of the connection point.
        remove {
            _IEndpointEvents_OnCertificateRetrievalStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnCertificateRetrievalStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnCertificateRetrievalStateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // When this branch runs, the list is set to null rather than left
                                // empty, so later removes take the null-list shortcut until an add
                                // calls Init again.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Subscribing after a full release re-reads the weak reference inside Init, so the
        /// connection point is looked up afresh on the same container.
        /// </summary>
        public event _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler OnDeviceAvailabilityChanged { add {
            _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the device-availability slot is set; helpers are keyed by which slot is
                // non-null plus delegate equality.
                helper.m_OnDeviceAvailabilityChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // A delegate of another type built from the same method does not compare equal, so a
        // handler attached to a different event cannot be removed through this accessor.
        remove {
            _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            // Convert.ToBoolean on a bool returns it unchanged; the match depends
                            // only on the null check and delegate equality.
                            if (((helper.m_OnDeviceAvailabilityChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnDeviceAvailabilityChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Two different handlers added here create two helpers, and raising this event from the
        /// COM side reaches each through its own sink connection.
        /// </summary>
        public event _IEndpointEvents_OnDeviceSelectionChangedEventHandler OnDeviceSelectionChanged { add {
            _IEndpointEvents_OnDeviceSelectionChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The device-selection slot set here is the only field the matching remove
                // accessor inspects.
                helper.m_OnDeviceSelectionChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Scans from index 0, so with [X, Y] both holding equal handlers for this event, X is the
        // one removed and Y stays advised.
        remove {
            _IEndpointEvents_OnDeviceSelectionChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnDeviceSelectionChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnDeviceSelectionChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a single device-selection subscription and nothing
                                // else: count 1, the helper is removed and unadvised, then the
                                // connection point is released and both shared fields are cleared.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Same lazy pattern; the add does not check for an existing equal handler, so re-adding
        /// one already present creates another helper and another Advise.
        /// </summary>
        public event _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler OnDeviceEnumerationFinished { add {
            _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The cookie is assigned before the handler and the list entry; the helper reaches
                // the list only once both are set.
                helper.m_OnDeviceEnumerationFinishedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removing a handler that was added twice needs two removals, one per helper, before both
        // COM connections are closed.
        remove {
            _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnDeviceEnumerationFinishedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnDeviceEnumerationFinishedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Uses the count from before RemoveAt; with [P, Q] and Q removed,
                                // count is 2, so nothing is released and P keeps the connection
                                // alive.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Every add appends a helper even for the same handler, so the list length equals the
        /// number of successful adds minus successful removes.
        /// </summary>
        public event _IEndpointEvents_OnDevicePnpEventEventHandler OnDevicePnpEvent { add {
            _IEndpointEvents_OnDevicePnpEventEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Assigning a null value here still performs Advise and stores a helper whose
                // device PnP slot is null; the remove scan skips null slots, so removing null
                // never matches it.
                helper.m_OnDevicePnpEventDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removal only looks at helpers; it does not call Init, so removing before any add neither
        // finds the connection point nor creates a list.
        remove {
            _IEndpointEvents_OnDevicePnpEventEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnDevicePnpEventDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnDevicePnpEventDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A count of 1 means the list held only this helper before
                                // RemoveAt, so after it the list is empty and the shared COM
                                // objects are given up.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The handler is not invoked here; it is only stored in the helper, which the COM object
        /// calls through the connection created by Advise.
        /// </summary>
        public event _IEndpointEvents_OnAudioInputVolumeChangedEventHandler OnAudioInputVolumeChanged { add {
            _IEndpointEvents_OnAudioInputVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored in the audio-input-volume slot; no other slot of this helper is assigned
                // by this accessor.
                helper.m_OnAudioInputVolumeChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Example with three helpers [V1, M, V2], V1 and V2 holding equal handlers for this event:
        // index 0 matches, V1 is removed and unadvised, [M, V2] remain and the loop stops.
        remove {
            _IEndpointEvents_OnAudioInputVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnAudioInputVolumeChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnAudioInputVolumeChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count captured as 3 in that example, so no release happens; only
                                // removing the last remaining helper of any event clears the
                                // shared fields.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Shares one connection point with all other events; only the sink helper and its cookie
        /// are specific to this subscription.
        /// </summary>
        public event _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler OnAudioOutputVolumeChanged { add {
            _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Filling the audio-output-volume slot is what lets the matching remove accessor
                // recognise this helper later.
                helper.m_OnAudioOutputVolumeChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // The index runs 0 up to helperCount - 1; a match at the last index still removes it,
        // unadvises it and applies the release test.
        remove {
            _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnAudioOutputVolumeChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnAudioOutputVolumeChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // If this was the only helper, the connection point goes through
                                // ReleaseComObject before being nulled; the helper itself was
                                // already taken off the list.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The lock is held through Init, Advise and Add, so another thread sees either no helper
        /// for this handler or a fully advised one in the list.
        /// </summary>
        public event _IEndpointEvents_OnRingingVolumeChangedEventHandler OnRingingVolumeChanged { add {
            _IEndpointEvents_OnRingingVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets the ringing-volume slot only.
                helper.m_OnRingingVolumeChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Nothing is thrown when no match exists; callers cannot tell from this accessor whether a
        // subscription was actually removed.
        remove {
            _IEndpointEvents_OnRingingVolumeChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnRingingVolumeChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnRingingVolumeChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: [R] only, count 1, R matches: removed, its cookie
                                // passed to Unadvise, then the connection point is released and
                                // the fields become null.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Subscribing here after an earlier full release restarts from Init, because the release
        /// left m_ConnectionPoint null.
        /// </summary>
        public event _IEndpointEvents_OnOffHookEventHandler OnOffHook { add {
            _IEndpointEvents_OnOffHookEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The off-hook slot assigned here is compared with value by the remove accessor.
                helper.m_OnOffHookDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Only the first equal delegate found is removed, matching C# event semantics of removing
        // one occurrence per unsubscription.
        remove {
            _IEndpointEvents_OnOffHookEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnOffHookDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnOffHookDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // helperCount reflects the list before removal; 1 means empty now.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Like every add accessor here, it creates one helper and one COM connection per call.
        /// </summary>
        public event _IEndpointEvents_OnRedialEventHandler OnRedial { add {
            _IEndpointEvents_OnRedialEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The redial slot is the one this event's remove accessor checks.
                helper.m_OnRedialDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // With a null list this accessor returns immediately, also after the last subscription of
        // any event has been removed.
        remove {
            _IEndpointEvents_OnRedialEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnRedialDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnRedialDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Once this releases the connection point, any later add of any
                                // event runs Init again before its Advise.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The helper list can mix helpers from several events; this accessor fills only the
        /// audio-input-mute slot of its new helper.
        /// </summary>
        public event _IEndpointEvents_OnAudioInputMuteEventHandler OnAudioInputMute { add {
            _IEndpointEvents_OnAudioInputMuteEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored after the cookie; the remove accessor pairs this delegate with that
                // cookie for Unadvise.
                helper.m_OnAudioInputMuteDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removes at most one helper per call, the first whose audio-input-mute delegate equals
        // value.
        remove {
            _IEndpointEvents_OnAudioInputMuteEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnAudioInputMuteDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnAudioInputMuteDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: [K, L] with L the match: count 2, L removed and
                                // unadvised, the connection point stays because K is still listed.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Same pattern: lazy Init under the lock, one Advise per handler, helper appended with its
        /// cookie.
        /// </summary>
        public event _IEndpointEvents_OnAudioOutputMuteEventHandler OnAudioOutputMute { add {
            _IEndpointEvents_OnAudioOutputMuteEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the audio-output-mute slot is assigned here.
                helper.m_OnAudioOutputMuteDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Equality is by delegate value, so passing the same method group used in the add is
        // enough to find the stored helper.
        remove {
            _IEndpointEvents_OnAudioOutputMuteEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnAudioOutputMuteDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnAudioOutputMuteDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The release happens inside the lock, so no add can Advise
                                // against the connection point while it is being released.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// A handler added here is matched on removal by its mailbox-state slot, independent of
        /// helpers for other events in the same list.
        /// </summary>
        public event _IEndpointEvents_OnMailboxStateChangedEventHandler OnMailboxStateChanged { add {
            _IEndpointEvents_OnMailboxStateChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Mailbox-state slot assigned; cookie already set above.
                helper.m_OnMailboxStateChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Skips helpers whose mailbox-state slot is null before calling Equals, so Equals is only
        // ever called on a stored delegate.
        remove {
            _IEndpointEvents_OnMailboxStateChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnMailboxStateChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnMailboxStateChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: the list held [Z] only, so count 1; after removal both
                                // shared fields are null and the next remove on any event returns
                                // at the null-list test.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Each successful add leaves exactly one new entry at the end of the shared list.
        /// </summary>
        public event _IEndpointEvents_OnMailboxUpdateEventHandler OnMailboxUpdate { add {
            _IEndpointEvents_OnMailboxUpdateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The mailbox-update slot is the one compared in this event's remove accessor.
                helper.m_OnMailboxUpdateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // The do-while runs at least once only because of the 0 < helperCount guard below it; an
        // empty, non-null list is skipped.
        remove {
            _IEndpointEvents_OnMailboxUpdateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnMailboxUpdateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnMailboxUpdateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Reached only on a match; a scan that finds nothing never
                                // releases the connection point, even if the list is empty.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// If Init throws here, the handler is not subscribed and the exception propagates to the
        /// caller of +=.
        /// </summary>
        public event _IEndpointEvents_OnMailboxServerChangedEventHandler OnMailboxServerChanged { add {
            _IEndpointEvents_OnMailboxServerChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets the mailbox-server slot.
                helper.m_OnMailboxServerChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Matches the earliest helper holding an equal mailbox-server delegate; later duplicates
        // keep their connections.
        remove {
            _IEndpointEvents_OnMailboxServerChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnMailboxServerChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnMailboxServerChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Applies the shared release rule: the connection point goes only
                                // when the removed helper was the sole entry in the list.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// One COM connection per handler means the COM object calls each subscribed sink
        /// separately when it raises this event.
        /// </summary>
        public event _IEndpointEvents_OnIceStateChangedEventHandler OnIceStateChanged { add {
            _IEndpointEvents_OnIceStateChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The ICE state slot is what identifies this helper to the matching remove
                // accessor.
                helper.m_OnIceStateChangedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Example: [I1, I2] with different handlers, removing I2's: index 0 fails Equals, index 1
        // matches, [I1] remains advised.
        remove {
            _IEndpointEvents_OnIceStateChangedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnIceStateChangedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnIceStateChangedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // In that example count is 2, so the connection point stays;
                                // removing I1 afterwards sees count 1 and releases it.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The add does not check whether the same handler is already subscribed; each call makes
        /// another connection and helper.
        /// </summary>
        public event _IEndpointEvents_OnIncomingCallEventHandler OnIncomingCall { add {
            _IEndpointEvents_OnIncomingCallEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the incoming-call slot is filled in this helper.
                helper.m_OnIncomingCallDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // A null value never matches, because helpers with a null incoming-call slot are skipped
        // and a stored non-null delegate does not equal null.
        remove {
            _IEndpointEvents_OnIncomingCallEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnIncomingCallDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnIncomingCallDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a lone incoming-call subscription: count 1, helper
                                // removed, cookie unadvised, then the connection point is released
                                // and both fields cleared.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Like the other add accessors, it ties the new helper to the shared connection point
        /// through Advise before the list records it.
        /// </summary>
        public event _IEndpointEvents_OnOutgoingCallEventHandler OnOutgoingCall { add {
            _IEndpointEvents_OnOutgoingCallEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Outgoing-call slot set after the cookie.
                helper.m_OnOutgoingCallDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Stops at the first equal outgoing-call delegate; remaining helpers keep their positions
        // after RemoveAt shifts the later ones down by one.
        remove {
            _IEndpointEvents_OnOutgoingCallEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnOutgoingCallDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnOutgoingCallDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count before removal decides the release, so a list of one goes
                                // straight to ReleaseComObject and nulling.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// When the list is null because everything was unsubscribed, this add goes through Init
        /// and starts a new list.
        /// </summary>
        public event _IEndpointEvents_OnNewCallAllowedStateEventHandler OnNewCallAllowedState { add {
            _IEndpointEvents_OnNewCallAllowedStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The new-call-allowed-state slot is the one this event's remove accessor
                // compares.
                helper.m_OnNewCallAllowedStateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removing a handler that is not present leaves every helper and the connection point as
        // they were.
        remove {
            _IEndpointEvents_OnNewCallAllowedStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnNewCallAllowedStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnNewCallAllowedStateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: [C] for this event only, count 1: after RemoveAt the
                                // list is empty and the shared objects are released.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The Advise for this event goes to the same connection point as every other event's
        /// Advise.
        /// </summary>
        public event _IEndpointEvents_OnIncomingCSTASessionEventHandler OnIncomingCSTASession { add {
            _IEndpointEvents_OnIncomingCSTASessionEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the incoming CSTA session slot is assigned.
                helper.m_OnIncomingCSTASessionDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Each call removes at most one helper, scanning from the oldest subscription.
        remove {
            _IEndpointEvents_OnIncomingCSTASessionEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnIncomingCSTASessionDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnIncomingCSTASessionDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Fires only when the removed helper was the only entry of any
                                // event in the list.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Lazy initialization and per-handler Advise, as for every other event in this class.
        /// </summary>
        public event _IEndpointEvents_OnNewConferenceAllowedStateEventHandler OnNewConferenceAllowedState { add {
            _IEndpointEvents_OnNewConferenceAllowedStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // New-conference-allowed-state slot set here, after the cookie from Advise.
                helper.m_OnNewConferenceAllowedStateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Example: [A, B, C] where C matches: indices 0 and 1 fail, C is removed at index 2 and
        // unadvised, and count 3 keeps the connection point.
        remove {
            _IEndpointEvents_OnNewConferenceAllowedStateEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnNewConferenceAllowedStateDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnNewConferenceAllowedStateDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Release and nulling happen together so that m_ConnectionPoint
                                // and m_aEventSinkHelpers are both null or both set outside the
                                // lock.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Each add on this event increases the shared list by one helper with its own cookie.
        /// </summary>
        public event _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler OnIncomingInvitationToConference { add {
            _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The conference-invitation slot is the one compared on removal.
                helper.m_OnIncomingInvitationToConferenceDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removal searches only the conference-invitation slot, so the same method subscribed to
        // another event is unaffected.
        remove {
            _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnIncomingInvitationToConferenceDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnIncomingInvitationToConferenceDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A count of 1 before removal means this was the final
                                // subscription of the whole provider.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Same lazy Init and one Advise per handler under the shared lock.
        /// </summary>
        public event _IEndpointEvents_OnCalledIntoConferenceEventHandler OnCalledIntoConference { add {
            _IEndpointEvents_OnCalledIntoConferenceEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets the called-into-conference slot.
                helper.m_OnCalledIntoConferenceDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // After a full release the list is null and this accessor returns at once until a new add
        // recreates it.
        remove {
            _IEndpointEvents_OnCalledIntoConferenceEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnCalledIntoConferenceDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnCalledIntoConferenceDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: [Q] only: removed and unadvised, then the connection
                                // point is released and both fields nulled.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// The last event follows the same pattern: new helper, Advise, cookie stored, handler
        /// stored, helper appended.
        /// </summary>
        public event _IEndpointEvents_OnConferenceServiceProvisionedEventHandler OnConferenceServiceProvisioned { add {
            _IEndpointEvents_OnConferenceServiceProvisionedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IEndpointEvents_SinkHelper helper = new _IEndpointEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the conference-service-provisioned handler in its own slot.
                helper.m_OnConferenceServiceProvisionedDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        // Removes the first helper whose conference-service-provisioned delegate equals value,
        // then unadvises its cookie.
        remove {
            _IEndpointEvents_OnConferenceServiceProvisionedEventHandler eventHandler = value;
            lock (this)             {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIdx = 0;
                    if ((0 < helperCount)) {
                        do {
                            _IEndpointEvents_SinkHelper helper = ((_IEndpointEvents_SinkHelper)(this.m_aEventSinkHelpers[helperIdx]));
                            if (((helper.m_OnConferenceServiceProvisionedDelegate != null) 
                                        && System.Convert.ToBoolean(helper.m_OnConferenceServiceProvisionedDelegate.Equals(eventHandler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(helperIdx);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The shared release rule again: only when this helper was the
                                // single entry does the connection point get released.
                                if ((helperCount <= 1)) {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIdx = (helperIdx + 1);
                        }
                        while ((helperIdx < helperCount));
                    }
                }
            }
        }
        }
        /// <summary>
        /// Records the container without touching the COM object further; no connection point is
        /// looked up until the first add. The cast throws InvalidCastException if container does
        /// not support IConnectionPointContainer.
        /// </summary>
        public _IEndpointEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        /// <summary>
        /// The finalizer passes both shared fields by ref together with this instance, so
        /// EventProviderRelease.Release can read and reset the fields of this object directly.
        /// </summary>
        ~_IEndpointEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
        /// <summary>
        /// Disposes through the same call as the finalizer, then suppresses finalization so the
        /// finalizer does not run for this instance afterwards.
        /// </summary>
        public void Dispose() {
            EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Bridges a COM object's outgoing session events to .NET events. Each handler added to one of the
 * five events gets its own sink helper, which is advised on the object's connection point for the
 * session-events interface. The returned cookie is kept so the handler can later be unadvised.
 * Init looks up the connection point on the first add, and all five events share that one
 * connection point and one helper list under a lock on this instance. When a remove takes away the
 * only remaining helper, the connection point is released and both fields return to null, so the
 * next add looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace MediaEngineLib {

internal sealed partial class _ICSTASessionEvents_EventProvider : _ICSTASessionEvents_Event, IDisposable
{
  /// <summary>
  /// Held weakly so this provider does not keep the source object alive; Init reads its Target
  /// whenever it has to look up the connection point.
  /// </summary>
  private WeakReference m_wkConnectionPointContainer;

  /// <summary>
  /// One sink helper per subscription across all five events, in the order they were added. It is
  /// null before the first add and again after the last helper is removed.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;

  /// <summary>
  /// Null until the first add calls Init, and reset to null when the last subscription is removed.
  /// The add accessors test this field, while the remove accessors test the list.
  /// </summary>
  private IConnectionPoint m_ConnectionPoint;

  /// <summary>
  /// Asks the container for the connection point of the event interface whose IID is built from the
  /// bytes below, then starts an empty helper list. Any earlier list is replaced, so each caller
  /// here runs it only while the connection point is null.
  /// </summary>
  private void Init()
  {
    IConnectionPoint ppCP = null;
    Guid riid = new Guid(new byte[16]
    {
      (byte) 9,
      (byte) 25,
      (byte) 227,
      (byte) 160,
      (byte) 253,
      (byte) 252,
      (byte) 228,
      (byte) 74,
      (byte) 177,
      (byte) 55,
      (byte) 60,
      (byte) 158,
      (byte) 152,
      (byte) 88,
      (byte) 134,
      (byte) 110
    });
    ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
    this.m_ConnectionPoint = (IConnectionPoint) ppCP;
    this.m_aEventSinkHelpers = new ArrayList();
  }

  /// <summary>
  /// Each add opens a new connection, even for a delegate that is already subscribed, so adding the
  /// same handler twice yields two helpers that are advised separately.
  /// </summary>
  public event _ICSTASessionEvents_OnCSTASessionStateEventHandler OnCSTASessionState { add
  {
    try
    {
      // The lock covers lazy initialization, Advise and the list update, so concurrent adds and
      // removes on any of the five events see a consistent list and connection point.
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ICSTASessionEvents_SinkHelper csPaSessionEventsSinkHelper = new _ICSTASessionEvents_SinkHelper();
      int pdwCookie = 0;
      // Advise registers the helper with the COM source and returns the cookie that identifies
      // this connection; remove needs that cookie for Unadvise.
      this.m_ConnectionPoint.Advise((object) csPaSessionEventsSinkHelper, out pdwCookie);
      csPaSessionEventsSinkHelper.m_dwCookie = pdwCookie;
      // Remove finds the helper for this handler by this field alone.
      csPaSessionEventsSinkHelper.m_OnCSTASessionStateDelegate = value;
      // The helper is stored only after Advise returns, so if Advise throws, the list is left
      // unchanged.
      this.m_aEventSinkHelpers.Add((object) csPaSessionEventsSinkHelper);
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  // Scans the shared list for the first helper whose delegate for this event equals value, then
  // removes it and unadvises it. A handler that was never added, or a call made when no list
  // exists, changes nothing.
  remove
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        // The count is the size before removal and includes helpers of all five events. With one
        // OnCSTASessionState handler and one OnIncomingRequest handler it is 2, so removing either
        // one keeps the connection point.
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ICSTASessionEvents_SinkHelper aEventSinkHelper = (_ICSTASessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Delegate equality compares target and method, so a different delegate instance
          // wrapping the same method on the same object also matches.
          if (aEventSinkHelper.m_OnCSTASessionStateDelegate != null && aEventSinkHelper.m_OnCSTASessionStateDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // A count of 1 means the list is now empty, so the connection point is released and
            // both fields are cleared; a later add then runs Init again.
            if (count > 1)
              break;
            Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint) null;
            this.m_aEventSinkHelpers = (ArrayList) null;
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }
  }

  /// <summary>
  /// Follows the same add pattern as OnCSTASessionState, storing the delegate in
  /// m_OnIncomingRequestDelegate.
  /// </summary>
  public event _ICSTASessionEvents_OnIncomingRequestEventHandler OnIncomingRequest { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ICSTASessionEvents_SinkHelper csPaSessionEventsSinkHelper = new _ICSTASessionEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) csPaSessionEventsSinkHelper, out pdwCookie);
      csPaSessionEventsSinkHelper.m_dwCookie = pdwCookie;
      csPaSessionEventsSinkHelper.m_OnIncomingRequestDelegate = value;
      this.m_aEventSinkHelpers.Add((object) csPaSessionEventsSinkHelper);
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  remove
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ICSTASessionEvents_SinkHelper aEventSinkHelper = (_ICSTASessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Helpers added for other events are skipped here because this field stays null on them.
          if (aEventSinkHelper.m_OnIncomingRequestDelegate != null && aEventSinkHelper.m_OnIncomingRequestDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            if (count > 1)
              break;
            Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint) null;
            this.m_aEventSinkHelpers = (ArrayList) null;
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }
  }

  /// <summary>
  /// Follows the same pattern, keyed on m_OnIncomingRequestTimeoutDelegate.
  /// </summary>
  public event _ICSTASessionEvents_OnIncomingRequestTimeoutEventHandler OnIncomingRequestTimeout { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ICSTASessionEvents_SinkHelper csPaSessionEventsSinkHelper = new _ICSTASessionEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) csPaSessionEventsSinkHelper, out pdwCookie);
      csPaSessionEventsSinkHelper.m_dwCookie = pdwCookie;
      csPaSessionEventsSinkHelper.m_OnIncomingRequestTimeoutDelegate = value;
      this.m_aEventSinkHelpers.Add((object) csPaSessionEventsSinkHelper);
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  remove
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ICSTASessionEvents_SinkHelper aEventSinkHelper = (_ICSTASessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (aEventSinkHelper.m_OnIncomingRequestTimeoutDelegate != null && aEventSinkHelper.m_OnIncomingRequestTimeoutDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // The count still includes helpers of the other four events, so the connection point
            // is released only when this was the very last subscription.
            if (count > 1)
              break;
            Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint) null;
            this.m_aEventSinkHelpers = (ArrayList) null;
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }
  }

  /// <summary>
  /// Follows the same pattern, keyed on m_OnIncomingResponseDelegate.
  /// </summary>
  public event _ICSTASessionEvents_OnIncomingResponseEventHandler OnIncomingResponse { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ICSTASessionEvents_SinkHelper csPaSessionEventsSinkHelper = new _ICSTASessionEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) csPaSessionEventsSinkHelper, out pdwCookie);
      csPaSessionEventsSinkHelper.m_dwCookie = pdwCookie;
      csPaSessionEventsSinkHelper.m_OnIncomingResponseDelegate = value;
      this.m_aEventSinkHelpers.Add((object) csPaSessionEventsSinkHelper);
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  remove
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ICSTASessionEvents_SinkHelper aEventSinkHelper = (_ICSTASessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (aEventSinkHelper.m_OnIncomingResponseDelegate != null && aEventSinkHelper.m_OnIncomingResponseDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            if (count > 1)
              break;
            Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint) null;
            this.m_aEventSinkHelpers = (ArrayList) null;
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }
  }

  /// <summary>
  /// Follows the same pattern, keyed on m_OnIncomingResponseFailureDelegate.
  /// </summary>
  public event _ICSTASessionEvents_OnIncomingResponseFailureEventHandler OnIncomingResponseFailure { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ICSTASessionEvents_SinkHelper csPaSessionEventsSinkHelper = new _ICSTASessionEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) csPaSessionEventsSinkHelper, out pdwCookie);
      csPaSessionEventsSinkHelper.m_dwCookie = pdwCookie;
      csPaSessionEventsSinkHelper.m_OnIncomingResponseFailureDelegate = value;
      this.m_aEventSinkHelpers.Add((object) csPaSessionEventsSinkHelper);
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  remove
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ICSTASessionEvents_SinkHelper aEventSinkHelper = (_ICSTASessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (aEventSinkHelper.m_OnIncomingResponseFailureDelegate != null && aEventSinkHelper.m_OnIncomingResponseFailureDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // When two handlers remain, removing one keeps the connection point; removing the
            // other then finds a count of 1 and releases it.
            if (count > 1)
              break;
            Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint) null;
            this.m_aEventSinkHelpers = (ArrayList) null;
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }
  }

  /// <summary>
  /// The container must implement IConnectionPointContainer or the cast fails here, before any
  /// subscription is made. Only a weak reference to it is kept.
  /// </summary>
  public _ICSTASessionEvents_EventProvider(object container)
  {
    this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) container, false);
  }

  /// <summary>
  /// The finalizer and Dispose pass both fields by reference to EventProviderRelease.Release, so
  /// that helper can change them for this instance.
  /// </summary>
  ~_ICSTASessionEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
  public void Dispose()
  {
    EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
    // Suppressing finalization stops the finalizer from calling Release a second time after an
    // explicit Dispose.
    GC.SuppressFinalize((object) this);
  }
}
}

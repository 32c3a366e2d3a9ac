/*
 * Forwards a COM object's window-handle-added and window-handle-removed events to .NET handlers.
 * Each handler gets its own sink helper, advised on the object's connection point for the
 * window-handles event interface. Both events share the lazily found connection point and a single
 * helper list, guarded by a lock on this instance. The cookie returned by Advise lets remove
 * unadvise exactly that helper. When the last helper goes, the connection point is released and
 * both fields reset, so the next add looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace MediaEngineLib {

internal sealed partial class _IWindowHandlesEvents_EventProvider : _IWindowHandlesEvents_Event, IDisposable
{
  private WeakReference m_wkConnectionPointContainer;

  /// <summary>
  /// Holds the helpers of both events together; it is null before the first add and after the last
  /// removal.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;

  private IConnectionPoint m_ConnectionPoint;

  /// <summary>
  /// Called only while the connection point is null. It finds the connection point for the IID
  /// below and starts an empty list.
  /// </summary>
  private void Init()
  {
    IConnectionPoint ppCP = null;
    Guid riid = new Guid(new byte[16]
    {
      (byte) 220,
      (byte) 55,
      (byte) 130,
      (byte) 152,
      (byte) 227,
      (byte) 241,
      (byte) 101,
      (byte) 66,
      (byte) 187,
      (byte) 250,
      (byte) 16,
      (byte) 201,
      (byte) 79,
      (byte) 163,
      (byte) 223,
      (byte) 234
    });
    ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
    this.m_ConnectionPoint = (IConnectionPoint) ppCP;
    this.m_aEventSinkHelpers = new ArrayList();
  }

  public event _IWindowHandlesEvents_OnWindowHandleAddedEventHandler OnWindowHandleAdded { add
  {
    try
    {
      // The lock keeps lazy initialization, Advise and the list update consistent across both
      // events.
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _IWindowHandlesEvents_SinkHelper handlesEventsSinkHelper = new _IWindowHandlesEvents_SinkHelper();
      int pdwCookie = 0;
      // Every add advises a separate helper, even for a delegate already subscribed.
      this.m_ConnectionPoint.Advise((object) handlesEventsSinkHelper, out pdwCookie);
      handlesEventsSinkHelper.m_dwCookie = pdwCookie;
      handlesEventsSinkHelper.m_OnWindowHandleAddedDelegate = value;
      this.m_aEventSinkHelpers.Add((object) handlesEventsSinkHelper);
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
        // Counted before removal and including helpers of both events. For example, two
        // OnWindowHandleAdded handlers give 2, so removing one leaves the connection point in
        // place.
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _IWindowHandlesEvents_SinkHelper aEventSinkHelper = (_IWindowHandlesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Matches by delegate equality, meaning same target and method; helpers for the other
          // event have a null field here and are skipped.
          if (aEventSinkHelper.m_OnWindowHandleAddedDelegate != null && aEventSinkHelper.m_OnWindowHandleAddedDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // A count of 1 means the list is now empty, so the connection point is released and
            // both fields cleared.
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
  /// Follows the same pattern as OnWindowHandleAdded, keyed on m_OnWindowHandleRemovedDelegate.
  /// </summary>
  public event _IWindowHandlesEvents_OnWindowHandleRemovedEventHandler OnWindowHandleRemoved { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _IWindowHandlesEvents_SinkHelper handlesEventsSinkHelper = new _IWindowHandlesEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) handlesEventsSinkHelper, out pdwCookie);
      handlesEventsSinkHelper.m_dwCookie = pdwCookie;
      handlesEventsSinkHelper.m_OnWindowHandleRemovedDelegate = value;
      this.m_aEventSinkHelpers.Add((object) handlesEventsSinkHelper);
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
          _IWindowHandlesEvents_SinkHelper aEventSinkHelper = (_IWindowHandlesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (aEventSinkHelper.m_OnWindowHandleRemovedDelegate != null && aEventSinkHelper.m_OnWindowHandleRemovedDelegate.Equals((object) value))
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

  public _IWindowHandlesEvents_EventProvider(object container)
  {
    // Fails the cast here unless the container implements IConnectionPointContainer; only a weak
    // reference is kept.
    this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) container, false);
  }

  ~_IWindowHandlesEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
  public void Dispose()
  {
    EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
    // Keeps the finalizer from calling Release a second time after Dispose.
    GC.SuppressFinalize((object) this);
  }
}
}

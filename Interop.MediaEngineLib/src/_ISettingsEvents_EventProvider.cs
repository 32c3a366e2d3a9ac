/*
 * Forwards a COM object's setting-created and setting-removed events to .NET handlers. Each
 * handler gets its own sink helper, which is advised on the object's connection point for the
 * settings-events interface, and that helper's cookie is kept. Both events share the lazily found
 * connection point and one helper list under a lock on this instance. Removing the last helper
 * releases the connection point and clears both fields; Dispose and the finalizer hand those
 * fields to EventProviderRelease.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace MediaEngineLib {

internal sealed partial class _ISettingsEvents_EventProvider : _ISettingsEvents_Event, IDisposable
{
  private WeakReference m_wkConnectionPointContainer;

  /// <summary>
  /// Holds the helpers of both events together; it is null before the first add and after the last
  /// removal.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;

  private IConnectionPoint m_ConnectionPoint;

  /// <summary>
  /// Runs only while the connection point is null. It looks up the connection point for the IID
  /// below and starts an empty helper list.
  /// </summary>
  private void Init()
  {
    IConnectionPoint ppCP = null;
    Guid riid = new Guid(new byte[16]
    {
      (byte) 139,
      (byte) 141,
      (byte) 171,
      (byte) 155,
      (byte) 57,
      (byte) 112,
      (byte) 152,
      (byte) 70,
      (byte) 179,
      (byte) 17,
      (byte) 100,
      (byte) 143,
      (byte) 84,
      (byte) 223,
      (byte) 179,
      (byte) 18
    });
    ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
    this.m_ConnectionPoint = (IConnectionPoint) ppCP;
    this.m_aEventSinkHelpers = new ArrayList();
  }

  public event _ISettingsEvents_OnSettingCreatedEventHandler OnSettingCreated { add
  {
    try
    {
      // The lock serializes Init, Advise and list changes across both events.
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ISettingsEvents_SinkHelper settingsEventsSinkHelper = new _ISettingsEvents_SinkHelper();
      int pdwCookie = 0;
      // The cookie returned here is what remove later passes to Unadvise.
      this.m_ConnectionPoint.Advise((object) settingsEventsSinkHelper, out pdwCookie);
      settingsEventsSinkHelper.m_dwCookie = pdwCookie;
      settingsEventsSinkHelper.m_OnSettingCreatedDelegate = value;
      this.m_aEventSinkHelpers.Add((object) settingsEventsSinkHelper);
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
        // Counted before removal and including the other event's helpers. With one
        // OnSettingCreated handler and one OnSettingRemoved handler it is 2, so removing one keeps
        // the connection.
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _ISettingsEvents_SinkHelper aEventSinkHelper = (_ISettingsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Only the first helper whose OnSettingCreated delegate equals value is removed; a
          // handler that was added twice needs two removes.
          if (aEventSinkHelper.m_OnSettingCreatedDelegate != null && aEventSinkHelper.m_OnSettingCreatedDelegate.Equals((object) value))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // A count of 1 means no helper is left, so the connection point is released and both
            // fields reset; the next add runs Init again.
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
  /// Follows the same pattern as OnSettingCreated, keyed on m_OnSettingRemovedDelegate.
  /// </summary>
  public event _ISettingsEvents_OnSettingRemovedEventHandler OnSettingRemoved { add
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_ConnectionPoint == null)
        this.Init();
      _ISettingsEvents_SinkHelper settingsEventsSinkHelper = new _ISettingsEvents_SinkHelper();
      int pdwCookie = 0;
      this.m_ConnectionPoint.Advise((object) settingsEventsSinkHelper, out pdwCookie);
      settingsEventsSinkHelper.m_dwCookie = pdwCookie;
      settingsEventsSinkHelper.m_OnSettingRemovedDelegate = value;
      this.m_aEventSinkHelpers.Add((object) settingsEventsSinkHelper);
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
          _ISettingsEvents_SinkHelper aEventSinkHelper = (_ISettingsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (aEventSinkHelper.m_OnSettingRemovedDelegate != null && aEventSinkHelper.m_OnSettingRemovedDelegate.Equals((object) value))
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

  public _ISettingsEvents_EventProvider(object container)
  {
    // Fails the cast here if the container does not implement IConnectionPointContainer; it is
    // stored only weakly.
    this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) container, false);
  }

  ~_ISettingsEvents_EventProvider() { EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers); }
  public void Dispose()
  {
    EventProviderRelease.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers);
    // Stops the finalizer from running Release again after Dispose.
    GC.SuppressFinalize((object) this);
  }
}
}

/*
 * Tears down an event provider's COM subscriptions. Under a lock on the provider, it unadvises
 * each listed sink helper by its cookie, releases the connection point, and clears both caller
 * fields through their refs. Any exception raised along the way is swallowed.
 */
namespace MediaEngineLib
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// What each event provider's finalizer and Dispose do: unadvise every sink helper still
    /// listed, then release the connection point, under the provider's lock.
    /// </summary>
    internal static class EventProviderRelease
    {
        internal static void Release(object provider, ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers)
        {
            lock (provider)
            {
                try
                {
                    if (connectionPoint == null)
                    {
                        return;
                    }
                    if (sinkHelpers != null)
                    {
                        foreach (object helper in sinkHelpers)
                        {
                            // Reflection reads the public m_dwCookie field, so one method can
                            // serve any helper type that declares it.
                            connectionPoint.Unadvise((int)helper.GetType().GetField("m_dwCookie").GetValue(helper));
                        }
                    }
                    Marshal.ReleaseComObject(connectionPoint);
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    // Runs even after the early return or a swallowed exception, so the provider
                    // never keeps a stale connection point or list.
                    connectionPoint = null;
                    sinkHelpers = null;
                }
            }
        }
    }
}

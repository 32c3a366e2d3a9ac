// Stand-in for CommonServiceLocator 1.3 (Microsoft.Practices.ServiceLocation), which the registry
// does not serve: the members ConX calls, written from its callers.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>
    /// Looks up shared services, and exports by contract name (the key).
    /// </summary>
    public interface IServiceLocator
    {
        TService GetInstance<TService>();
        TService GetInstance<TService>(string key);
    }

    /// <summary>
    /// The process-wide locator that the request and event classes reach the aggregator through.
    /// </summary>
    public static class ServiceLocator
    {
        private static Func<IServiceLocator> _provider;

        public static IServiceLocator Current
        {
            get
            {
                var provider = _provider;
                if (provider == null)
                    throw new InvalidOperationException("ServiceLocator.SetLocatorProvider has not been called.");
                return provider();
            }
        }

        public static void SetLocatorProvider(Func<IServiceLocator> provider)
        {
            _provider = provider;
        }
    }
}

// Stand-in for Prism 6 (Prism.Mef.MefBootstrapper, with its service locator adapter), which the
// registry does not serve: the members ConX calls, written from its callers.
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;

namespace Prism.Mef
{
    /// <summary>
    /// Builds the MEF container over the assemblies the derived class adds, shares one event
    /// aggregator and one region manager through it and through ServiceLocator, creates and
    /// shows the shell, then initializes every exported module.
    /// </summary>
    public abstract class MefBootstrapper
    {
        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();

            Container = new CompositionContainer(AggregateCatalog);
            Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            Container.ComposeExportedValue<IRegionManager>(new RegionManager(Container));
            var locator = new MefServiceLocator(Container);
            ServiceLocator.SetLocatorProvider(() => locator);
            ConfigureContainer();

            Shell = CreateShell();
            if (Shell != null)
                InitializeShell();

            foreach (var module in Container.GetExportedValues<IModule>())
                module.Initialize();
        }

        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual void ConfigureContainer()
        {
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }
    }

    /// <summary>
    /// ServiceLocator over a MEF container: a key is the export's contract name.
    /// </summary>
    public class MefServiceLocator : IServiceLocator
    {
        private readonly ExportProvider _exports;

        public MefServiceLocator(ExportProvider exports)
        {
            _exports = exports;
        }

        public TService GetInstance<TService>()
        {
            return _exports.GetExportedValue<TService>();
        }

        public TService GetInstance<TService>(string key)
        {
            return key == null ? _exports.GetExportedValue<TService>() : _exports.GetExportedValue<TService>(key);
        }
    }
}

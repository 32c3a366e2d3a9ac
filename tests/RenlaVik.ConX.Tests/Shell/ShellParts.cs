using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.Tests.Shell
{
    /// <summary>
    /// The shell's parts composed as DialerBootstrapper composes them (the view models, the
    /// settings, the shared services and aggregator, the restart), without the views: the
    /// regions are Regions below, which does what a view does when it is navigated to.
    /// </summary>
    internal class ShellParts
    {
        public readonly CompositionContainer Container;
        public readonly WellKnownServices Services;
        public readonly IEventAggregator Aggregator = new EventAggregator();
        public readonly Regions Regions;
        public int Restarts;

        public ShellParts(params Type[] parts)
        {
            var types = new List<Type> { typeof(WellKnownServices), typeof(GlobalConfigService), typeof(AppSettings) };
            types.AddRange(parts);
            Container = new CompositionContainer(new TypeCatalog(types));
            Container.ComposeExportedValue(Aggregator);
            Container.ComposeExportedValue<Action>("AppRestart", () => Restarts++);
            Regions = new Regions(Container);
            Container.ComposeExportedValue<IRegionManager>(Regions);
            var locator = new MefServiceLocator(Container);
            ServiceLocator.SetLocatorProvider(() => locator);

            Services = Container.GetExportedValue<WellKnownServices>("Services");
            Services.Container = Container;
            Services.EventAggregator = Aggregator;
            Services.RegionManager = Regions;
            Services.Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            Services.Logger = new ApplicationLogger();
            Services.GlobalConfig = Container.GetExportedValue<RenlaVik.ConX.Model.Config.IGlobalConfigService>("GlobalConfigService");
        }

        public T ViewModel<T>(string name) where T : class
        {
            return Container.GetExportedValue<INavigationAware>(name) as T;
        }

        /// <summary>Collects what the event T carries from now on.</summary>
        public List<TPayload> Listen<T, TPayload>() where T : PubSubEvent<TPayload>, new()
        {
            var seen = new List<TPayload>();
            Aggregator.GetEvent<T>().Subscribe(seen.Add);
            return seen;
        }
    }

    /// <summary>
    /// The regions of the views: a navigation is recorded (region, view, parameters) and, when the
    /// view's model is among the parts (view "XView", model "XViewModel", as each view imports
    /// it), that model is navigated to as the view would have it.
    /// </summary>
    internal class Regions : IRegionManager
    {
        private readonly ExportProvider _parts;
        public readonly List<Tuple<string, string, NavigationParameters>> Navigations = new List<Tuple<string, string, NavigationParameters>>();

        public Regions(ExportProvider parts)
        {
            _parts = parts;
        }

        public Tuple<string, string, NavigationParameters> Last(string region)
        {
            return Navigations.FindLast(n => n.Item1 == region);
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, (NavigationParameters)null);
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            RequestNavigate(regionName, source, (NavigationParameters)null);
        }

        public void RequestNavigate(string regionName, Uri source, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(source, navigationParameters);
            Navigations.Add(Tuple.Create(regionName, source.OriginalString, context.Parameters));
            var model = _parts.GetExports(new ImportDefinition(d => d.ContractName == source.OriginalString + "Model", null, ImportCardinality.ZeroOrMore, false, false));
            foreach (var export in model)
                (export.Value as INavigationAware)?.OnNavigatedTo(context);
        }
    }
}

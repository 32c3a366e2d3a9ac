// Stand-in for Prism 6 (Prism.Regions), which the registry does not serve: the navigation members
// ConX calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prism.Regions
{
    /// <summary>
    /// Implemented by view models that a region navigation shows (as their view's DataContext).
    /// </summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    /// <summary>
    /// Named values handed to the view model that a navigation shows; a missing name reads null.
    /// </summary>
    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public object this[string key]
        {
            get { return _entries.Where(e => e.Key == key).Select(e => e.Value).FirstOrDefault(); }
        }

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri, NavigationParameters parameters)
        {
            Uri = uri;
            Parameters = parameters ?? new NavigationParameters();
        }

        /// <summary>The requested view's contract name, as a relative Uri.</summary>
        public Uri Uri { get; private set; }

        public NavigationParameters Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool result)
        {
            Context = context;
            Result = result;
        }

        public NavigationContext Context { get; private set; }

        /// <summary>False when no region of that name is declared.</summary>
        public bool Result { get; private set; }
    }

    public interface IRegionManager
    {
        void RequestNavigate(string regionName, Uri source);
        void RequestNavigate(string regionName, Uri source, NavigationParameters navigationParameters);
        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
    }

    /// <summary>
    /// Shows views in the regions that XAML declares with RegionManager.RegionName on a
    /// ContentControl. A navigation resolves the view by its MEF contract name (the Uri), keeps
    /// the region's current view when it has that name and its DataContext's IsNavigationTarget
    /// agrees, calls OnNavigatedFrom on the old and OnNavigatedTo on the new DataContext, and
    /// reports through the callback.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        // Region name -> the host last declared under it (a view made again declares its regions again).
        private static readonly Dictionary<string, DependencyObject> Hosts = new Dictionary<string, DependencyObject>();

        private readonly ExportProvider _views;
        // Host -> the contract name of the view it shows.
        private readonly Dictionary<DependencyObject, string> _shown = new Dictionary<DependencyObject, string>();

        public RegionManager(ExportProvider views)
        {
            _views = views;
        }

        public static string GetRegionName(DependencyObject host)
        {
            return (string)host.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject host, string value)
        {
            host.SetValue(RegionNameProperty, value);
        }

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            var name = e.NewValue as string;
            if (name == null)
                return;
            lock (Hosts)
                Hosts[name] = host;
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, null, null);
        }

        public void RequestNavigate(string regionName, Uri source, NavigationParameters navigationParameters)
        {
            RequestNavigate(regionName, source, null, navigationParameters);
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            RequestNavigate(regionName, source, navigationCallback, null);
        }

        private void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(source, navigationParameters);
            DependencyObject host;
            lock (Hosts)
                Hosts.TryGetValue(regionName, out host);

            var result = host != null && Show(host, context);
            navigationCallback?.Invoke(new NavigationResult(context, result));
        }

        // The only method that touches the WPF controls, so navigating where no region is declared
        // needs none of them.
        private bool Show(DependencyObject host, NavigationContext context)
        {
            var region = (ContentControl)host;
            var name = context.Uri.OriginalString;
            var current = region.Content;
            var from = (current as FrameworkElement)?.DataContext as INavigationAware;

            string currentName;
            var view = current != null && _shown.TryGetValue(host, out currentName) && currentName == name
                && (from == null || from.IsNavigationTarget(context))
                ? current
                : _views.GetExports(new ImportDefinition(d => d.ContractName == name, name, ImportCardinality.ExactlyOne, false, false)).Single().Value;

            from?.OnNavigatedFrom(context);
            region.Content = view;
            _shown[host] = name;
            ((view as FrameworkElement)?.DataContext as INavigationAware)?.OnNavigatedTo(context);
            return true;
        }
    }
}

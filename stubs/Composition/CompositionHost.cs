// Stand-in for CompositionHost of the MEF initialization library (the hosting half of
// CompositionInitializer), which .NET Framework 4.8 does not hold and the package registry does not
// serve. Written from its one caller, 012 CompositionInitializer: one global container, made on
// first use, over the parts of the program's own folder.
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

namespace System.ComponentModel.Composition.Hosting
{
    public static class CompositionHost
    {
        private static readonly object _syncRoot = new object();
        private static CompositionContainer _container;

        /// <summary>
        /// Gives the global container, creating it with <paramref name="createContainer"/> the
        /// first time; returns true when this call created it.
        /// </summary>
        public static bool TryGetOrCreateContainer(Func<CompositionContainer> createContainer, out CompositionContainer globalContainer)
        {
            lock (_syncRoot)
            {
                var created = _container == null;
                if (created)
                {
                    _container = createContainer();
                }
                globalContainer = _container;
                return created;
            }
        }

        /// <summary>
        /// The parts of the running program: its entry assembly and the assemblies beside it.
        /// </summary>
        public static ComposablePartCatalog CreateDefaultCatalog()
        {
            var catalog = new AggregateCatalog(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            var entry = Assembly.GetEntryAssembly();
            if (entry != null)
            {
                catalog.Catalogs.Add(new AssemblyCatalog(entry));
            }
            return catalog;
        }
    }
}

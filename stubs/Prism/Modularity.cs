// Stand-in for Prism 6 (Prism.Modularity, Prism.Mef.Modularity), which the registry does not
// serve: the module members ConX calls, written from its callers.
using System;
using System.ComponentModel.Composition;

namespace Prism.Modularity
{
    /// <summary>A feature module; the bootstrapper calls Initialize once the shell is shown.</summary>
    public interface IModule
    {
        void Initialize();
    }
}

namespace Prism.Mef.Modularity
{
    /// <summary>Exports the class as an IModule under the module's name.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(string moduleName, Type moduleType)
            : base(typeof(Prism.Modularity.IModule))
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
        }

        public string ModuleName { get; private set; }

        public Type ModuleType { get; private set; }
    }
}

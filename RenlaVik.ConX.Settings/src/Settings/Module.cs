using Prism.Mef.Modularity;
using Prism.Modularity;

namespace RenlaVik.ConX.Settings
{
    /// <summary>
    /// Exported to Prism under the name "SettingsModule"; the views and view models of the
    /// settings panel are MEF exports of this assembly, so Initialize does no work of its own.
    /// </summary>
    [ModuleExport("SettingsModule", typeof(Module))]
    public class Module : IModule
    {
        public void Initialize()
        {
        }
    }
}

using Prism.Mef.Modularity;
using Prism.Modularity;

namespace RenlaVik.ConX.Dial
{
    /// <summary>
    /// Exported under this name so Prism's MEF catalog can find and load the module; the
    /// bootstrapper adds this assembly by typeof(Module). Initialize does no work of its own.
    /// </summary>
    [ModuleExport("DialModule", typeof(Module))]
    public class Module : IModule
    {
        public void Initialize()
        {
        }
    }
}

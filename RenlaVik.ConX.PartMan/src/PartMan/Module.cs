/*
 * Registers the participants-management module for Prism's MEF discovery; its initialization does
 * no work.
 */
using Prism.Mef.Modularity;
using Prism.Modularity;

namespace RenlaVik.ConX.PartMan
{
    [ModuleExport("ParticipantsManagementModule", typeof (Module))]
    public class Module : IModule
    {
        public Module()
        {
        }

        public void Initialize()
        {
        }
    }
}

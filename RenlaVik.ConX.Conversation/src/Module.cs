/*
 * Exports the conversation module to Prism's MEF catalog, with an empty initialization step.
 */
using Prism.Mef.Modularity;
using Prism.Modularity;

namespace RenlaVik.ConX.Conversation
{
    [ModuleExport("ConversationModule", typeof(Module))]
    public class Module : IModule
    {
        public void Initialize()
        {
        }
    }
}

using System.ServiceModel;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Remoting
{
    /// <summary>
    /// What a second copy of the program calls on the running one (RemotingServiceHost.ActivateAnotherInstance).
    /// </summary>
    [ServiceContract]
    public interface IRemoteActivationService
    {
        [OperationContract]
        void ActivateEx(DialerLaunchParameters launchParameters);
    }

    /// <summary>
    /// The one object behind the named pipe of the running instance.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RemoteActivation : IRemoteActivationService
    {
        public const string NetPipeAddress = "net.pipe://localhost/RenlaVik/ConX/RemoteActivation";

        public ILogger Logger { get; set; }

        /// <summary>
        /// Brings the shell forward and hands the second copy's launch parameters (null when it
        /// was started without any) to whoever dials them.
        /// </summary>
        public void ActivateEx(DialerLaunchParameters launchParameters)
        {
            Logger?.Info($"RemoteActivation.ActivateEx() - Room: {launchParameters?.Room}");
            Shell_Activate.PublishRequest(null);
            NewCall_Start.PublishRequest(launchParameters);
        }
    }
}

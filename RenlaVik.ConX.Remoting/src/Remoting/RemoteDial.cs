using System.ServiceModel;
using System.ServiceModel.Web;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Remoting
{
    /// <summary>
    /// What a web page calls to dial: GET {SVCAddress}dial?room=..&amp;pin=..&amp;user=..&amp;mode=..&amp;host=..
    /// (every parameter but the room may be left out).
    /// </summary>
    [ServiceContract]
    public interface IRemoteDialService
    {
        [OperationContract]
        [WebGet(UriTemplate = "dial?room={room}&pin={pin}&user={user}&mode={mode}&host={host}")]
        void Dial(string room, string pin, string user, string mode, string host);
    }

    /// <summary>
    /// The one object behind the local HTTP endpoint.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RemoteDial : IRemoteDialService
    {
        public const string SVCAddress = "http://localhost:8719/ConX/";

        public ILogger Logger { get; set; }

        /// <summary>
        /// Dials as a launch link does: the shell comes forward and the parameters, with the
        /// link's default mode, go to whoever dials them.
        /// </summary>
        public void Dial(string room, string pin, string user, string mode, string host)
        {
            Logger?.Info($"RemoteDial.Dial() - Room: {room}");
            Shell_Activate.PublishRequest(null);
            NewCall_Start.PublishRequest(new DialerLaunchParameters
            {
                Room = room,
                Pin = pin,
                UserName = user,
                Mode = string.IsNullOrEmpty(mode) ? DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO : mode,
                Host = host
            });
        }
    }
}

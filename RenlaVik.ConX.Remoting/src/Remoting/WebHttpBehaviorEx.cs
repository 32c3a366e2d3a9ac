using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace RenlaVik.ConX.Remoting
{
    /// <summary>
    /// The web behaviour of the dial endpoint: replies go out as JSON, which a web page reads.
    /// </summary>
    public class WebHttpBehaviorEx : WebHttpBehavior
    {
        public WebHttpBehaviorEx()
        {
            DefaultOutgoingResponseFormat = WebMessageFormat.Json;
        }
    }
}

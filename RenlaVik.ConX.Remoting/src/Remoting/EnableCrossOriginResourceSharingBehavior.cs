using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace RenlaVik.ConX.Remoting
{
    /// <summary>
    /// Adds the CORS headers to every reply of the endpoint, so a web page of any origin may read
    /// the answer to its dial request.
    /// </summary>
    public class EnableCrossOriginResourceSharingBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new CorsHeaders());
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private class CorsHeaders : IDispatchMessageInspector
        {
            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                return null;
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
                if (reply == null)
                    return;
                object value;
                HttpResponseMessageProperty http;
                if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out value))
                    http = (HttpResponseMessageProperty)value;
                else
                    reply.Properties.Add(HttpResponseMessageProperty.Name, http = new HttpResponseMessageProperty());
                http.Headers.Add("Access-Control-Allow-Origin", "*");
                http.Headers.Add("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
                http.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept");
            }
        }
    }
}

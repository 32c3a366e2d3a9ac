using System;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Remoting;
using RenlaVik.ConX.Tests.Infrastructure;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Remoting
{
    /// <summary>
    /// Mono's WCF cannot run RemotingServiceHost.Open (its MetadataExporter has no PolicyVersion
    /// setter) nor open a net.pipe client channel (README), so the activation is tested at the
    /// service object and the dial endpoint is hosted here as Open hosts it.
    /// </summary>
    [Collection("ServiceLocator")]
    public class RemotingTests
    {
        [Fact]
        public void A_second_instance_s_launch_parameters_bring_the_shell_forward_and_start_the_call()
        {
            InfrastructureTests.UseNewAggregator();
            DialerLaunchParameters received = null;
            var shown = false;
            NewCall_Start.SubscribeTo(p => received = p);
            Shell_Activate.SubscribeTo(o => shown = true);
            var logger = new ApplicationLogger();
            var launch = new ArgsParser(new[] { "sydenix-conx://room42:1234@conx.example.com" }, logger).Parse();

            // WCF calls the operation on one of its own threads.
            Task.Run(() => new RemoteActivation { Logger = logger }.ActivateEx(launch));
            DispatcherPump.Until(() => received != null && shown, 10000);

            Assert.Same(launch, received);
            Assert.True(shown);
        }

        [Fact]
        public void A_web_page_dials_over_http_and_may_read_the_reply()
        {
            InfrastructureTests.UseNewAggregator();
            DialerLaunchParameters received = null;
            var thread = -1;
            NewCall_Start.SubscribeTo(p => { received = p; thread = Thread.CurrentThread.ManagedThreadId; });
            var uri = new Uri(RemoteDial.SVCAddress);
            var host = new ServiceHost(new RemoteDial { Logger = new ApplicationLogger() }, uri);
            var endpoint = host.AddServiceEndpoint(typeof(IRemoteDialService), new WebHttpBinding(WebHttpSecurityMode.None) { CrossDomainScriptAccessEnabled = true }, uri);
            endpoint.Behaviors.Add(new WebHttpBehaviorEx());
            endpoint.Behaviors.Add(new EnableCrossOriginResourceSharingBehavior());
            host.Open();
            try
            {
                var request = Task.Run(() =>
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadString(new Uri(new UriBuilder(uri) { Host = "127.0.0.1" }.Uri, "dial?room=room42&pin=1234&user=Ann%20Lee"));
                        return client.ResponseHeaders["Access-Control-Allow-Origin"];
                    }
                });
                DispatcherPump.Until(() => received != null && request.IsCompleted, 10000);

                Assert.Equal("*", request.Result);
            }
            finally
            {
                host.Close();
            }

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.Equal("room42", received.Room);
            Assert.Equal("1234", received.Pin);
            Assert.Equal("Ann Lee", received.UserName);
            Assert.Equal(DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO, received.Mode);
        }
    }
}

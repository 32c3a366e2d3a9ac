/*
 * Hosts two WCF services for this process: a named-pipe activation service that Open always
 * starts, and, when asked, an HTTP web dial service with metadata publishing and extra endpoint
 * behaviors. Open builds each implementation object, hands that one instance to its ServiceHost,
 * adds an endpoint and opens it. Dispose closes whichever hosts are opened or opening and drops
 * every reference. The static ActivateAnotherInstance is the client side: it connects to the same
 * pipe address the activation host listens on and forwards launch parameters to it. Logger must be
 * set before Open, since it is copied into both implementations and used for logging.
 */
namespace RenlaVik.ConX
{
    using RenlaVik.ConX.Infrastructure;
    using RenlaVik.ConX.Model;
    using RenlaVik.ConX.Model.Remoting;
    using RenlaVik.ConX.Remoting;
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.ServiceModel.Web;

    /// <summary>
    /// Represents a collection of remote service hosts that ConX launches to support
    /// global dial registration capability
    /// </summary>
    public class RemotingServiceHost : IRemotingServiceHost, IDisposable
    {
        /// <summary>
        /// Activation npm service host
        /// </summary>
        private ServiceHost _remoteActivationServiceHost;

        /// <summary>
        /// Dial service host
        /// </summary>
        private ServiceHost _remoteDialServiceHost;

        /// <summary>
        /// Activation npm service host's implementation
        /// </summary>
        private RemoteActivation _remoteActivator;

        /// <summary>
        /// Dial service host's implementation
        /// </summary>
        private RemoteDial _remoteDialer;

        /// <summary>
        /// Service host binding
        /// </summary>
        private NetNamedPipeBinding _netNamedPipeBinding;

        #region dispose pattern

        /// <summary>
        /// Indicate the object is disposed
        /// </summary>
        private bool Disposed = false;

        /// <summary>
        /// Dispose()
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the service hosts and releases their implementations.
        /// </summary>
        /// <param name="disposing"><code>True</code> to dispose the service host</param>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!Disposed)
            {
                // A host is closed only when Opened or Opening; a host left in Created or Faulted
                // state is simply released.
                if (_remoteActivationServiceHost != null)
                {
                    if (_remoteActivationServiceHost.State == CommunicationState.Opened ||
                        _remoteActivationServiceHost.State == CommunicationState.Opening)
                    {
                        // Errors from Close are swallowed so that a failure on this host cannot
                        // stop the dial host from closing or the disposed flag from being set.
                        try
                        {
                            _remoteActivationServiceHost.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    _remoteActivationServiceHost = null;
                }

                // This host is still null when Open ran with launchServiceHost false, or when Open
                // failed before creating it.
                if (_remoteDialServiceHost != null)
                {
                    if (_remoteDialServiceHost.State == CommunicationState.Opened ||
                        _remoteDialServiceHost.State == CommunicationState.Opening)
                    {
                        try
                        {
                            _remoteDialServiceHost.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    _remoteDialServiceHost = null;
                }

                _remoteActivator = null;
                _remoteDialer = null;
                // Once this is set, any later Dispose call does nothing.
                Disposed = true;
            }

            // Note that this is not thread safe.
            // Another thread could start disposing the object
            // after the managed resources are disposed,
            // but before the disposed flag is set to true.
            // If thread safety is necessary, it must be
            // implemented by the client.
        }

        #endregion dispose pattern

        /// <summary>
        /// Gets or sets the logger
        /// </summary>
        public ILogger Logger { get; set; }

        #region Public methods

        /// <summary>
        /// Open the service host
        /// </summary>
        /// <param name="launchServiceHost">
        /// True to launch, false to skip.
        /// When the service host is not configured to start, ConX starts for any dial registration.
        /// </param>
        public void Open(bool launchServiceHost)
        {
            // Every exception from either host is logged here and not rethrown, so Open never
            // throws. If the dial host fails after the activation host has opened, the activation
            // host stays open until Dispose.
            try
            {
                // Passing an instance to ServiceHost makes this single object serve every call,
                // which is how it receives the Logger.
                _remoteActivator = new RemoteActivation() { Logger = this.Logger };
                _remoteActivationServiceHost = new ServiceHost(_remoteActivator);

                _netNamedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                // Opening the pipe channel may take up to ten minutes before it times out.
                _netNamedPipeBinding.OpenTimeout = TimeSpan.FromMinutes(10);

                // This is the same address that ActivateAnotherInstance connects to, so the two
                // must stay in step.
                _remoteActivationServiceHost.AddServiceEndpoint(
                  typeof(IRemoteActivationService), _netNamedPipeBinding, RemoteActivation.NetPipeAddress);

                // If this Open throws, control jumps to the catch and the dial host is never
                // created.
                _remoteActivationServiceHost.Open();

                if (launchServiceHost)
                {
                    // The same URI is the host's base address and the endpoint address.
                    var uri = new Uri(RemoteDial.SVCAddress);

                    _remoteDialer = new RemoteDial() { Logger = this.Logger };
                    _remoteDialServiceHost = new ServiceHost(_remoteDialer, new Uri[] { uri });
                    // Service metadata is published over HTTP GET at the base address, using
                    // WS-Policy 1.5.
                    var smb = new ServiceMetadataBehavior();
                    smb.HttpGetEnabled = true;
                    smb.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
                    _remoteDialServiceHost.Description.Behaviors.Add(smb);

                    // The web binding has no transport security and allows cross-domain script
                    // access.
                    var webHttpBinding = new WebHttpBinding(WebHttpSecurityMode.None);
                    webHttpBinding.CrossDomainScriptAccessEnabled = true;
                    var service = _remoteDialServiceHost.AddServiceEndpoint(
                      typeof(IRemoteDialService), webHttpBinding, uri);
                    // Both behaviors must be added before the host opens, because WCF applies
                    // endpoint behaviors during Open.
                    service.Behaviors.Add(new WebHttpBehaviorEx());
                    service.Behaviors.Add(new EnableCrossOriginResourceSharingBehavior());

                    _remoteDialServiceHost.Open();

                    this.Logger.Info("RemotingServiceHost.Open() - RemoteDialServiceHost object created.");
                }
                else
                {
                    this.Logger.Info("RemotingServiceHost.Open() - RemoteDialServiceHost object is not created.");
                }
            }
            catch (Exception e)
            {
                this.Logger.Exception(e);
            }
        }

        /// <summary>
        /// Activate another ConX instance
        /// </summary>
        public static void ActivateAnotherInstance(DialerLaunchParameters launchParameters)
        {
            // The binding's security mode must match the server's pipe binding, or the channel
            // cannot connect.
            var svcFactory = new ChannelFactory<IRemoteActivationService>(
              new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), RemoteActivation.NetPipeAddress);

            var oClient = svcFactory.CreateChannel();

            try
            {
                // The channel is closed only after a successful call; only CommunicationException
                // is caught, so other exceptions, such as a TimeoutException, reach the caller.
                oClient.ActivateEx(launchParameters);

                (oClient as ICommunicationObject)?.Close();
            }
            catch (CommunicationException e)
            {
                // When Query returns null, the null-conditional call skips logging and the
                // exception is dropped.
                ApplicationLogger.Query()?.Exception(e);
            }
        }

        #endregion Public methods
    }
}

using System;

namespace RenlaVik.ConX.Model.Remoting
{
    /// <summary>
    /// Hosts the remoting service; set Logger before calling Open so start-up errors get logged.
    /// </summary>
    public interface IRemotingServiceHost : IDisposable
    {
        /// <summary>
        /// Gets or sets the service logger.
        /// </summary>
        /// <value>The logger.</value>
        ILogger Logger { get; set; }

        /// <summary>
        /// Opens service host and start listening.
        /// </summary>
        /// <param name="isFirstLaunch">if set to <c>true</c> this is a first time the service is activated.</param>
        void Open(bool isFirstLaunch);
    }
}

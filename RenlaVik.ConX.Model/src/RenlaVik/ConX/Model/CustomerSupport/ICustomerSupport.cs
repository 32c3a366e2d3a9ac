using RenlaVik.ConX.Model.Config;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace RenlaVik.ConX.Model.CustomerSupport
{
    /// <summary>
    /// Crash reporting, feedback and update services; Configure sets the application ID the other
    /// calls rely on, so it comes first.
    /// </summary>
    public interface ICustomerSupport 
    {
        void Configure(string appID);

        /// <summary>
        /// Gets or sets the path used for local update processing.
        /// </summary>
        /// <value>The local update path.</value>
        string LocalUpdatePath { get; set; }

        /// <summary>
        /// Gets the temporary location where the update files are kept.
        /// </summary>
        /// <value>The temporary update path.</value>
        string TempUpdatePath { get; }

        /// <summary>
        /// Cleans up temporary update files.
        /// </summary>
        /// <param name="logger">The system logger currently being used.</param>
        void CleanUpTempUpdateFiles(ILogger logger = null);

        /// <summary>
        /// Sends available crash statistics asynchronously.
        /// All available crashes will be uploaded asynchronously. 
        /// Note that an asynchronous request is started that runs detached from the caller.
        /// </summary>
        Task<bool> SendCrashesAsync();

        /// <summary>
        /// Checks for updates asynchronously.
        /// </summary>
        /// <param name="updateAvailableActions">Specify this to override the default update available procedure.</param>
        /// <param name="logger">The logger to collect any errors and issues.</param>
        Task<bool> CheckForUpdatesAsync(Action<bool> shutdownActions = null, Action<string, string, bool, bool> updateAvailableActions = null, ILogger logger = null);

        /// <summary>
        /// Creates the update window.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="localVersion">Local version.</param>
        /// <param name="shutdownAction">The action to shutdown the application.</param>
        object CreateUpdateWindow(object version, Version localVersion, Action<bool> shutdownAction);


        /// <summary>
        /// Posts the stacktrace files asynchronously.
        /// </summary>
        /// <param name="profile">The profile to use for storage info.</param>
        /// <param name="config">The configuration service to use.</param>
        /// <param name="phone">The phone service.</param>
        Task<bool> PostStacktraceFilesAsync(string profile, IGlobalConfigService config, IAvPhone phone);

        /// <summary>
        /// Posts feedback message asynchronously.
        /// App ID linked to Feedback system will be used.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="email">The reply-to email address.</param>
        /// <param name="user">The user name.</param>
        /// <param name="room">The room name.</param>
        /// <param name="includeLogs">if set to <c>true</c> include logs.</param>
        /// <param name="phone">The phone service instance.</param>
        /// <param name="config">The configuration service to use.</param>
        /// <param name="subject">The email subject.</param>
        /// <param name="attachedFiles">List of files that are attached to the feedback message.</param>
        Task<bool> PostFeedbackMessageAsync(string message, string email, string user, string room, IAvPhone phone, bool includeLogs, IGlobalConfigService config, string subject = null, List<IUploadedFileInfo> attachedFiles = null);

        /// <summary>
        /// Posts quality call rating feedback message asynchronously. 
        /// App ID linked to Feedback system will be used.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="email">The reply-to email address.</param>
        /// <param name="user">The user name.</param>
        /// <param name="room">The room name.</param>
        /// <param name="rate">The call quality rate.</param>
        /// <param name="phone">The phone service instance.</param>
        /// <param name="config">The configuration service to use.</param>
        Task<bool> PostQualityFeedbackAsync(string message, string email, string user, string room, int rate, IAvPhone phone, IGlobalConfigService config);

        /// <summary>
        /// Installs current version asynchronously.
        /// </summary>
        /// <param name="version">The version to install.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="onProgress">An optional function that takes a progress [0..1] and reports it.</param>
        /// <returns>Configured path to the update executable.</returns>
        Task<string> InstallCurrentVersionAsync(object version, CancellationToken cancellationToken, Action<double> onProgress = null);
    }
}

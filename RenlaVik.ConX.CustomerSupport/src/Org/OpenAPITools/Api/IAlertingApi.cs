using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IAlertingApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Get bug tracker issue info
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Crash ID</param>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>object</returns>
        object BugTrackerGetRepoIssueFromCrash(string crashGroupId, string ownerName, string appName);

        /// <summary>
        /// Get bug tracker issue info
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Crash ID</param>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>ApiResponse of object</returns>
        ApiResponse<object> BugTrackerGetRepoIssueFromCrashWithHttpInfo(string crashGroupId, string ownerName, string appName);
        /// <summary>
        /// Get bug tracker settings
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>object</returns>
        object BugtrackerGetSettings(string ownerName, string appName);

        /// <summary>
        /// Get bug tracker settings
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>ApiResponse of object</returns>
        ApiResponse<object> BugtrackerGetSettingsWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Get email alert settings for a given application
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>InlineResponse20038</returns>
        Org.OpenAPITools.Model.InlineResponse20038 NotificationsGetAppEmailSettings(string ownerName, string appName);

        /// <summary>
        /// Get email alert settings for a given application
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>ApiResponse of InlineResponse20038</returns>
        ApiResponse<Org.OpenAPITools.Model.InlineResponse20038> NotificationsGetAppEmailSettingsWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Get email alert settings for all authenticated user&#39;s apps
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>InlineResponse200</returns>
        Org.OpenAPITools.Model.InlineResponse200 NotificationsGetUserEmailSettings();

        /// <summary>
        /// Get email alert settings for all authenticated user&#39;s apps
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of InlineResponse200</returns>
        ApiResponse<Org.OpenAPITools.Model.InlineResponse200> NotificationsGetUserEmailSettingsWithHttpInfo();
        /// <summary>
        /// Get list of webhook configurations for a given application
        /// </summary>
        /// <remarks>
        /// This endpoint requires the application to have been fully onboarded and set up, no matter if the account has only the free tier or any paid subscriptions. Also, please note that the user must have the permission &#39;manage-apps&#39; (Owner or Staff role in the account).
        /// </remarks>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>object</returns>
        object WebhooksList(string ownerName, string appName);

        /// <summary>
        /// Get list of webhook configurations for a given application
        /// </summary>
        /// <remarks>
        /// This endpoint requires the application to have been fully onboarded and set up, no matter if the account has only the free tier or any paid subscriptions. Also, please note that the user must have the permission &#39;manage-apps&#39; (Owner or Staff role in the account).
        /// </remarks>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>ApiResponse of object</returns>
        ApiResponse<object> WebhooksListWithHttpInfo(string ownerName, string appName);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Get bug tracker issue info
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Crash ID</param>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of object</returns>
        System.Threading.Tasks.Task<object> BugTrackerGetRepoIssueFromCrashAsync(string crashGroupId, string ownerName, string appName);

        /// <summary>
        /// Get bug tracker issue info
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Crash ID</param>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of ApiResponse (object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> BugTrackerGetRepoIssueFromCrashAsyncWithHttpInfo(string crashGroupId, string ownerName, string appName);
        /// <summary>
        /// Get bug tracker settings
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of object</returns>
        System.Threading.Tasks.Task<object> BugtrackerGetSettingsAsync(string ownerName, string appName);

        /// <summary>
        /// Get bug tracker settings
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of ApiResponse (object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> BugtrackerGetSettingsAsyncWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Get email alert settings for a given application
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of InlineResponse20038</returns>
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20038> NotificationsGetAppEmailSettingsAsync(string ownerName, string appName);

        /// <summary>
        /// Get email alert settings for a given application
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of ApiResponse (InlineResponse20038)</returns>
        System.Threading.Tasks.Task<ApiResponse<Org.OpenAPITools.Model.InlineResponse20038>> NotificationsGetAppEmailSettingsAsyncWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Get email alert settings for all authenticated user&#39;s apps
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of InlineResponse200</returns>
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse200> NotificationsGetUserEmailSettingsAsync();

        /// <summary>
        /// Get email alert settings for all authenticated user&#39;s apps
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (InlineResponse200)</returns>
        System.Threading.Tasks.Task<ApiResponse<Org.OpenAPITools.Model.InlineResponse200>> NotificationsGetUserEmailSettingsAsyncWithHttpInfo();
        /// <summary>
        /// Get list of webhook configurations for a given application
        /// </summary>
        /// <remarks>
        /// This endpoint requires the application to have been fully onboarded and set up, no matter if the account has only the free tier or any paid subscriptions. Also, please note that the user must have the permission &#39;manage-apps&#39; (Owner or Staff role in the account).
        /// </remarks>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of object</returns>
        System.Threading.Tasks.Task<object> WebhooksListAsync(string ownerName, string appName);

        /// <summary>
        /// Get list of webhook configurations for a given application
        /// </summary>
        /// <remarks>
        /// This endpoint requires the application to have been fully onboarded and set up, no matter if the account has only the free tier or any paid subscriptions. Also, please note that the user must have the permission &#39;manage-apps&#39; (Owner or Staff role in the account).
        /// </remarks>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner (user or org)</param>
        /// <param name="appName">Name of the application</param>
        /// <returns>Task of ApiResponse (object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> WebhooksListAsyncWithHttpInfo(string ownerName, string appName);
        #endregion Asynchronous Operations
    }
}

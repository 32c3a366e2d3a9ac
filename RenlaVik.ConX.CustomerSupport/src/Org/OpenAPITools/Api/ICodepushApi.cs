using System;
using System.Collections.Generic;
using Org.OpenAPITools.Client;

using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Contract for the update service client, extending IApiAccessor. Every operation comes in
    /// four forms: blocking and asynchronous, each with a plain result and a WithHttpInfo result
    /// wrapped in ApiResponse. When you add or change an operation, keep all four signatures in
    /// step, including parameter order and defaults, so callers can move between the blocking and
    /// Task forms without reordering arguments. Within each group of names, deploymentName or
    /// releaseLabel comes before ownerName and appName. Callers pass these positionally, so
    /// swapping two of these strings still compiles but targets a different deployment or app.
    /// </summary>
    public interface ICodepushApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <returns>Object</returns>
        object CodePushAcquisitionGetAcquisitionStatus();

        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushAcquisitionGetAcquisitionStatusWithHttpInfo();
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional, default to false)</param>
        /// <param name="previousLabelOrAppVersion"> (optional)</param>
        /// <param name="previousDeploymentKey"> (optional)</param>
        /// <returns>Object</returns>
        object CodePushAcquisitionUpdateCheck(string deploymentKey, string appVersion, string packageHash = null, string label = null, string clientUniqueId = null, bool isCompanion = false, string previousLabelOrAppVersion = null, string previousDeploymentKey = null);

        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional, default to false)</param>
        /// <param name="previousLabelOrAppVersion"> (optional)</param>
        /// <param name="previousDeploymentKey"> (optional)</param>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushAcquisitionUpdateCheckWithHttpInfo(string deploymentKey, string appVersion, string packageHash = null, string label = null, string clientUniqueId = null, bool isCompanion = false, string previousLabelOrAppVersion = null, string previousDeploymentKey = null);
        /// <summary>
        /// Reports deploy status with an InlineObject4 body. It sits next to the download report
        /// below, which takes InlineObject3. The two body types differ, so a deploy report cannot
        /// be sent where a download report is expected, or the other way round. The plain form
        /// returns nothing, so a caller who needs the HTTP status must use the WithHttpInfo form.
        /// </summary>
        void CodePushAcquisitionUpdateDeployStatus(InlineObject4 releaseMetadata);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > CodePushAcquisitionUpdateDeployStatusWithHttpInfo(InlineObject4 releaseMetadata);
        /// <summary>
        /// Reports download status with an InlineObject3 body. This is the current counterpart of
        /// LegacyCodePushAcquisitionUpdateDownloadStatus, which takes InlineObject28. The update
        /// check on the current path has deploymentKey and appVersion as required parameters and
        /// isCompanion as a bool defaulting to false. The legacy check makes every argument
        /// optional and takes isCompanion as a string, so the two checks cannot share one argument
        /// list.
        /// </summary>
        void CodePushAcquisitionUpdateDownloadStatus(InlineObject3 releaseMetadata);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > CodePushAcquisitionUpdateDownloadStatusWithHttpInfo(InlineObject3 releaseMetadata);
        /// <returns>List&lt;InlineResponse20065&gt;</returns>
        List<InlineResponse20065> CodePushDeploymentMetricsGet(string deploymentName, string ownerName, string appName);

        /// <returns>ApiResponse of List&lt;InlineResponse20065&gt;</returns>
        ApiResponse< List<InlineResponse20065> > CodePushDeploymentMetricsGetWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <param name="releaseLabel"> (optional)</param>
        /// <returns>Object</returns>
        object CodePushDeploymentReleaseRollback(string deploymentName, string ownerName, string appName, InlineObject58 releaseLabel = null);

        /// <param name="releaseLabel"> (optional)</param>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushDeploymentReleaseRollbackWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject58 releaseLabel = null);
        /// <returns>Object</returns>
        object CodePushDeploymentReleasesCreate(string deploymentName, string ownerName, string appName, InlineObject59 uploadedRelease);

        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushDeploymentReleasesCreateWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject59 uploadedRelease);
        /// <summary>
        /// Takes only the deployment, owner and app names: no release label and no body. Compare
        /// CodePushDeploymentsDelete, which also accepts an optional body object. The result is
        /// void, so a caller who needs to confirm the outcome should use the WithHttpInfo form.
        /// </summary>
        void CodePushDeploymentReleasesDelete(string deploymentName, string ownerName, string appName);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > CodePushDeploymentReleasesDeleteWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>List&lt;Object&gt;</returns>
        List<object> CodePushDeploymentReleasesGet(string deploymentName, string ownerName, string appName);

        /// <returns>ApiResponse of List&lt;Object&gt;</returns>
        ApiResponse< List<object> > CodePushDeploymentReleasesGetWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>Object</returns>
        object CodePushDeploymentUploadCreate(string deploymentName, string ownerName, string appName);

        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushDeploymentUploadCreateWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>InlineResponse20066</returns>
        InlineResponse20066 CodePushDeploymentsCreate(string ownerName, string appName, InlineObject61 deployment);

        /// <returns>ApiResponse of InlineResponse20066</returns>
        ApiResponse< InlineResponse20066 > CodePushDeploymentsCreateWithHttpInfo(string ownerName, string appName, InlineObject61 deployment);
        /// <param name="body"> (optional)</param>
        void CodePushDeploymentsDelete(string deploymentName, string ownerName, string appName, object body = null);

        /// <param name="body"> (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > CodePushDeploymentsDeleteWithHttpInfo(string deploymentName, string ownerName, string appName, object body = null);
        /// <returns>InlineResponse20066</returns>
        InlineResponse20066 CodePushDeploymentsGet(string deploymentName, string ownerName, string appName);

        /// <returns>ApiResponse of InlineResponse20066</returns>
        ApiResponse< InlineResponse20066 > CodePushDeploymentsGetWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>List&lt;InlineResponse20066&gt;</returns>
        List<InlineResponse20066> CodePushDeploymentsList(string ownerName, string appName);

        /// <returns>ApiResponse of List&lt;InlineResponse20066&gt;</returns>
        ApiResponse< List<InlineResponse20066> > CodePushDeploymentsListWithHttpInfo(string ownerName, string appName);
        /// <param name="release"> (optional)</param>
        /// <returns>Object</returns>
        object CodePushDeploymentsPromote(string deploymentName, string promoteDeploymentName, string ownerName, string appName, object release = null);

        /// <param name="release"> (optional)</param>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > CodePushDeploymentsPromoteWithHttpInfo(string deploymentName, string promoteDeploymentName, string ownerName, string appName, object release = null);
        /// <summary>
        /// Updates a deployment with an InlineObject60 body. Creating one uses
        /// CodePushDeploymentsCreate with an InlineObject61 body and no deploymentName parameter.
        /// The two body types are distinct, so a create payload cannot be reused here. This update
        /// returns nothing, while create returns InlineResponse20066.
        /// </summary>
        void CodePushDeploymentsUpdate(string deploymentName, string ownerName, string appName, InlineObject60 deployment);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > CodePushDeploymentsUpdateWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject60 deployment);
        /// <returns>Object</returns>
        object DeploymentReleasesUpdate(string deploymentName, string releaseLabel, string ownerName, string appName, object release);

        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > DeploymentReleasesUpdateWithHttpInfo(string deploymentName, string releaseLabel, string ownerName, string appName, object release);
        /// <param name="deploymentKey"> (optional)</param>
        /// <param name="appVersion"> (optional)</param>
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional)</param>
        /// <returns>Object</returns>
        object LegacyCodePushAcquisitionUpdateCheck(string deploymentKey = null, string appVersion = null, string packageHash = null, string label = null, string clientUniqueId = null, string isCompanion = null);

        /// <param name="deploymentKey"> (optional)</param>
        /// <param name="appVersion"> (optional)</param>
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional)</param>
        /// <returns>ApiResponse of Object</returns>
        ApiResponse< object > LegacyCodePushAcquisitionUpdateCheckWithHttpInfo(string deploymentKey = null, string appVersion = null, string packageHash = null, string label = null, string clientUniqueId = null, string isCompanion = null);
        /// <summary>
        /// Reports download status through the legacy path, with an InlineObject28 body. The
        /// current path, CodePushAcquisitionUpdateDownloadStatus, takes an InlineObject3 instead.
        /// The two body types are separate, so a payload built for one path cannot be passed to the
        /// other.
        /// </summary>
        void LegacyCodePushAcquisitionUpdateDownloadStatus(InlineObject28 releaseMetadata);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > LegacyCodePushAcquisitionUpdateDownloadStatusWithHttpInfo(InlineObject28 releaseMetadata);
        /// <summary>
        /// Reports install status through the legacy path, with an InlineObject29 body. Like the
        /// other void operations, it has no plain result. Its WithHttpInfo form still returns
        /// ApiResponse of object so the caller can read the status and headers.
        /// </summary>
        void LegacyCodePushAcquisitionUpdateInstallsStatus(InlineObject29 releaseMetadata);

        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse< object > LegacyCodePushAcquisitionUpdateInstallsStatusWithHttpInfo(InlineObject29 releaseMetadata);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushAcquisitionGetAcquisitionStatusAsync();

        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushAcquisitionGetAcquisitionStatusAsyncWithHttpInfo();
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional, default to false)</param>
        /// <param name="previousLabelOrAppVersion"> (optional)</param>
        /// <param name="previousDeploymentKey"> (optional)</param>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushAcquisitionUpdateCheckAsync(string deploymentKey, string appVersion, string packageHash = null, string label = null, string clientUniqueId = null, bool isCompanion = false, string previousLabelOrAppVersion = null, string previousDeploymentKey = null);

        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional, default to false)</param>
        /// <param name="previousLabelOrAppVersion"> (optional)</param>
        /// <param name="previousDeploymentKey"> (optional)</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushAcquisitionUpdateCheckAsyncWithHttpInfo(string deploymentKey, string appVersion, string packageHash = null, string label = null, string clientUniqueId = null, bool isCompanion = false, string previousLabelOrAppVersion = null, string previousDeploymentKey = null);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CodePushAcquisitionUpdateDeployStatusAsync(InlineObject4 releaseMetadata);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushAcquisitionUpdateDeployStatusAsyncWithHttpInfo(InlineObject4 releaseMetadata);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CodePushAcquisitionUpdateDownloadStatusAsync(InlineObject3 releaseMetadata);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushAcquisitionUpdateDownloadStatusAsyncWithHttpInfo(InlineObject3 releaseMetadata);
        /// <returns>Task of List&lt;InlineResponse20065&gt;</returns>
        System.Threading.Tasks.Task<List<InlineResponse20065>> CodePushDeploymentMetricsGetAsync(string deploymentName, string ownerName, string appName);

        /// <returns>Task of ApiResponse (List&lt;InlineResponse20065&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<InlineResponse20065>>> CodePushDeploymentMetricsGetAsyncWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <param name="releaseLabel"> (optional)</param>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushDeploymentReleaseRollbackAsync(string deploymentName, string ownerName, string appName, InlineObject58 releaseLabel = null);

        /// <param name="releaseLabel"> (optional)</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentReleaseRollbackAsyncWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject58 releaseLabel = null);
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushDeploymentReleasesCreateAsync(string deploymentName, string ownerName, string appName, InlineObject59 uploadedRelease);

        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentReleasesCreateAsyncWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject59 uploadedRelease);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CodePushDeploymentReleasesDeleteAsync(string deploymentName, string ownerName, string appName);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentReleasesDeleteAsyncWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>Task of List&lt;Object&gt;</returns>
        System.Threading.Tasks.Task<List<object>> CodePushDeploymentReleasesGetAsync(string deploymentName, string ownerName, string appName);

        /// <returns>Task of ApiResponse (List&lt;Object&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<object>>> CodePushDeploymentReleasesGetAsyncWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushDeploymentUploadCreateAsync(string deploymentName, string ownerName, string appName);

        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentUploadCreateAsyncWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>Task of InlineResponse20066</returns>
        System.Threading.Tasks.Task<InlineResponse20066> CodePushDeploymentsCreateAsync(string ownerName, string appName, InlineObject61 deployment);

        /// <returns>Task of ApiResponse (InlineResponse20066)</returns>
        System.Threading.Tasks.Task<ApiResponse<InlineResponse20066>> CodePushDeploymentsCreateAsyncWithHttpInfo(string ownerName, string appName, InlineObject61 deployment);
        /// <param name="body"> (optional)</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CodePushDeploymentsDeleteAsync(string deploymentName, string ownerName, string appName, object body = null);

        /// <param name="body"> (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentsDeleteAsyncWithHttpInfo(string deploymentName, string ownerName, string appName, object body = null);
        /// <returns>Task of InlineResponse20066</returns>
        System.Threading.Tasks.Task<InlineResponse20066> CodePushDeploymentsGetAsync(string deploymentName, string ownerName, string appName);

        /// <returns>Task of ApiResponse (InlineResponse20066)</returns>
        System.Threading.Tasks.Task<ApiResponse<InlineResponse20066>> CodePushDeploymentsGetAsyncWithHttpInfo(string deploymentName, string ownerName, string appName);
        /// <returns>Task of List&lt;InlineResponse20066&gt;</returns>
        System.Threading.Tasks.Task<List<InlineResponse20066>> CodePushDeploymentsListAsync(string ownerName, string appName);

        /// <returns>Task of ApiResponse (List&lt;InlineResponse20066&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<InlineResponse20066>>> CodePushDeploymentsListAsyncWithHttpInfo(string ownerName, string appName);
        /// <param name="release"> (optional)</param>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> CodePushDeploymentsPromoteAsync(string deploymentName, string promoteDeploymentName, string ownerName, string appName, object release = null);

        /// <param name="release"> (optional)</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentsPromoteAsyncWithHttpInfo(string deploymentName, string promoteDeploymentName, string ownerName, string appName, object release = null);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CodePushDeploymentsUpdateAsync(string deploymentName, string ownerName, string appName, InlineObject60 deployment);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> CodePushDeploymentsUpdateAsyncWithHttpInfo(string deploymentName, string ownerName, string appName, InlineObject60 deployment);
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> DeploymentReleasesUpdateAsync(string deploymentName, string releaseLabel, string ownerName, string appName, object release);

        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeploymentReleasesUpdateAsyncWithHttpInfo(string deploymentName, string releaseLabel, string ownerName, string appName, object release);
        /// <param name="deploymentKey"> (optional)</param>
        /// <param name="appVersion"> (optional)</param>
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional)</param>
        /// <returns>Task of Object</returns>
        System.Threading.Tasks.Task<object> LegacyCodePushAcquisitionUpdateCheckAsync(string deploymentKey = null, string appVersion = null, string packageHash = null, string label = null, string clientUniqueId = null, string isCompanion = null);

        /// <param name="deploymentKey"> (optional)</param>
        /// <param name="appVersion"> (optional)</param>
        /// <param name="packageHash"> (optional)</param>
        /// <param name="label"> (optional)</param>
        /// <param name="clientUniqueId"> (optional)</param>
        /// <param name="isCompanion"> (optional)</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> LegacyCodePushAcquisitionUpdateCheckAsyncWithHttpInfo(string deploymentKey = null, string appVersion = null, string packageHash = null, string label = null, string clientUniqueId = null, string isCompanion = null);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task LegacyCodePushAcquisitionUpdateDownloadStatusAsync(InlineObject28 releaseMetadata);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> LegacyCodePushAcquisitionUpdateDownloadStatusAsyncWithHttpInfo(InlineObject28 releaseMetadata);
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task LegacyCodePushAcquisitionUpdateInstallsStatusAsync(InlineObject29 releaseMetadata);

        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> LegacyCodePushAcquisitionUpdateInstallsStatusAsyncWithHttpInfo(InlineObject29 releaseMetadata);
        #endregion Asynchronous Operations
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class CrashApi : ICrashApi, Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// Use this method to update potentially grouping crash fields.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash group to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="group"></param>
        /// <returns>ApiResponse of InlineResponse20075</returns>
        public Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20075> CrashGroupsUpdateWithHttpInfo(string crashGroupId, string ownerName, string appName, InlineObject63 group)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'group' is set
            if (group == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'group' when calling CrashApi->CrashGroupsUpdate");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The headers start as a copy of Configuration.DefaultHeader, so the Accept and token
            // entries added below change only this request, never the shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // The request body is sent with the content type picked from this list, which here
            // holds only JSON.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws if DefaultHeader already holds an "Accept" key. A null
            // selection leaves the header out and keeps any Accept value from the defaults.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The required-parameter checks above have already rejected null, so this guard always
            // passes here. Each key must match a {placeholder} in localVarPath.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            if (group != null && group.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(group); // http body (model) parameter
            }
            else
            {
                localVarPostBody = group; // byte array
            }
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer, unlike Add, replaces any X-API-Token that came from DefaultHeader.
                // When the prefixed key is null or empty, no token header is set by this method.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // This is the numeric HTTP status from the RestSharp response, kept so callers of the
            // WithHttpInfo form can inspect it.
            int localVarStatusCode = (int) client.StatusCode;

            // When ExceptionFactory is unset, no status code is checked here, so an error response
            // goes straight on to deserialization and comes back inside an ApiResponse instead of
            // being thrown.
            if (ExceptionFactory != null)
            {
                // The factory gets the operation name "CrashGroupsUpdate" and the raw response. A
                // non-null result is thrown; a null result means the response is accepted.
                Exception exception = ExceptionFactory("CrashGroupsUpdate", client);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if two headers share a name. Each header's
            // values are joined with commas, so values "a" and "b" become "a,b".
            return new ApiResponse<Org.OpenAPITools.Model.InlineResponse20075>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20075) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.InlineResponse20075)));
            
        }

        /// <summary>
        /// Use this method to update potentially grouping crash fields. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash group to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="group"></param>
        /// <returns>Task of InlineResponse20075</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20075> CrashGroupsUpdateAsync(string crashGroupId, string ownerName, string appName, InlineObject63 group)
        {
            // This returns only Data. The status code and headers are dropped, so callers that
            // need them must use CrashGroupsUpdateAsyncWithHttpInfo.
            ApiResponse<Org.OpenAPITools.Model.InlineResponse20075> localVarResponse = await CrashGroupsUpdateAsyncWithHttpInfo(crashGroupId, ownerName, appName, group);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Use this method to update potentially grouping crash fields. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash group to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="group"></param>
        /// <returns>Task of ApiResponse (InlineResponse20075)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20075>> CrashGroupsUpdateAsyncWithHttpInfo(string crashGroupId, string ownerName, string appName, InlineObject63 group)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashGroupsUpdate");
            // verify the required parameter 'group' is set
            if (group == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'group' when calling CrashApi->CrashGroupsUpdate");

            // The route is the same as the blocking CrashGroupsUpdateWithHttpInfo. Keep both paths
            // and parameter names in step when either one changes.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-request copy of the default headers, so concurrent async calls do not
            // share one mutable header set.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws here if the default headers already contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The null guards mirror the required checks above and always pass at this point.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            if (group != null && group.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(group); // http body (model) parameter
            }
            else
            {
                localVarPostBody = group; // byte array
            }
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overwrites any default X-API-Token. An empty or null key sends none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // Without an ExceptionFactory, a failed PATCH is not thrown. It is returned with its
            // status code and whatever Deserialize produces.
            if (ExceptionFactory != null)
            {
                // The operation name matches the blocking version, so one factory treats both the
                // same way.
                Exception exception = ExceptionFactory("CrashGroupsUpdate", client);
                if (exception != null) throw exception;
            }

            // Repeated header names make ToDictionary throw. Multiple values are comma-joined.
            return new ApiResponse<Org.OpenAPITools.Model.InlineResponse20075>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20075) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.InlineResponse20075)));
            
        }

        /// <summary>
        /// Use this method to delete a crash and optionally register it to the retention statistics. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="retentionDelete">Optional registration to retention delete statistics</param>
        /// <returns>InlineResponse20074</returns>
        public Org.OpenAPITools.Model.InlineResponse20074 CrashesDelete(string crashGroupId, string crashId, string ownerName, string appName, bool retentionDelete = false)
        {
            // This is the blocking form and gives up the status and headers. retentionDelete
            // defaults to false, so by default the deletion is not counted in the retention
            // statistics.
            ApiResponse<Org.OpenAPITools.Model.InlineResponse20074> localVarResponse = CrashesDeleteWithHttpInfo(crashGroupId, crashId, ownerName, appName, retentionDelete);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Use this method to delete a crash and optionally register it to the retention statistics. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="retentionDelete">Optional registration to retention delete statistics (optional, default to false)</param>
        /// <returns>ApiResponse of InlineResponse20074</returns>
        public Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20074> CrashesDeleteWithHttpInfo(string crashGroupId, string crashId, string ownerName, string appName, bool retentionDelete = false)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesDelete");

            // The crash is addressed under its group. A crashId paired with the wrong crashGroupId
            // names a different resource path.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}/crashes/{crash_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The default headers are copied so this request's additions do not leak into
            // Configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty because a DELETE here carries no body.
            // localVarPostBody stays null.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if "Accept" is already among the default headers.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // All four values were checked for null above, so these guards always pass.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // The flag is always sent, including the false default, so the server always receives
            // retention_delete explicitly.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "retention_delete", retentionDelete)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overrides any default token header. A null or empty key adds none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // If no factory is set, a failed delete is not thrown. The caller must check the
            // status code.
            if (ExceptionFactory != null)
            {
                // The name "CrashesDelete" is what the factory receives for both the blocking and
                // async delete.
                Exception exception = ExceptionFactory("CrashesDelete", client);
                if (exception != null) throw exception;
            }

            // Duplicate header names would make ToDictionary throw. Values are joined with commas.
            return new ApiResponse<Org.OpenAPITools.Model.InlineResponse20074>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20074) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.InlineResponse20074)));
            
        }

        /// <summary>
        /// Use this method to delete a crash and optionally register it to the retention statistics. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="retentionDelete">Optional registration to retention delete statistics (optional, default to false)</param>
        /// <returns>Task of InlineResponse20074</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20074> CrashesDeleteAsync(string crashGroupId, string crashId, string ownerName, string appName, bool retentionDelete = false)
        {
            // Only Data is returned. Use CrashesDeleteAsyncWithHttpInfo to see the status code of
            // the delete.
            ApiResponse<Org.OpenAPITools.Model.InlineResponse20074> localVarResponse = await CrashesDeleteAsyncWithHttpInfo(crashGroupId, crashId, ownerName, appName, retentionDelete);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Use this method to delete a crash and optionally register it to the retention statistics. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to delete</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="retentionDelete">Optional registration to retention delete statistics (optional, default to false)</param>
        /// <returns>Task of ApiResponse (InlineResponse20074)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20074>> CrashesDeleteAsyncWithHttpInfo(string crashGroupId, string crashId, string ownerName, string appName, bool retentionDelete = false)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesDelete");

            // The route must stay identical to the blocking CrashesDeleteWithHttpInfo.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}/crashes/{crash_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The headers are copied per call, so parallel deletes do not share state.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because this DELETE sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws on a default "Accept" entry.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the required checks.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // retention_delete is sent even when false.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "retention_delete", retentionDelete)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This replaces any default X-API-Token. An empty key sends none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // Without a factory, errors come back as a response rather than an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesDelete", client);
                if (exception != null) throw exception;
            }

            // Duplicate header names throw in ToDictionary.
            return new ApiResponse<Org.OpenAPITools.Model.InlineResponse20074>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20074) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.InlineResponse20074)));
            
        }

        /// <summary>
        /// Use this method to get the crash data. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to get</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="includeReport">Optionally include crash report. Only used if application_version is one of the Live versions. (optional, default to false)</param>
        /// <param name="includeLog">Optionally include crash log, if it exists. (optional, default to false)</param>
        /// <param name="includeDetails">Optionally include crash details. (optional, default to false)</param>
        /// <param name="includeStacktrace">Optionally include stack trace, if it exists. (optional, default to false)</param>
        /// <param name="groupingOnly">Optional minimal subset of crash information with fields required for grouping. (optional, default to false)</param>
        /// <returns>Crash</returns>
        public Org.OpenAPITools.Model.Crash CrashesGet(string crashGroupId, string crashId, string ownerName, string appName, bool includeReport = false, bool includeLog = false, bool includeDetails = false, bool includeStacktrace = false, bool groupingOnly = false)
        {
            // The blocking form returns only the Crash. All five flags default to false, so a bare
            // call asks for none of the optional sections.
            ApiResponse<Org.OpenAPITools.Model.Crash> localVarResponse = CrashesGetWithHttpInfo(crashGroupId, crashId, ownerName, appName, includeReport, includeLog, includeDetails, includeStacktrace, groupingOnly);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Use this method to get the crash data. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to get</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="includeReport">Optionally include crash report. Only used if application_version is one of the Live versions. (optional, default to false)</param>
        /// <param name="includeLog">Optionally include crash log, if it exists. (optional, default to false)</param>
        /// <param name="includeDetails">Optionally include crash details. (optional, default to false)</param>
        /// <param name="includeStacktrace">Optionally include stack trace, if it exists. (optional, default to false)</param>
        /// <param name="groupingOnly">Optional minimal subset of crash information with fields required for grouping. (optional, default to false)</param>
        /// <returns>ApiResponse of Crash</returns>
        public Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.Crash> CrashesGetWithHttpInfo(string crashGroupId, string crashId, string ownerName, string appName, bool includeReport = false, bool includeLog = false, bool includeDetails = false, bool includeStacktrace = false, bool groupingOnly = false)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashesGet");
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGet");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGet");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGet");

            // The GET shares its route with CrashesDelete. Only the HTTP method differs, so
            // copying code between them must keep Method correct.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}/crashes/{crash_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-request copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because the GET has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if the defaults already contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the null checks above.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // Every include flag is always sent, true or false. The order here sets the order of
            // the query string.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_report", includeReport)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_log", includeLog)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_details", includeDetails)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_stacktrace", includeStacktrace)); // query parameter
            // grouping_only is sent alongside the include flags. The client does not stop it being
            // combined with them.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "grouping_only", groupingOnly)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overwrites any default token. A null or empty key adds none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // Without a factory, a failed GET still reaches Deserialize, and the returned Crash
            // may not reflect the error.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGet", client);
                if (exception != null) throw exception;
            }

            // Duplicate header names throw. Multiple values are comma-joined.
            return new ApiResponse<Org.OpenAPITools.Model.Crash>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.Crash) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.Crash)));
            
        }

        /// <summary>
        /// Use this method to get the crash data. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to get</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="includeReport">Optionally include crash report. Only used if application_version is one of the Live versions. (optional, default to false)</param>
        /// <param name="includeLog">Optionally include crash log, if it exists. (optional, default to false)</param>
        /// <param name="includeDetails">Optionally include crash details. (optional, default to false)</param>
        /// <param name="includeStacktrace">Optionally include stack trace, if it exists. (optional, default to false)</param>
        /// <param name="groupingOnly">Optional minimal subset of crash information with fields required for grouping. (optional, default to false)</param>
        /// <returns>Task of Crash</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.Crash> CrashesGetAsync(string crashGroupId, string crashId, string ownerName, string appName, bool includeReport = false, bool includeLog = false, bool includeDetails = false, bool includeStacktrace = false, bool groupingOnly = false)
        {
            // Only the Crash is returned. The status and headers are available through
            // CrashesGetAsyncWithHttpInfo.
            ApiResponse<Org.OpenAPITools.Model.Crash> localVarResponse = await CrashesGetAsyncWithHttpInfo(crashGroupId, crashId, ownerName, appName, includeReport, includeLog, includeDetails, includeStacktrace, groupingOnly);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Use this method to get the crash data. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">Id of the crash's group</param>
        /// <param name="crashId">Id of the crash to get</param>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <param name="includeReport">Optionally include crash report. Only used if application_version is one of the Live versions. (optional, default to false)</param>
        /// <param name="includeLog">Optionally include crash log, if it exists. (optional, default to false)</param>
        /// <param name="includeDetails">Optionally include crash details. (optional, default to false)</param>
        /// <param name="includeStacktrace">Optionally include stack trace, if it exists. (optional, default to false)</param>
        /// <param name="groupingOnly">Optional minimal subset of crash information with fields required for grouping. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (Crash)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.Crash>> CrashesGetAsyncWithHttpInfo(string crashGroupId, string crashId, string ownerName, string appName, bool includeReport = false, bool includeLog = false, bool includeDetails = false, bool includeStacktrace = false, bool groupingOnly = false)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashesGet");
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGet");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGet");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGet");

            // Keep this identical to the blocking CrashesGetWithHttpInfo route.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}/crashes/{crash_id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The headers are copied so concurrent async calls stay independent.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because no body is sent.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if "Accept" is already a default header.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the required checks.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // All five flags are always sent, in this fixed order, matching the blocking version.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_report", includeReport)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_log", includeLog)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_details", includeDetails)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "include_stacktrace", includeStacktrace)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "grouping_only", groupingOnly)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This replaces any default X-API-Token. An empty key sends none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // With no factory set, errors are not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGet", client);
                if (exception != null) throw exception;
            }

            // Repeated header names make ToDictionary throw.
            return new ApiResponse<Org.OpenAPITools.Model.Crash>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.Crash) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.Crash)));
            
        }

        /// <summary>
        /// Use this method to get a list of crashes for the running app version. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <returns>InlineResponse20069</returns>
        public Org.OpenAPITools.Model.InlineResponse20069 CrashesGetAppCrashesInfo(string ownerName, string appName)
        {
            // The blocking form returns only the overview body.
            ApiResponse<Org.OpenAPITools.Model.InlineResponse20069> localVarResponse = CrashesGetAppCrashesInfoWithHttpInfo(ownerName, appName);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Use this method to get a list of crashes for the running app version. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <returns>ApiResponse of InlineResponse20069</returns>
        public Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20069> CrashesGetAppCrashesInfoWithHttpInfo(string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetAppCrashesInfo");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetAppCrashesInfo");

            // Only owner and app identify this resource, and no query parameters are sent.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes_info";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A per-request copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because no body is sent.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws on a duplicate "Accept" key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the checks above.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overrides any default token. A null or empty key sends none.
                localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse client = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) client.StatusCode;

            // Without a factory, a failed call is returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetAppCrashesInfo", client);
                if (exception != null) throw exception;
            }

            // Duplicate header names throw in ToDictionary.
            return new ApiResponse<Org.OpenAPITools.Model.InlineResponse20069>(localVarStatusCode,
                client.Headers.ToDictionary(x => x.Name, x => String.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20069) Configuration.ApiClient.Deserialize(client, typeof(Org.OpenAPITools.Model.InlineResponse20069)));
            
        }

        /// <summary>
        /// Use this method to get a list of crashes for the running app version. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Short name of the Owner.</param>
        /// <param name="appName">Short name of the App.</param>
        /// <returns>Task of InlineResponse20069</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20069> CrashesGetAppCrashesInfoAsync(string ownerName, string appName)
        {
            // Only Data is returned. The status and headers are dropped.
            ApiResponse<Org.OpenAPITools.Model.InlineResponse20069> localVarResponse = await CrashesGetAppCrashesInfoAsyncWithHttpInfo(ownerName, appName);
            return localVarResponse.Data;

        }
    }
}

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
        /// Fetch information about crashes for an application 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of InlineResponse20069</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20069>> CrashesGetAppCrashesInfoAsyncWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetAppCrashesInfo");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetAppCrashesInfo");

            // Each {placeholder} must match a key added to localVarPathParams below exactly, or it
            // stays unfilled in the request URL.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes_info";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The header map is a fresh copy of Configuration.DefaultHeader, so the Accept and
            // X-API-Token entries added below stay with this one request and never leak into the
            // shared defaults used by later calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Accept is added with Dictionary.Add, which throws ArgumentException if DefaultHeader
            // already holds a key spelled exactly "Accept". The default string comparer is
            // case-sensitive, so a default named "accept" would not collide and both would be
            // passed on.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The null checks at the top have already thrown for a null argument, so both values
            // are always added here. An empty string passes those checks and yields an empty path
            // segment.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The token goes in through the indexer rather than Add, so a value for
                // "X-API-Token" already in DefaultHeader is overwritten instead of throwing. When
                // the configured key is null or empty, the request is sent with no token header at
                // all.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // The enum is cast to its numeric code, for example OK becomes 200 and NotFound
            // becomes 404. RestSharp reports 0 when no HTTP response was received, such as on a
            // connection failure, so 0 can reach the caller here.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Errors are raised only through ExceptionFactory. If the factory is unset, or it
            // returns null for this response, any status, including 4xx and 5xx, falls through and
            // its body is deserialized and returned like a success.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the factory build a message that names the
                // failing call. Keep it the same as the name in the missing-parameter messages
                // above.
                Exception exception = ExceptionFactory("CrashesGetAppCrashesInfo", localVarResponse);
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys, so a response carrying the same header name
            // twice makes ToDictionary throw ArgumentException. Each value is turned into its
            // string form before it is stored.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20069>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20069) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20069)));
            
        }

        /// <summary>
        /// Fetch versions for an application 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>List&lt;InlineResponse20020&gt;</returns>
        public List<InlineResponse20020> CrashesGetAppVersions (string ownerName, string appName)
        {
             // Only the deserialized body is returned. The status code and headers are dropped,
             // and a non-success response that the ExceptionFactory lets through still returns
             // whatever Deserialize produced.
             ApiResponse<List<InlineResponse20020>> localVarResponse = CrashesGetAppVersionsWithHttpInfo(ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Fetch versions for an application 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>ApiResponse of List&lt;InlineResponse20020&gt;</returns>
        public ApiResponse< List<InlineResponse20020> > CrashesGetAppVersionsWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetAppVersions");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetAppVersions");

            // Same route as the async version further down. Keep the two paths in step, since both
            // send their requests to it.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/versions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a copy, so adding Accept and the token below leaves
            // Configuration.DefaultHeader unchanged for other calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Add throws if DefaultHeader already contains an "Accept" key with the same spelling
            // and case.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Because of the null checks above, these always run. Empty strings are accepted and
            // produce empty segments.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces any token already in the default headers. With no key
                // configured, the request is sent without authentication.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // This is 0 when RestSharp got no HTTP response, and otherwise the numeric HTTP
            // status.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without a factory, or when it returns null, error statuses are not raised and the
            // error body is deserialized as the version list.
            if (ExceptionFactory != null)
            {
                // The name must match the operation name used in this method's parameter messages.
                Exception exception = ExceptionFactory("CrashesGetAppVersions", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized as a JSON array into List of InlineResponse20020. Repeated
            // response header names make ToDictionary throw.
            return new ApiResponse<List<InlineResponse20020>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20020>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<InlineResponse20020>)));
            
        }

        /// <summary>
        /// Fetch versions for an application 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of List&lt;InlineResponse20020&gt;</returns>
        public async System.Threading.Tasks.Task<List<InlineResponse20020>> CrashesGetAppVersionsAsync (string ownerName, string appName)
        {
             // Awaits the full async call and keeps only Data. Status and headers are discarded.
             ApiResponse<List<InlineResponse20020>> localVarResponse = await CrashesGetAppVersionsAsyncWithHttpInfo(ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Fetch versions for an application 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of ApiResponse (List&lt;InlineResponse20020&gt;)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20020>>> CrashesGetAppVersionsAsyncWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetAppVersions");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetAppVersions");

            // This must stay identical to the synchronous CrashesGetAppVersionsWithHttpInfo path
            // so that both forms hit the same endpoint.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/versions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A per-request copy of the defaults. The shared header map is never changed.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Add throws on an "Accept" key already present in DefaultHeader.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Always reached with non-null values, because of the checks at the top of the method.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any default token value. No header is sent when the configured key is
                // empty.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 means no HTTP response was received. Otherwise this is the HTTP status code.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Error statuses only become exceptions if the factory is set and returns one.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetAppVersions", localVarResponse);
                if (exception != null) throw exception;
            }

            // Header names must be unique in the response, or building the dictionary throws.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20020>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20020>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<InlineResponse20020>)));
            
        }

        /// <summary>
        /// Get signed URL to view or download attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>InlineResponse20071</returns>
        public InlineResponse20071 CrashesGetCrashAttachmentLocation (string crashId, string attachmentId, string ownerName, string appName)
        {
             // Returns only the deserialized link object. The caller cannot see the status code
             // through this overload.
             ApiResponse<InlineResponse20071> localVarResponse = CrashesGetCrashAttachmentLocationWithHttpInfo(crashId, attachmentId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get signed URL to view or download attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>ApiResponse of InlineResponse20071</returns>
        public ApiResponse< InlineResponse20071 > CrashesGetCrashAttachmentLocationWithHttpInfo (string crashId, string attachmentId, string ownerName, string appName)
        {
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'attachmentId' is set
            if (attachmentId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'attachmentId' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetCrashAttachmentLocation");

            // Four placeholders are used, and all four keys must be added below. A missing key
            // leaves its {name} text in the URL.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}/attachments/{attachment_id}/location";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The copy keeps per-call headers out of Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Add throws if "Accept" is already a default header with the same casing.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The order of these adds does not matter, because each key fills its own named
            // placeholder. An empty id yields an empty segment, since only null is rejected above.
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (attachmentId != null) localVarPathParams.Add("attachment_id", Configuration.ApiClient.ParameterToString(attachmentId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces any default token. An empty key means the request goes out
                // without one.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 when no response came back. Otherwise the HTTP status.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // If the factory is unset or returns null, a failed lookup is deserialized and
            // returned instead of thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetCrashAttachmentLocation", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw before the result is built.
            return new ApiResponse<InlineResponse20071>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20071) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20071)));
            
        }

        /// <summary>
        /// Get signed URL to view or download attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of InlineResponse20071</returns>
        public async System.Threading.Tasks.Task<InlineResponse20071> CrashesGetCrashAttachmentLocationAsync (string crashId, string attachmentId, string ownerName, string appName)
        {
             // Awaits the async call and keeps only Data.
             ApiResponse<InlineResponse20071> localVarResponse = await CrashesGetCrashAttachmentLocationAsyncWithHttpInfo(crashId, attachmentId, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get signed URL to view or download attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of ApiResponse (InlineResponse20071)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20071>> CrashesGetCrashAttachmentLocationAsyncWithHttpInfo (string crashId, string attachmentId, string ownerName, string appName)
        {
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'attachmentId' is set
            if (attachmentId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'attachmentId' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetCrashAttachmentLocation");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetCrashAttachmentLocation");

            // This must match the synchronous attachment-location path exactly.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}/attachments/{attachment_id}/location";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A copy of the defaults, so nothing added here persists.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Throws on an "Accept" key already in DefaultHeader with the same case.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Always non-null here because of the guards above. Empty strings pass through as
            // empty segments.
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (attachmentId != null) localVarPathParams.Add("attachment_id", Configuration.ApiClient.ParameterToString(attachmentId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any default token. It is omitted when the configured key is empty.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 when no response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Error responses are returned as data unless the factory produces an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetCrashAttachmentLocation", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated header names in the response throw ArgumentException.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20071>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20071) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20071)));
            
        }

        /// <summary>
        /// Get contents of text attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>string</returns>
        public string CrashesGetCrashTextAttachmentContent (string crashId, string attachmentId, string ownerName, string appName)
        {
             // Returns only the deserialized string body.
             ApiResponse<string> localVarResponse = CrashesGetCrashTextAttachmentContentWithHttpInfo(crashId, attachmentId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get contents of text attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>ApiResponse of string</returns>
        public ApiResponse< string > CrashesGetCrashTextAttachmentContentWithHttpInfo (string crashId, string attachmentId, string ownerName, string appName)
        {
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'attachmentId' is set
            if (attachmentId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'attachmentId' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetCrashTextAttachmentContent");

            // This ends in /text, not /location. Keep it distinct from the attachment-location
            // call that uses the same parameters.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}/attachments/{attachment_id}/text";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A per-call copy. Configuration.DefaultHeader is left untouched.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // This still asks for application/json even though the result is read as a string. Add
            // throws if a matching "Accept" default already exists.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Each key must match a placeholder in the path above. Empty strings are allowed
            // because only null is rejected.
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (attachmentId != null) localVarPathParams.Add("attachment_id", Configuration.ApiClient.ParameterToString(attachmentId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Replaces any default token. It is skipped when the configured key is empty.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 when RestSharp received no HTTP response.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without a factory exception, an error body is returned as the attachment text.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetCrashTextAttachmentContent", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is read through Deserialize with typeof(string). Duplicate header names
            // throw while the dictionary is built.
            return new ApiResponse<string>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (string) Configuration.ApiClient.Deserialize(localVarResponse, typeof(string)));
            
        }

        /// <summary>
        /// Get contents of text attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of string</returns>
        public async System.Threading.Tasks.Task<string> CrashesGetCrashTextAttachmentContentAsync (string crashId, string attachmentId, string ownerName, string appName)
        {
             // Awaits the async call and returns only the text body.
             ApiResponse<string> localVarResponse = await CrashesGetCrashTextAttachmentContentAsyncWithHttpInfo(crashId, attachmentId, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get contents of text attachment
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="attachmentId">Name of the attachment</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>Task of ApiResponse (string)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<string>> CrashesGetCrashTextAttachmentContentAsyncWithHttpInfo (string crashId, string attachmentId, string ownerName, string appName)
        {
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'attachmentId' is set
            if (attachmentId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'attachmentId' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetCrashTextAttachmentContent");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetCrashTextAttachmentContent");

            // This must match the synchronous text-attachment path.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}/attachments/{attachment_id}/text";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied, so the shared default headers are not changed.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Add throws on an existing "Accept" default with the same casing.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Always reached with non-null values. Empty ids become empty segments.
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (attachmentId != null) localVarPathParams.Add("attachment_id", Configuration.ApiClient.ParameterToString(attachmentId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any default token. No header is sent for an empty key.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 means no response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Error statuses are only raised if the factory returns an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CrashesGetCrashTextAttachmentContent", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<string>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (string) Configuration.ApiClient.Deserialize(localVarResponse, typeof(string)));
            
        }

        /// <summary>
        /// Get iOS native crash log for a user and a specific crash 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">See the crash_group_id in GET [/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}](#operation/crashesGetCrashInstance)</param>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>string</returns>
        public string CrashesGetNativeCrash (string crashGroupId, string crashId, string ownerName, string appName)
        {
             // Returns only the crash log string. The status code is dropped.
             ApiResponse<string> localVarResponse = CrashesGetNativeCrashWithHttpInfo(crashGroupId, crashId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get iOS native crash log for a user and a specific crash 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="crashGroupId">See the crash_group_id in GET [/v0.1/apps/{owner_name}/{app_name}/crashes/{crash_id}](#operation/crashesGetCrashInstance)</param>
        /// <param name="crashId">Name of an instance of crash.</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the application</param>
        /// <returns>ApiResponse of string</returns>
        public ApiResponse< string > CrashesGetNativeCrashWithHttpInfo (string crashGroupId, string crashId, string ownerName, string appName)
        {
            // verify the required parameter 'crashGroupId' is set
            if (crashGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashGroupId' when calling CrashApi->CrashesGetNativeCrash");
            // verify the required parameter 'crashId' is set
            if (crashId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'crashId' when calling CrashApi->CrashesGetNativeCrash");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->CrashesGetNativeCrash");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->CrashesGetNativeCrash");

            // Both crash_group_id and crash_id appear in the path, so the crash must be addressed
            // under its group. Each placeholder needs a matching key below.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/crash_groups/{crash_group_id}/crashes/{crash_id}/native";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A per-call copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {
            };
            // No content types are listed because this GET sends no body.
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Add throws if DefaultHeader already has an "Accept" key with the same case.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Only null is rejected above, so an empty group or crash id is sent as an empty
            // segment.
            if (crashGroupId != null) localVarPathParams.Add("crash_group_id", Configuration.ApiClient.ParameterToString(crashGroupId)); // path parameter
            if (crashId != null) localVarPathParams.Add("crash_id", Configuration.ApiClient.ParameterToString(crashId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (ApiTokenAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Replaces any default token. The request is unauthenticated when the key is
                // empty.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // 0 when no HTTP response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // If no exception comes from the factory, an error body is returned as the crash log
            // text.
            if (ExceptionFactory != null)
            {
                // Keep this name the same as the operation named in the missing-parameter
                // messages.
                Exception exception = ExceptionFactory("CrashesGetNativeCrash", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is read as a string through Deserialize. Repeated header names throw.
            return new ApiResponse<string>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (string) Configuration.ApiClient.Deserialize(localVarResponse, typeof(string)));
            
        }
    }
}

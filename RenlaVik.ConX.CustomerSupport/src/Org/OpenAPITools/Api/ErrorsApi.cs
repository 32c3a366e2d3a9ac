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
    public partial class ErrorsApi : IErrorsApi, IApiAccessor
    {
        /// <summary>
        /// Get details of a single error in Xamarin Insights 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="errorId">Unique identifier for the error (default to f0000000-0000-0000-0000-000000000001)</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>Task of ApiResponse (InlineResponse20050)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20050>> ErrorsGetErrorDetailsAsyncWithHttpInfo (string errorGroupId, string errorId, string ownerName, string appName)
        {
            // verify the required parameter 'errorGroupId' is set
            if (errorGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorGroupId' when calling ErrorsApi->ErrorsGetErrorDetails");
            // verify the required parameter 'errorId' is set
            if (errorId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorId' when calling ErrorsApi->ErrorsGetErrorDetails");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGetErrorDetails");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGetErrorDetails");

            // Each placeholder must match a key added to pathParams below, or the literal braces
            // stay in the request URL.
            var path = "/v0.1/apps/{owner_name}/{app_name}/errors/errorGroups/{errorGroupId}/errors/{errorId}";

            var pathParams = new Dictionary<String, String>();
            // The defaults are copied so headers added for this call never leak into
            // Configuration.DefaultHeader. Accept is later added with Add, which throws
            // ArgumentException if the copied defaults already hold an "Accept" key.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The list is empty because this GET sends no body, so SelectHeaderContentType decides
            // the fallback.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            // Only JSON is offered. A null result from SelectHeaderAccept leaves Accept to the
            // defaults or the HTTP client.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // These null tests never fail, because the checks above already threw for null. Each
            // key must spell the placeholder in path exactly, including the mixed-case
            // "errorGroupId".
            if (errorGroupId != null) pathParams.Add("errorGroupId", Configuration.ApiClient.ParameterToString(errorGroupId)); // path parameter
            if (errorId != null) pathParams.Add("errorId", Configuration.ApiClient.ParameterToString(errorId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any "X-API-Token" already present in the default headers.
                // When the prefixed key is null or empty, whatever the defaults held is sent
                // unchanged.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryStringParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The status code is read but not checked here. A non-success response only becomes an
            // exception through ExceptionFactory.
            int statusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here is what the factory can use to say which call
                // failed. A null return means the response is accepted and deserialized.
                Exception exception = ExceptionFactory("ErrorsGetErrorDetails", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response repeats a header name. When no ExceptionFactory
            // is set, an error body is still handed to Deserialize and the result returned as the
            // model.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20050>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20050) Configuration.ApiClient.Deserialize(response, typeof(InlineResponse20050)));
            
        }

        /// <summary>
        /// Get error retention settings for an app 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>InlineResponse20046</returns>
        public InlineResponse20046 ErrorsGetRetentionSettings (string ownerName, string appName)
        {
            // The synchronous wrapper keeps only Data and drops the status code and headers. Call
            // the WithHttpInfo form when those are needed.
            ApiResponse<InlineResponse20046> localVarResponse = ErrorsGetRetentionSettingsWithHttpInfo(ownerName, appName);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Get error retention settings for an app 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>ApiResponse of InlineResponse20046</returns>
        public Org.OpenAPITools.Client.ApiResponse< InlineResponse20046 > ErrorsGetRetentionSettingsWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGetRetentionSettings");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGetRetentionSettings");

            // Owner and app form the whole path. This call takes no query string and no body.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/retention_settings";

            var localVarPathParams = new Dictionary<String, String>();
            // This is copied for the same reason as in the other calls: per-call headers must not
            // change the shared defaults, and a preset "Accept" default makes the later Add throw.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Reaching here means both values are non-null. These keys fill the {owner_name} and
            // {app_name} placeholders.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This assignment replaces any token from the default headers. With no configured
                // key, a default token, if any, is what authenticates.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is recorded for the returned ApiResponse only. Failure handling
            // depends entirely on ExceptionFactory.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name reported to the factory is the operation name shared by the sync and
                // async forms.
                Exception exception = ExceptionFactory("ErrorsGetRetentionSettings", localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers are flattened to one string each, and a repeated header name makes
            // ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20046>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20046) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20046)));
            
        }

        /// <summary>
        /// Get error retention settings for an app 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>Task of InlineResponse20046</returns>
        public async System.Threading.Tasks.Task<InlineResponse20046> ErrorsGetRetentionSettingsAsync (string ownerName, string appName)
        {
             // Only Data is returned. The awaited exceptions from validation, the factory or
             // transport propagate unchanged.
             ApiResponse<InlineResponse20046> localVarResponse = await ErrorsGetRetentionSettingsAsyncWithHttpInfo(ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get error retention settings for an app 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>Task of ApiResponse (InlineResponse20046)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20046>> ErrorsGetRetentionSettingsAsyncWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGetRetentionSettings");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGetRetentionSettings");

            // The path is the same as in the synchronous form. Both must change together.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/retention_settings";

            var localVarPathParams = new Dictionary<String, String>();
            // The defaults are copied so this call's Accept and token headers stay local.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The null guards never fail here, because both values were checked above.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overwrites a default "X-API-Token" whenever a non-empty prefixed key is
                // configured.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is not inspected before deserialization. Only ExceptionFactory turns it
            // into a failure.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // A null return from the factory means the response is accepted as is.
                Exception exception = ExceptionFactory("ErrorsGetRetentionSettings", localVarResponse);
                if (exception != null) throw exception;
            }

            // A response repeating a header name makes ToDictionary throw before the body is
            // deserialized.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20046>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20046) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20046)));
            
        }

        /// <summary>
        /// Get error counts for each day 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="start">The start date for the queried period</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <param name="version">The version of the application for which stats are returned. If not provided, stats from all the versions are returned. (optional)</param>
        /// <param name="end">The end date for the queried period (optional)</param>
        /// <returns>InlineResponse20053</returns>
        public InlineResponse20053 ErrorsGroupCountsPerDay (string errorGroupId, DateTime start, string ownerName, string appName, string version = null, DateTime end = default(DateTime))
        {
            // The optional version and end are forwarded as given. A default end still reaches the
            // query string.
            ApiResponse<InlineResponse20053> localVarResponse = ErrorsGroupCountsPerDayWithHttpInfo(errorGroupId, start, ownerName, appName, version, end);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Get error counts for each day 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="start">The start date for the queried period</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <param name="version">The version of the application for which stats are returned. If not provided, stats from all the versions are returned. (optional)</param>
        /// <param name="end">The end date for the queried period (optional)</param>
        /// <returns>ApiResponse of InlineResponse20053</returns>
        public Org.OpenAPITools.Client.ApiResponse< InlineResponse20053 > ErrorsGroupCountsPerDayWithHttpInfo (string errorGroupId, DateTime start, string ownerName, string appName, string version = null, DateTime end = default(DateTime))
        {
            // verify the required parameter 'errorGroupId' is set
            if (errorGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorGroupId' when calling ErrorsApi->ErrorsGroupCountsPerDay");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGroupCountsPerDay");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGroupCountsPerDay");

            // {errorGroupId} is in mixed case unlike the other placeholders, and it must match the
            // key added below.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/errorGroups/{errorGroupId}/errorCountsPerDay";

            var localVarPathParams = new Dictionary<String, String>();
            // These are copied defaults, so adding Accept here never alters
            // Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The required strings were checked above, so these guards always pass.
            if (errorGroupId != null) localVarPathParams.Add("errorGroupId", Configuration.ApiClient.ParameterToString(errorGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // Version goes on the query string only when non-null. Omitting it is how the caller
            // asks for all versions.
            if (version != null) localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            // Start is a non-nullable DateTime, so it is always sent, even when left at
            // DateTime.MinValue.
            localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // End is always sent, also when it is left at default(DateTime), which is
            // DateTime.MinValue. The server then receives whatever ParameterToKeyValuePairs makes
            // of that value rather than no end at all.
            localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // A configured token replaces any default "X-API-Token" value.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is only passed through. Non-success handling rests with
            // ExceptionFactory.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees the operation name and the raw response. A null result lets the
                // call continue.
                Exception exception = ExceptionFactory("ErrorsGroupCountsPerDay", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated header names make ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20053>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20053) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20053)));
            
        }

        /// <summary>
        /// Get error counts for each day 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="start">The start date for the queried period</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <param name="version">The version of the application for which stats are returned. If not provided, stats from all the versions are returned. (optional)</param>
        /// <param name="end">The end date for the queried period (optional)</param>
        /// <returns>Task of InlineResponse20053</returns>
        public async System.Threading.Tasks.Task<InlineResponse20053> ErrorsGroupCountsPerDayAsync (string errorGroupId, DateTime start, string ownerName, string appName, string version = null, DateTime end = default(DateTime))
        {
             // The async wrapper keeps only Data, so the status code and headers are lost.
             ApiResponse<InlineResponse20053> localVarResponse = await ErrorsGroupCountsPerDayAsyncWithHttpInfo(errorGroupId, start, ownerName, appName, version, end);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get error counts for each day 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="start">The start date for the queried period</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <param name="version">The version of the application for which stats are returned. If not provided, stats from all the versions are returned. (optional)</param>
        /// <param name="end">The end date for the queried period (optional)</param>
        /// <returns>Task of ApiResponse (InlineResponse20053)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20053>> ErrorsGroupCountsPerDayAsyncWithHttpInfo (string errorGroupId, DateTime start, string ownerName, string appName, string version = null, DateTime end = default(DateTime))
        {
            // verify the required parameter 'errorGroupId' is set
            if (errorGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorGroupId' when calling ErrorsApi->ErrorsGroupCountsPerDay");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGroupCountsPerDay");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGroupCountsPerDay");

            // This path must stay identical to the synchronous form's path.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/errorGroups/{errorGroupId}/errorCountsPerDay";

            var localVarPathParams = new Dictionary<String, String>();
            // These defaults are copied per call. A preset Accept default makes the Add below
            // throw.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the required-parameter checks.
            if (errorGroupId != null) localVarPathParams.Add("errorGroupId", Configuration.ApiClient.ParameterToString(errorGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // Added only when non-null, so a null version leaves the key out of the query
            // entirely.
            if (version != null) localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            // Start is always sent. Being a DateTime, it cannot be null and has no check above.
            localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // End is added unconditionally. Leaving it at default(DateTime) sends
            // DateTime.MinValue as formatted by ParameterToKeyValuePairs.
            localVarQueryStringParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overwrites a default token when a non-empty key is configured.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is recorded but not checked.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory decides whether this response is an error.
                Exception exception = ExceptionFactory("ErrorsGroupCountsPerDay", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on a repeated response header name.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20053>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20053) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20053)));
            
        }

        /// <summary>
        /// Get details of a single error group in Xamarin Insights 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>InlineResponse20054</returns>
        public InlineResponse20054 ErrorsGroupDetails (string errorGroupId, string ownerName, string appName)
        {
            // Only Data is returned, and the status code and headers are dropped.
            ApiResponse<InlineResponse20054> localVarResponse = ErrorsGroupDetailsWithHttpInfo(errorGroupId, ownerName, appName);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Get details of a single error group in Xamarin Insights 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>ApiResponse of InlineResponse20054</returns>
        public Org.OpenAPITools.Client.ApiResponse< InlineResponse20054 > ErrorsGroupDetailsWithHttpInfo (string errorGroupId, string ownerName, string appName)
        {
            // verify the required parameter 'errorGroupId' is set
            if (errorGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorGroupId' when calling ErrorsApi->ErrorsGroupDetails");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGroupDetails");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGroupDetails");

            // Three placeholders are filled from the path parameters below, and the names must
            // match exactly.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/errorGroups/{errorGroupId}";

            var localVarPathParams = new Dictionary<String, String>();
            // The defaults are copied so per-call headers do not leak into shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass, because null values threw above.
            if (errorGroupId != null) localVarPathParams.Add("errorGroupId", Configuration.ApiClient.ParameterToString(errorGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This replaces any default "X-API-Token" when a key is configured.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is recorded only. The factory decides failure.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // A null result from the factory lets the response be deserialized as the model.
                Exception exception = ExceptionFactory("ErrorsGroupDetails", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated header name makes ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20054>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20054) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20054)));
            
        }

        /// <summary>
        /// Get details of a single error group in Xamarin Insights 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>Task of InlineResponse20054</returns>
        public async System.Threading.Tasks.Task<InlineResponse20054> ErrorsGroupDetailsAsync (string errorGroupId, string ownerName, string appName)
        {
             // Only Data is returned, and awaited exceptions propagate unchanged.
             ApiResponse<InlineResponse20054> localVarResponse = await ErrorsGroupDetailsAsyncWithHttpInfo(errorGroupId, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get details of a single error group in Xamarin Insights 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="errorGroupId">Unique identifier for the error group (default to aa000000-0000-0000-0000-000000000001)</param>
        /// <param name="ownerName">Name of the owner of the Xamarin application</param>
        /// <param name="appName">Name of the Xamarin application as it is uploaded to the store. If not provided, stats from all the applications belonging to the organization is returned. </param>
        /// <returns>Task of ApiResponse (InlineResponse20054)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse20054>> ErrorsGroupDetailsAsyncWithHttpInfo (string errorGroupId, string ownerName, string appName)
        {
            // verify the required parameter 'errorGroupId' is set
            if (errorGroupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'errorGroupId' when calling ErrorsApi->ErrorsGroupDetails");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling ErrorsApi->ErrorsGroupDetails");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling ErrorsApi->ErrorsGroupDetails");

            // This path must stay identical to the synchronous form's path.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/errors/errorGroups/{errorGroupId}";

            var localVarPathParams = new Dictionary<String, String>();
            // The defaults are copied, and Add throws if they already hold "Accept".
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarQueryStringParams = new List<KeyValuePair<string, string>>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These guards always pass after the checks above.
            if (errorGroupId != null) localVarPathParams.Add("errorGroupId", Configuration.ApiClient.ParameterToString(errorGroupId)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // authentication (ApiTokenHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This overwrites a default token when a non-empty key is configured.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryStringParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is not checked here.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Whether this response is an error is decided by the factory.
                Exception exception = ExceptionFactory("ErrorsGroupDetails", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated header name makes ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20054>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20054) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20054)));
            
        }
    }
}

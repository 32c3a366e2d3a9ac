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
    public partial class DistributeApi : IDistributeApi, Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// Returns a list of releases available to the distribution store for a given app and release ID
        ///  Returns a list of releases available to the distribution store for a given app and release ID. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Release ID for the latest release that is pushed to the device, for example, 2020. Can also be provided as &#x27;latest&#x27;. In this case, the apps&#x27;s latest release would be returned as a response. </param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>List&lt;InlineResponse20059&gt;</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20059>>> StoreReleasesGetAsyncWithHttpInfo (string storeName, string releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGet");
            // verify the required parameter 'releaseId' is set
            if (releaseId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'releaseId' when calling DistributeApi->StoreReleasesGet");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGet");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGet");

            // The braced placeholders are filled from pathParams. Each key added below must spell
            // its placeholder exactly, or the braces stay in the URL. Here releaseId is a string,
            // so "latest" can go in the release_id slot as well as a numeric ID.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases/{release_id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader into a fresh dictionary means the Accept and token headers
            // added below stay with this request and never touch the shared defaults.
            // Dictionary.Add throws ArgumentException if DefaultHeader already holds an "Accept"
            // key.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The list is empty because a GET sends no body. Whatever the selector returns for an
            // empty list is passed through to the call unchanged.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is sent only when the selector returns a value. Otherwise the server picks
            // the response format, and the JSON deserialization below may not match it.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // The null checks above guarantee this guard passes. An empty string still gets
            // through both and leaves an empty path segment.
            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            if (releaseId != null) pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The cast keeps the numeric code even when it has no named HttpStatusCode member.
            int statusCode = (int)response.StatusCode;

            // Without an ExceptionFactory nothing checks the status. An error response is then
            // deserialized and returned like a success, so callers must inspect the status code
            // themselves.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the factory tell which call failed. The
                // factory returns null to accept the response.
                Exception exception = ExceptionFactory("StoreReleasesGet", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if two response headers share a name, so a
            // repeated header fails the whole call after the request has already succeeded.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20059>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20059>)Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20059>)));

        }
        /// <summary>
        /// Returns the latest release that is pushed to the device. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>List&lt;InlineResponse20059&gt;</returns>
        public List<InlineResponse20059> StoreReleasesGetLatest(string storeName, string ownerName, string appName)
        {
             // This wrapper drops the status code and headers and keeps only the body. When
             // ExceptionFactory is null, a failed call is therefore indistinguishable from an
             // empty result unless the WithHttpInfo form is used.
             ApiResponse<List<InlineResponse20059>> localVarResponse = StoreReleasesGetLatestWithHttpInfo(storeName, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns the latest release that is pushed to the device. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>ApiResponse of List&lt;InlineResponse20059&gt;</returns>
        public ApiResponse< List<InlineResponse20059> > StoreReleasesGetLatestWithHttpInfo (string storeName, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetLatest");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetLatest");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetLatest");

            // This fixed latest_release path takes no release ID, unlike the releases/{release_id}
            // route that accepts "latest" as its ID.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/latest_release";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // The copy keeps per-request headers out of the shared DefaultHeader. Add on "Accept"
            // below throws if the defaults already contain that key.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // No Content-Type candidates are given because a GET carries no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is added only when the selector yields a value.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // The keys must match the {owner_name}, {app_name} and {store_name} placeholders
            // exactly. After the null checks above, these guards always pass.
            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The raw code is kept so callers of the WithHttpInfo form can still see it when no
            // factory raises an error.
            int statusCode = (int)response.StatusCode;

            // With no factory set, non-success responses are not turned into exceptions and still
            // reach Deserialize.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetLatest", response);
                if (exception != null) throw exception;
            }

            // A repeated header name in the response makes ToDictionary throw.
            return new ApiResponse<List<InlineResponse20059>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20059>)Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20059>)));
            
        }

        /// <summary>
        /// Returns the latest release that is pushed to the device. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of List&lt;InlineResponse20059&gt;</returns>
        public async System.Threading.Tasks.Task<List<InlineResponse20059>> StoreReleasesGetLatestAsync (string storeName, string ownerName, string appName)
        {
             // Awaiting the WithHttpInfo task surfaces its exceptions here. Only Data is returned,
             // so the status and headers are lost.
             ApiResponse<List<InlineResponse20059>> localVarResponse = await StoreReleasesGetLatestAsyncWithHttpInfo(storeName, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns the latest release that is pushed to the device. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of ApiResponse (List&lt;InlineResponse20059&gt;)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20059>>> StoreReleasesGetLatestAsyncWithHttpInfo (string storeName, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetLatest");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetLatest");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetLatest");

            // This is the same route as the synchronous latest-release call. The two methods
            // differ only in using CallApiAsync.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/latest_release";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-request copy of DefaultHeader, so the Add calls below do not mutate
            // the shared defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The candidate list is empty because a GET has no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // When the selector returns null, no Accept header is sent.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // The placeholder names in the path must equal these keys.
            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The numeric status is kept for the returned ApiResponse.
            int statusCode = (int)response.StatusCode;

            // Without a factory, error responses are returned as data rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetLatest", response);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20059>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20059>)Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20059>)));

        }
        /// <summary>
        /// Returns the publish error details for a release. 
        ///  Returns the publish error details for a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Object</returns>
        public object StoreReleasesGetPublishError(string storeName, decimal releaseId, string ownerName, string appName)
        {
             // Only the untyped body is returned; its shape depends on the server's JSON.
             ApiResponse<object> localVarResponse = StoreReleasesGetPublishErrorWithHttpInfo(storeName, releaseId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns the publish error details for a release. 
        ///  Returns the publish error details for a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>ApiResponse of Object</returns>
        public ApiResponse< object > StoreReleasesGetPublishErrorWithHttpInfo (string storeName, decimal releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetPublishError");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetPublishError");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetPublishError");

            // releaseId is a decimal here, so a word such as "latest" cannot be passed to this
            // route. The value is formatted by ParameterToString into the release_id segment.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases/{release_id}/publish_error_details";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader keeps request-specific headers out of the shared dictionary.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // There are no Content-Type candidates because nothing is posted.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is added only if the selector returns a value.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            // A decimal can never be null, so this parameter has no null check and is always
            // added.
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The code is kept for callers of the WithHttpInfo form.
            int statusCode = (int)response.StatusCode;

            // Without a factory, a failed lookup still returns whatever Deserialize produces from
            // the error body.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetPublishError", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized as plain Object, so callers get an untyped value and must
            // inspect its structure themselves.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Returns the publish error details for a release. 
        ///  Returns the publish error details for a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of Object</returns>
        public async System.Threading.Tasks.Task<object> StoreReleasesGetPublishErrorAsync (string storeName, decimal releaseId, string ownerName, string appName)
        {
             // The status code and headers are discarded; only the untyped body comes back.
             ApiResponse<object> localVarResponse = await StoreReleasesGetPublishErrorAsyncWithHttpInfo(storeName, releaseId, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns the publish error details for a release. 
        ///  Returns the publish error details for a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Object>> StoreReleasesGetPublishErrorAsyncWithHttpInfo (string storeName, decimal releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetPublishError");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetPublishError");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetPublishError");

            // This is the same route as the synchronous publish-error call, issued through
            // CallApiAsync.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases/{release_id}/publish_error_details";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy of the default headers is made for this request only.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The content-type list is empty because a GET has no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // No Accept header is sent when the selector returns null.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            // This is a non-nullable decimal, so the release_id segment is always present.
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The raw numeric status is returned alongside the body.
            int statusCode = (int)response.StatusCode;

            // With no factory, a non-success response is not raised as an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetPublishError", response);
                if (exception != null) throw exception;
            }

            // The body is untyped; a repeated response header name still makes ToDictionary throw
            // first.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Object)Configuration.ApiClient.Deserialize(response, typeof(Object)));

        }
        /// <summary>
        /// Returns the realtime status of a release. 
        ///  Returns the realtime status of a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Object</returns>
        public object StoreReleasesGetRealTimeStatusByReleaseId(string storeName, decimal releaseId, string ownerName, string appName)
        {
             // Only the untyped status body is returned; the HTTP status and headers are dropped.
             ApiResponse<object> localVarResponse = StoreReleasesGetRealTimeStatusByReleaseIdWithHttpInfo(storeName, releaseId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns the realtime status of a release. 
        ///  Returns the realtime status of a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>ApiResponse of Object</returns>
        public ApiResponse< object > StoreReleasesGetRealTimeStatusByReleaseIdWithHttpInfo (string storeName, decimal releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");

            // The route ends in realtimestatus with no separator and takes a numeric release ID.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases/{release_id}/realtimestatus";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // The per-request header copy keeps the additions below out of DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The Content-Type candidate list is empty because the GET sends no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is added only when a value is selected.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            // The decimal ID is never null, so it is added without a guard.
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The status code is preserved in the returned ApiResponse.
            int statusCode = (int)response.StatusCode;

            // Without a factory, errors fall through to deserialization.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetRealTimeStatusByReleaseId", response);
                if (exception != null) throw exception;
            }

            // Deserialized as Object, so the result's structure is decided entirely by the
            // response JSON.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Returns the realtime status of a release. 
        ///  Returns the realtime status of a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of Object</returns>
        public async System.Threading.Tasks.Task<object> StoreReleasesGetRealTimeStatusByReleaseIdAsync (string storeName, decimal releaseId, string ownerName, string appName)
        {
             // The wrapper drops the status code and headers.
             ApiResponse<object> localVarResponse = await StoreReleasesGetRealTimeStatusByReleaseIdAsyncWithHttpInfo(storeName, releaseId, ownerName, appName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns the realtime status of a release. 
        ///  Returns the realtime status of a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="releaseId">Unique ID for the release.</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>Task of ApiResponse (Object)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Object>> StoreReleasesGetRealTimeStatusByReleaseIdAsyncWithHttpInfo (string storeName, decimal releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesGetRealTimeStatusByReleaseId");

            // This is the async counterpart of the realtime-status route.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases/{release_id}/realtimestatus";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A separate header dictionary is made for each call.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // There is no body, so no Content-Type candidates are given.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Accept is omitted if the selector yields null.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            // The non-nullable decimal means release_id is always filled.
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The raw numeric status is kept for the caller.
            int statusCode = (int)response.StatusCode;

            // With no factory set, error responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesGetRealTimeStatusByReleaseId", response);
                if (exception != null) throw exception;
            }

            // The body is untyped; duplicate header names throw in ToDictionary.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Object)Configuration.ApiClient.Deserialize(response, typeof(Object)));

        }
        /// <summary>
        /// Returns list of releases available to the distribution store. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>List&lt;InlineResponse20060&gt;</returns>
        public List<InlineResponse20060> StoreReleasesList(string storeName, string ownerName, string appName)
        {
             // This returns the list of InlineResponse20060 items. The status code and headers are
             // discarded.
             ApiResponse<List<InlineResponse20060>> localVarResponse = StoreReleasesListWithHttpInfo(storeName, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns list of releases available to the distribution store. 
        ///  Returns the latest release that is pushed to the device. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="storeName">Name of the distributions store</param>
        /// <param name="ownerName">The VSTS OwnerName for the app object</param>
        /// <param name="appName">The VSTS AppName for the app object</param>
        /// <returns>ApiResponse of List&lt;InlineResponse20060&gt;</returns>
        public ApiResponse< List<InlineResponse20060> > StoreReleasesListWithHttpInfo (string storeName, string ownerName, string appName)
        {
            // verify the required parameter 'storeName' is set
            if (storeName == null)
                throw new ApiException(400, "Missing required parameter 'storeName' when calling DistributeApi->StoreReleasesList");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->StoreReleasesList");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->StoreReleasesList");

            // The collection route has no release segment, so only three placeholders need values.
            var path = "/v0.1/apps/{owner_name}/{app_name}/distribution_stores/{store_name}/releases";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This copy of DefaultHeader is private to the request.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The Content-Type candidate list is empty because the GET has no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if DefaultHeader already supplied an Accept key.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // The keys must match the placeholders in the path. The null checks above already rule
            // out null, but not empty strings.
            if (storeName != null) pathParams.Add("store_name", Configuration.ApiClient.ParameterToString(storeName)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

                                                                                                                  // authentication (bearer) required
                                                                                                                  // bearer authentication required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The numeric status is kept so the WithHttpInfo caller can check it.
            int statusCode = (int)response.StatusCode;

            // Without a factory, a failed list call is deserialized and returned as data.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("StoreReleasesList", response);
                if (exception != null) throw exception;
            }

            // A repeated response header name makes ToDictionary throw before the list is
            // returned.
            return new ApiResponse<List<InlineResponse20060>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20060>)Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20060>)));
            
        }
    }
}

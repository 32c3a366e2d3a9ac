using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AnalyticsApi : IAnalyticsApi, Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// The number of devices that installed this app - daily over specified data range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <param name="appBuild">Build number of the app</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Object>> AnalyticsDeviceCountsAsyncWithHttpInfo (DateTime start, string appBuild, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
            // verify the required parameter 'appBuild' is set
            if (appBuild == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appBuild' when calling AnalyticsApi->AnalyticsDeviceCounts");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsDeviceCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsDeviceCounts");
            // The {owner_name} and {app_name} placeholders must match the keys added to
            // localVarPathParams below, or the path is sent with them unfilled.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/active_device_counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The header dictionary starts as a copy of Configuration.DefaultHeader, so the Accept
            // and X-API-Token entries added below stay with this request and never change the
            // shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because this GET sends no body, so the selected Content-Type
            // depends only on how SelectHeaderContentType treats an empty list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
            };
            // Accept is only added when SelectHeaderAccept returns a value. Add throws if
            // DefaultHeader already holds an Accept entry.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The null check always passes here, because a null ownerName has already thrown
            // above. The value fills the {owner_name} placeholder in the path.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // The end value is always added to the query, even when the caller left it at
            // default(DateTime), so an omitted end is still sent as a value.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // The "pipe" format joins the version list into one query value, so a list of two
            // versions such as 1.0 and 1.1 becomes a single versions entry joined by a pipe, not
            // two repeated keys.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter
            // app_build goes in the query string, not the path, even though it is required; a null
            // value has already thrown above.
            if (appBuild != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "app_build", appBuild)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // This uses the indexer, not Add, so a X-API-Token entry already in DefaultHeader
                // is replaced by the configured key and does not throw on a duplicate key. When
                // the key is empty or null, no token header is set here at all.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception check so that an accepted response
            // keeps its code in the returned ApiResponse.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A null ExceptionFactory means no status check happens here, so a failing status code
            // still comes back as an ApiResponse with whatever Deserialize produced.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsDeviceCounts", localVarResponse);
                // The factory decides which responses count as failures. A null result means the
                // response is accepted and passed on to the caller.
                if (exception != null) throw exception;
            }

            // Repeated response headers with the same name are merged into one comma-joined value,
            // so each name appears once and ToDictionary does not throw on duplicates. The body is
            // deserialized as plain Object because this endpoint declares no typed result.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(localVarResponse, typeof(Object)));
        }

        /// <summary>
        /// The number of installs of the specified releases - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="releases"></param>
        /// <returns>InlineResponse20094</returns>
        public Org.OpenAPITools.Model.InlineResponse20094 AnalyticsDistributionReleaseCounts (string ownerName, string appName, InlineObject69 releases)
        {
             // This wrapper drops the status code and headers and returns only the deserialized
             // body, so any checks a caller needs on them must use the WithHttpInfo form.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20094> localVarResponse = AnalyticsDistributionReleaseCountsWithHttpInfo(ownerName, appName, releases);
             return localVarResponse.Data;
        }

        /// <summary>
        /// The number of installs of the specified releases - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="releases"></param>
        /// <returns>ApiResponse of InlineResponse20094</returns>
        public Org.OpenAPITools.Client.ApiResponse< Org.OpenAPITools.Model.InlineResponse20094 > AnalyticsDistributionReleaseCountsWithHttpInfo (string ownerName, string appName, InlineObject69 releases)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");
            // verify the required parameter 'releases' is set
            if (releases == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'releases' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");

            // Unlike the count endpoints, this one is a POST and takes its releases filter in the
            // body, not in the query string.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/distribution/release_counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // This POST declares application/json, which matches the body produced by Serialize
            // below.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The null check always passes here, because a null ownerName has already thrown
            // above.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            if (releases != null && releases.GetType() != typeof(byte[]))
            {
                // The releases object is turned into the JSON request body. A null releases has
                // already thrown above, so the body is never left empty by this path.
                localVarPostBody = Configuration.ApiClient.Serialize(releases); // http body (model) parameter
            }
            else
            {
                localVarPostBody = releases; // byte array
            }

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces any X-API-Token already copied from DefaultHeader instead
                // of throwing on the duplicate key.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The code is captured before the exception check so that a response the factory
            // accepts keeps its status in the result.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory a failing status is not raised here and the caller
            // receives the response as it came back.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsDistributionReleaseCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated headers are merged into one comma-joined value per name, and the body is
            // cast to InlineResponse20094; the cast yields null if Deserialize returns null.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20094>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20094) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20094)));
        }

        /// <summary>
        /// The number of installs of the specified releases - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="releases"></param>
        /// <returns>Task of InlineResponse20094</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20094> AnalyticsDistributionReleaseCountsAsync (string ownerName, string appName, InlineObject69 releases)
        {
             // Only the body is returned; the status code and headers from the HTTP info are
             // discarded.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20094> localVarResponse = await AnalyticsDistributionReleaseCountsAsyncWithHttpInfo(ownerName, appName, releases);
             return localVarResponse.Data;

        }

        /// <summary>
        /// The number of installs of the specified releases - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="releases"></param>
        /// <returns>Task of ApiResponse (InlineResponse20094)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20094>> AnalyticsDistributionReleaseCountsAsyncWithHttpInfo (string ownerName, string appName, InlineObject69 releases)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");
            // verify the required parameter 'releases' is set
            if (releases == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'releases' when calling AnalyticsApi->AnalyticsDistributionReleaseCounts");

            // Same endpoint and method as the synchronous form; both must be changed together to
            // stay in step.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/distribution/release_counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // A null releases has already thrown above, so this serializes the model into the JSON
            // body.
            if (releases != null && releases.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(releases); // http body (model) parameter
            }
            else
            {
                localVarPostBody = releases; // byte array
            }

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any token entry copied from DefaultHeader rather than
                // throwing.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // Captured before the exception check so an accepted response keeps its code.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A null ExceptionFactory means failing responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsDistributionReleaseCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers sharing a name are joined with commas so ToDictionary sees each name once.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20094>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20094) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20094)));
        }

        /// <summary>
        /// The number of events that took place for an app event - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>InlineResponse20090</returns>
        public Org.OpenAPITools.Model.InlineResponse20090 AnalyticsEventCount (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
             // Only the deserialized body is returned; use the WithHttpInfo form to read the
             // status code or headers.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20090> localVarResponse = AnalyticsEventCountWithHttpInfo(eventName, start, ownerName, appName, end, versions);
             return localVarResponse.Data;
        }

        /// <summary>
        /// The number of events that took place for an app event - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>ApiResponse of InlineResponse20090</returns>
        public Org.OpenAPITools.Client.ApiResponse< Org.OpenAPITools.Model.InlineResponse20090 > AnalyticsEventCountWithHttpInfo (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventCount");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventCount");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventCount");

            // Three placeholders here, including {event_name}; each must have a matching key in
            // localVarPathParams.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}/event_count";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because this GET sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // The event name goes into the path, so its value becomes part of the URL rather than
            // a query value.
            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // end is always sent, even at default(DateTime), because there is no check for an
            // unset value.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // Versions are joined into one pipe-separated query value; a null list adds nothing,
            // and the query carries no versions key.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces any token entry already in the copied default headers.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // Read before the exception check so the returned ApiResponse carries it.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, no status check is made and failing responses are
            // returned.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventCount", localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers that repeat are merged into one comma-joined value per name before the body
            // is cast to InlineResponse20090.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20090>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20090) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20090)));
        }

        /// <summary>
        /// The number of events that took place for an app event - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>Task of InlineResponse20090</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20090> AnalyticsEventCountAsync (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
             // Only the body is returned; status code and headers are discarded.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20090> localVarResponse = await AnalyticsEventCountAsyncWithHttpInfo(eventName, start, ownerName, appName, end, versions);
             return localVarResponse.Data;

        }

        /// <summary>
        /// The number of events that took place for an app event - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>Task of ApiResponse (InlineResponse20090)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20090>> AnalyticsEventCountAsyncWithHttpInfo (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventCount");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventCount");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventCount");

            // Same path and method as the synchronous form; keep the two in step.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}/event_count";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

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

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // start and end are both always added; only versions is optional in the query.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // A null versions list adds no query entry; otherwise the list becomes one pipe-joined
            // value.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any token taken from the default headers rather than throwing on the
                // duplicate.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Failures are only raised when an ExceptionFactory is set and returns an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventCount", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated header names are merged with commas before the body is cast to
            // InlineResponse20090.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20090>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20090) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20090)));
        }

        /// <summary>
        /// The number of devices on which an app event took place - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>InlineResponse20091</returns>
        public Org.OpenAPITools.Model.InlineResponse20091 AnalyticsEventDeviceCount (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
             // Only the deserialized body is returned to the caller.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20091> localVarResponse = AnalyticsEventDeviceCountWithHttpInfo(eventName, start, ownerName, appName, end, versions);
             return localVarResponse.Data;
        }

        /// <summary>
        /// The number of devices on which an app event took place - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>ApiResponse of InlineResponse20091</returns>
        public Org.OpenAPITools.Client.ApiResponse< Org.OpenAPITools.Model.InlineResponse20091 > AnalyticsEventDeviceCountWithHttpInfo (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventDeviceCount");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventDeviceCount");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventDeviceCount");

            // Differs from the event count path only in the final segment, device_count.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}/device_count";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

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

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // end is always sent, even when left at default(DateTime).
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // A null list adds nothing; otherwise the versions are joined into one pipe-separated
            // value.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces a token header copied from the defaults instead of
                // throwing.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, a failing response is returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventDeviceCount", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated headers are joined with commas so each name appears once in the result.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20091>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20091) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20091)));
        }

        /// <summary>
        /// The number of devices on which an app event took place - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>Task of InlineResponse20091</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20091> AnalyticsEventDeviceCountAsync (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
             // Only the body is returned; status code and headers are dropped.
             ApiResponse<Org.OpenAPITools.Model.InlineResponse20091> localVarResponse = await AnalyticsEventDeviceCountAsyncWithHttpInfo(eventName, start, ownerName, appName, end, versions);
             return localVarResponse.Data;

        }

        /// <summary>
        /// The number of devices on which an app event took place - daily over specified date range.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">Name of the event</param>
        /// <param name="ownerName">Name of the owner of the app</param>
        /// <param name="appName">Name of the app</param>
        /// <param name="start">Start (inclusive, UTC) of data date range to use for analysis</param>
        /// <param name="end">End (exclusive, UTC) of data date range to use for analysis (optional)</param>
        /// <param name="versions">Filter to specified versions (pipe separated) (optional)</param>
        /// <returns>Task of ApiResponse (InlineResponse20091)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20091>> AnalyticsEventDeviceCountAsyncWithHttpInfo (string eventName, DateTime start, string ownerName, string appName, DateTime end = default(DateTime), List<string> versions = null)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventDeviceCount");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventDeviceCount");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventDeviceCount");

            // Same path and method as the synchronous device count call; keep them in step.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}/device_count";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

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

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // end is always added to the query, even at its default value.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // Versions become one pipe-joined query value; null adds none.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any token from DefaultHeader instead of throwing on a duplicate key.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Failing responses are raised only when the factory is set and returns an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventDeviceCount", localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers with the same name are merged with commas before the body is cast to
            // InlineResponse20091.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20091>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20091) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20091)));
        }
    }
}

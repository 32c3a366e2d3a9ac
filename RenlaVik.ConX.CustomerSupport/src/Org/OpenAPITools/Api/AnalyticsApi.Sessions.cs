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
    public partial class AnalyticsApi : IAnalyticsApi, Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// Returns client Device count
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="top">number of Users to return (optional, default to 0)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> AnalyticsPlaceCountsAsyncWithHttpInfo (System.DateTime start, string ownerName, string appName, System.DateTime end = default(System.DateTime), long top = 0L, List<string> versions = default(List<string>))
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsPlaceCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsPlaceCounts");

            // The path has two placeholders that must match the keys added to localVarPathParams
            // below; renaming either side leaves the placeholder unfilled.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/places";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Headers start as a copy of DefaultHeader, so adding Accept and the token here never
            // changes the shared defaults seen by other calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // An empty list of content types is passed because this GET sends no body; the choice
            // falls to SelectHeaderContentType.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is added with Add, so a DefaultHeader that already holds an Accept key makes
            // this line throw on the duplicate key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // ownerName and appName were checked for null above, so these guards always pass; the
            // values are filled into the {owner_name} and {app_name} slots of the path.
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // Query pairs are added in a fixed order: start, end, then $top, then versions;
            // nothing here depends on that order, but keeping it alike in every method makes the
            // built URLs easy to compare.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // The end value is always sent, even when the caller left it out; then it holds
            // default(DateTime), the year-one minimum, so an omitted end still reaches the server
            // as a real date rather than being dropped from the query.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // Top is always sent as well; its default of 0 goes out as $top=0 rather than being
            // left off, so the server receives zero and not an absent value.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "$top", top)); // query parameter
            // Versions are joined with the pipe format into a single value, so a list of 1.0 and
            // 2.0 goes out as one versions parameter holding both, split by a vertical bar; a null
            // list sends nothing, while an empty list is still passed through.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The token header goes in with the indexer rather than Add, so it replaces any
                // X-API-Token already copied in from DefaultHeader instead of throwing on a
                // duplicate key; when the key is null or empty the header is left as DefaultHeader
                // had it.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is read before the factory runs, so it stays available for the response
            // even when the factory lets a failed reply through.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // ExceptionFactory is the only place a bad status can become an exception here; the
            // call itself does not check the status code, so leaving the factory null changes
            // failures into plain return values.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is what the factory sees, so it should stay the
                // same between the blocking and asynchronous forms of one call, which lets both
                // map errors the same way.
                Exception exception = ExceptionFactory("AnalyticsPlaceCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            // The response is always built from whatever came back, whatever the status, unless
            // ExceptionFactory returned an exception; with no factory set, a 4xx or 5xx reply
            // reaches the caller as an ordinary ApiResponse and its body is still run through
            // Deserialize.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
            
        }

        /// <summary>
        /// Returns session count
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="interval">sampling interval (daily|weekly|monthly)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>List&lt;InlineResponse20083&gt;</returns>
        public List<InlineResponse20083> AnalyticsSessionCounts (System.DateTime start, string interval, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
             // The blocking form only unwraps Data; status code and headers are dropped, so
             // callers who need them must use the WithHttpInfo form.
             ApiResponse<List<InlineResponse20083>> localVarResponse = AnalyticsSessionCountsWithHttpInfo(start, interval, ownerName, appName, end, versions);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns session count
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="interval">sampling interval (daily|weekly|monthly)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>ApiResponse of List&lt;InlineResponse20083&gt;</returns>
        public ApiResponse< List<InlineResponse20083> > AnalyticsSessionCountsWithHttpInfo (System.DateTime start, string interval, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
            // verify the required parameter 'interval' is set
            if (interval == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'interval' when calling AnalyticsApi->AnalyticsSessionCounts");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsSessionCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsSessionCounts");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/session_counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // Start and end are sent on every call; as in the other reports, an omitted end goes
            // out as default(DateTime) rather than being left off.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // Interval is checked for null above, so it is always sent; the server is given the
            // raw string, such as daily, weekly or monthly, with no check of its value on this
            // side.
            if (interval != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "interval", interval)); // query parameter
            // A null versions list leaves the filter off; a non-null list is sent pipe-joined as a
            // single value.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The token is set with the indexer, so it overrides any copy from DefaultHeader
                // and never throws on a duplicate.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Without a factory, an error status comes back as a normal response, and Data may be
            // null when the body cannot be read as a list.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsSessionCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            // The cast is safe only as long as Deserialize returns the requested type or null; the
            // type passed and the cast must be changed together.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20083>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20083>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<InlineResponse20083>)));
            
        }

        /// <summary>
        /// Returns session count
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="interval">sampling interval (daily|weekly|monthly)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>Task of List&lt;InlineResponse20083&gt;</returns>
        public async System.Threading.Tasks.Task<List<InlineResponse20083>> AnalyticsSessionCountsAsync (System.DateTime start, string interval, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
             // The async wrapper awaits the full response and hands back only Data, the same as
             // the blocking form.
             ApiResponse<List<InlineResponse20083>> localVarResponse = await AnalyticsSessionCountsAsyncWithHttpInfo(start, interval, ownerName, appName, end, versions);
             return localVarResponse.Data;
            
        }

        /// <summary>
        /// Returns session count
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="interval">sampling interval (daily|weekly|monthly)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;InlineResponse20083&gt;)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<List<InlineResponse20083>>> AnalyticsSessionCountsAsyncWithHttpInfo (System.DateTime start, string interval, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
            // verify the required parameter 'interval' is set
            if (interval == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'interval' when calling AnalyticsApi->AnalyticsSessionCounts");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsSessionCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsSessionCounts");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/session_counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // This matches the blocking form parameter for parameter; any change to one should be
            // made in both so the two forms build the same request.
            if (interval != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "interval", interval)); // query parameter
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name is the same one the blocking form uses, so one factory
                // handles both alike.
                Exception exception = ExceptionFactory("AnalyticsSessionCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20083>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20083>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<InlineResponse20083>)));
            
        }

        /// <summary>
        /// Returns sessions duration distribution
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>InlineResponse20082</returns>
        public InlineResponse20082 AnalyticsSessionDurationsDistribution (System.DateTime start, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
             ApiResponse<InlineResponse20082> localVarResponse = AnalyticsSessionDurationsDistributionWithHttpInfo(start, ownerName, appName, end, versions);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns sessions duration distribution
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>ApiResponse of InlineResponse20082</returns>
        public ApiResponse< InlineResponse20082 > AnalyticsSessionDurationsDistributionWithHttpInfo (System.DateTime start, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsSessionDurationsDistribution");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsSessionDurationsDistribution");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/session_durations_distribution";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // The end value is always sent, including the default(DateTime) minimum when the
            // caller gave none.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // The pipe format packs the whole versions list into a single query value.
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Only the factory can turn an error status into an exception; with none set, the
            // caller receives the raw status in the response.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsSessionDurationsDistribution", localVarResponse);
                if (exception != null) throw exception;
            }

            // Data is whatever Deserialize gives for InlineResponse20082; on an error body that
            // did not raise, this may be null or only partly filled.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20082>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20082) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20082)));
            
        }

        /// <summary>
        /// Returns sessions duration distribution
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>Task of InlineResponse20082</returns>
        public async System.Threading.Tasks.Task<InlineResponse20082> AnalyticsSessionDurationsDistributionAsync (System.DateTime start, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
             ApiResponse<InlineResponse20082> localVarResponse = await AnalyticsSessionDurationsDistributionAsyncWithHttpInfo(start, ownerName, appName, end, versions);
             return localVarResponse.Data;
            
        }

        /// <summary>
        /// Returns sessions duration distribution
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">beginning of reporting period (inclusive)</param>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="end">end of reporting period (exclusive, optional)</param>
        /// <param name="versions">The app version (optional)</param>
        /// <returns>Task of ApiResponse (InlineResponse20082)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<InlineResponse20082>> AnalyticsSessionDurationsDistributionAsyncWithHttpInfo (System.DateTime start, string ownerName, string appName, System.DateTime end = default(System.DateTime), List<string> versions = default(List<string>))
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsSessionDurationsDistribution");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsSessionDurationsDistribution");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/session_durations_distribution";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            // This is the same as in the blocking form: end is sent even when it was left at its
            // default.
            localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (versions != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name matches the blocking form, so the factory treats both the same way.
                Exception exception = ExceptionFactory("AnalyticsSessionDurationsDistribution", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse20082>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse20082) Configuration.ApiClient.Deserialize(localVarResponse, typeof(InlineResponse20082)));
            
        }

        /// <summary>
        /// Test an audience definition
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="audience"></param>
        /// <returns>object</returns>
        public object AnalyticsTestAudience (string ownerName, string appName, InlineObject72 audience)
        {
             ApiResponse<object> localVarResponse = AnalyticsTestAudienceWithHttpInfo(ownerName, appName, audience);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Test an audience definition
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="audience"></param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > AnalyticsTestAudienceWithHttpInfo (string ownerName, string appName, InlineObject72 audience)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsTestAudience");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsTestAudience");
            // verify the required parameter 'audience' is set
            if (audience == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'audience' when calling AnalyticsApi->AnalyticsTestAudience");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/audiences/definition/test";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // Unlike the report calls, this POST declares application/json, so the serialized
            // audience goes out marked as JSON.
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
            // The audience is always non-null here, because of the check above, and is never a
            // byte array, so the else branch that passes raw bytes cannot run for this parameter
            // type.
            if (audience != null && audience.GetType() != typeof(byte[]))
            {
                // Serialize turns the model into the JSON body that matches the application/json
                // content type chosen above.
                localVarPostBody = Configuration.ApiClient.Serialize(audience); // http body (model) parameter
            }
            else
            {
                localVarPostBody = audience; // byte array
            }

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsTestAudience", localVarResponse);
                if (exception != null) throw exception;
            }

            // The result is typed as object, so callers get whatever Deserialize makes of the JSON
            // and must inspect it themselves.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
            
        }

        /// <summary>
        /// Test an audience definition
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="audience"></param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<object> AnalyticsTestAudienceAsync (string ownerName, string appName, InlineObject72 audience)
        {
             ApiResponse<object> localVarResponse = await AnalyticsTestAudienceAsyncWithHttpInfo(ownerName, appName, audience);
             return localVarResponse.Data;
            
        }

        /// <summary>
        /// Test an audience definition
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">Account firm name</param>
        /// <param name="appName">Application name</param>
        /// <param name="audience"></param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> AnalyticsTestAudienceAsyncWithHttpInfo (string ownerName, string appName, InlineObject72 audience)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsTestAudience");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsTestAudience");
            // verify the required parameter 'audience' is set
            if (audience == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'audience' when calling AnalyticsApi->AnalyticsTestAudience");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/audiences/definition/test";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            // Same branch as the blocking form; the byte array path is never taken for this model
            // type.
            if (audience != null && audience.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(audience); // http body (model) parameter
            }
            else
            {
                localVarPostBody = audience; // byte array
            }

            // authentication (TokenAuth) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name is shared with the blocking form for the factory.
                Exception exception = ExceptionFactory("AnalyticsTestAudience", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
            
        }
    }
}

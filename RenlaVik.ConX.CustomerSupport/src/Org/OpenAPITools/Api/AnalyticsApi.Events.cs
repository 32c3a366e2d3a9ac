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
    public partial class AnalyticsApi : IAnalyticsApi, IApiAccessor
    {
        /// <summary>
        /// Gets the most popular values of the event property over time. Events are grouped by the property value in a given time period.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="eventPropertyName">The property name</param>
        /// <param name="start">The start date and time to filter events</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <param name="end">The end date and time to filter events. Defaults to the current date and time. (optional)</param>
        /// <param name="versions">A comma-delimited list of app versions to include in the data (optional)</param>
        /// <param name="top">Used for paging. If greater than 0, only this many records will be returned. (optional, default to 0L)</param>
        /// <returns>InlineResponse20088</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20088>> AnalyticsEventPropertyCountsAsyncWithHttpInfo(string eventName, string eventPropertyName, System.DateTime start, string ownerName, string appName, System.DateTime end = default, System.Collections.Generic.List<string> versions = default, long top = 0L)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventPropertyCounts");
            // verify the required parameter 'eventPropertyName' is set
            if (eventPropertyName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventPropertyName' when calling AnalyticsApi->AnalyticsEventPropertyCounts");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventPropertyCounts");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventPropertyCounts");

            // The placeholder names in braces must match the keys added to localVarPathParams
            // below, or they will not be filled.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}/properties/{event_property_name}/counts";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is a new dictionary copied from Configuration.DefaultHeader. Per-call
            // entries such as Accept and X-API-Token therefore land in this copy, and later
            // requests do not see them.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty because a GET sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws ArgumentException when the key already exists. If
            // DefaultHeader already holds an "Accept" entry, this call fails before any request is
            // made.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // These null checks cannot fail here, because the guards above already threw on null.
            // Every placeholder is therefore always filled.
            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (eventPropertyName != null) localVarPathParams.Add("event_property_name", Configuration.ApiClient.ParameterToString(eventPropertyName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "start", start)); // query parameter
            // The end value is always sent. DateTime is a value type and cannot be null, so when
            // the caller leaves end out, default(DateTime) is still added to the query rather than
            // the parameter being dropped.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "end", end)); // query parameter
            // A null versions list leaves the parameter out entirely. A non-null list is passed
            // with the "pipe" collection format, so several versions travel as one query
            // parameter.
            if (versions != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter
            // $top is added unconditionally, so the default 0 is sent as a value too. Any change
            // that should omit it must add a guard here.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$top", top)); // query parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer is used here instead of Add. A token copied in from DefaultHeader is
                // therefore overwritten rather than causing a duplicate-key exception. When the
                // configured key is null or empty, the header from DefaultHeader, if any, is left
                // as it was.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception factory runs, so it is available for
            // the returned response.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // When ExceptionFactory is null, no status code is turned into an exception here. A
            // failing response is then deserialized and returned like a successful one, and the
            // caller must check StatusCode.
            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies the call to the factory. It must stay
                // in step with the method it belongs to.
                Exception exception = ExceptionFactory("AnalyticsEventPropertyCounts", localVarResponse);
                if (exception != null) throw exception;
            }

            // Each header's values are joined with commas, so two values "a" and "b" become "a,b".
            // ToDictionary throws ArgumentException if two headers share the same Name.
            return new Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20088>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (Org.OpenAPITools.Model.InlineResponse20088) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Org.OpenAPITools.Model.InlineResponse20088)));
            
        }

        /// <summary>
        /// Gets all event logs. By default, will return a maximum of 100 records per request.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date and time to filter events</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <param name="end">The end date and time to filter events. Defaults to the current date and time. (optional)</param>
        /// <param name="versions">A comma-delimited list of app versions to include in the data (optional)</param>
        /// <param name="eventName">Restrict results to a specific event name. (optional)</param>
        /// <param name="top">Used for paging. If greater than 0, only this many records will be returned. (optional, default to 0L)</param>
        /// <param name="skip">Used for paging. Skip this many records first. Should be a multiple of $top. (optional, default to 0L)</param>
        /// <param name="inlinecount">if set to &#x60;allpages&#x60;, the total count of results will be included in the query (optional)</param>
        /// <param name="orderby">A expression for ordering the results. (optional)</param>
        /// <returns>object</returns>
        public object AnalyticsEvents(DateTime start, string ownerName, string appName, DateTime end = default, List<string> versions = null, List<string> eventName = null, long top = 0L, long skip = 0L, string inlinecount = null, string orderby = null)
        {
            // Only Data is returned. The status code and headers are dropped, so callers that need
            // them should use the WithHttpInfo form.
            ApiResponse<object> localVarResponse = AnalyticsEventsWithHttpInfo(start, ownerName, appName, end, versions, eventName, top, skip, inlinecount, orderby);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Gets all event logs. By default, will return a maximum of 100 records per request.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date and time to filter events</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <param name="end">The end date and time to filter events. Defaults to the current date and time. (optional)</param>
        /// <param name="versions">A comma-delimited list of app versions to include in the data (optional)</param>
        /// <param name="eventName">Restrict results to a specific event name. (optional)</param>
        /// <param name="top">Used for paging. If greater than 0, only this many records will be returned. (optional, default to 0L)</param>
        /// <param name="skip">Used for paging. Skip this many records first. Should be a multiple of $top. (optional, default to 0L)</param>
        /// <param name="inlinecount">if set to &#x60;allpages&#x60;, the total count of results will be included in the query (optional)</param>
        /// <param name="orderby">A expression for ordering the results. (optional)</param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > AnalyticsEventsWithHttpInfo(DateTime start, string ownerName, string appName, DateTime end = default, List<string> versions = null, List<string> eventName = null, long top = 0L, long skip = 0L, string inlinecount = null, string orderby = null)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEvents");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEvents");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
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
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "start", start)); // query parameter
            // The end value is always sent, even when the caller omits it. A DateTime cannot be
            // null, so default(DateTime) goes into the query rather than the parameter being
            // skipped.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "end", end)); // query parameter
            // A null versions list leaves the parameter out entirely. A non-null list is passed
            // with the "pipe" collection format.
            if (versions != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter
            // Like versions, the event name list goes out in the "pipe" collection format. A null
            // list adds no event_name parameter at all, while an empty list is still passed to
            // ParameterToKeyValuePairs.
            if (eventName != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "event_name", eventName)); // query parameter
            // $top and $skip are added unconditionally, so their 0 defaults reach the server as
            // explicit values. For paging, skip is meant to be a multiple of top. For example, top
            // 100 with skip 200 asks for the third page.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$top", top)); // query parameter
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$skip", skip)); // query parameter
            // $inlinecount and $orderby are only sent when non-null. An empty string is not null,
            // so it is still sent.
            if (inlinecount != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$inlinecount", inlinecount)); // query parameter
            if (orderby != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$orderby", orderby)); // query parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, error statuses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEvents", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized as plain object, so callers get an untyped result.
            // ToDictionary throws if two headers share a name.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
            
        }

        /// <summary>
        /// Gets all event logs. By default, will return a maximum of 100 records per request.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date and time to filter events</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <param name="end">The end date and time to filter events. Defaults to the current date and time. (optional)</param>
        /// <param name="versions">A comma-delimited list of app versions to include in the data (optional)</param>
        /// <param name="eventName">Restrict results to a specific event name. (optional)</param>
        /// <param name="top">Used for paging. If greater than 0, only this many records will be returned. (optional, default to 0L)</param>
        /// <param name="skip">Used for paging. Skip this many records first. Should be a multiple of $top. (optional, default to 0L)</param>
        /// <param name="inlinecount">if set to &#x60;allpages&#x60;, the total count of results will be included in the query (optional)</param>
        /// <param name="orderby">A expression for ordering the results. (optional)</param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<object> AnalyticsEventsAsync(DateTime start, string ownerName, string appName, DateTime end = default, List<string> versions = null, List<string> eventName = null, long top = 0L, long skip = 0L, string inlinecount = null, string orderby = null)
        {
             // Only Data is returned. The status code and headers are dropped.
             ApiResponse<object> localVarResponse = await AnalyticsEventsAsyncWithHttpInfo(start, ownerName, appName, end, versions, eventName, top, skip, inlinecount, orderby);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets all event logs. By default, will return a maximum of 100 records per request.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date and time to filter events</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <param name="end">The end date and time to filter events. Defaults to the current date and time. (optional)</param>
        /// <param name="versions">A comma-delimited list of app versions to include in the data (optional)</param>
        /// <param name="eventName">Restrict results to a specific event name. (optional)</param>
        /// <param name="top">Used for paging. If greater than 0, only this many records will be returned. (optional, default to 0L)</param>
        /// <param name="skip">Used for paging. Skip this many records first. Should be a multiple of $top. (optional, default to 0L)</param>
        /// <param name="inlinecount">if set to &#x60;allpages&#x60;, the total count of results will be included in the query (optional)</param>
        /// <param name="orderby">A expression for ordering the results. (optional)</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> AnalyticsEventsAsyncWithHttpInfo(DateTime start, string ownerName, string appName, DateTime end = default, List<string> versions = null, List<string> eventName = null, long top = 0L, long skip = 0L, string inlinecount = null, string orderby = null)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEvents");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEvents");

            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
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
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "start", start)); // query parameter
            // The end value is always sent, even when the caller omits it. A DateTime cannot be
            // null, so default(DateTime) goes into the query rather than the parameter being
            // skipped.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "end", end)); // query parameter
            // A null versions list leaves the parameter out entirely. A non-null list is passed
            // with the "pipe" collection format.
            if (versions != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "versions", versions)); // query parameter
            // A null event name list adds no event_name parameter. A non-null list is sent in the
            // "pipe" collection format.
            if (eventName != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("pipe", "event_name", eventName)); // query parameter
            // $top and $skip are added unconditionally, so their 0 defaults reach the server as
            // explicit values. For paging, skip is meant to be a multiple of top. For example, top
            // 100 with skip 200 asks for the third page.
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$top", top)); // query parameter
            localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$skip", skip)); // query parameter
            // $inlinecount and $orderby are only sent when non-null. An empty string is not null,
            // so it is still sent.
            if (inlinecount != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$inlinecount", inlinecount)); // query parameter
            if (orderby != null) localVarQueryStringCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "$orderby", orderby)); // query parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, error statuses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEvents", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized as plain object, so callers get an untyped result.
            // ToDictionary throws if two headers share a name.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
            
        }

        /// <summary>
        /// Deletes events, along with associated properties, aggregates, and log records.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns></returns>
        public void AnalyticsEventsDelete(string eventName, string ownerName, string appName)
        {
             // The response is discarded. Without an ExceptionFactory, a failed delete returns
             // silently.
             AnalyticsEventsDeleteWithHttpInfo(eventName, ownerName, appName);
        }

        /// <summary>
        /// Deletes events, along with associated properties, aggregates, and log records.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< object > AnalyticsEventsDeleteWithHttpInfo(string eventName, string ownerName, string appName)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventsDelete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventsDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventsDelete");

            // This path removes the event together with its properties, aggregates and log
            // records. DeleteLogs uses the event_logs path instead and removes only the log
            // records.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty because this DELETE sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.DELETE, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, a failed delete is returned rather than thrown. Only
            // the status code shows whether it succeeded.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventsDelete", localVarResponse);
                if (exception != null) throw exception;
            }

            // The delete returns no data. Any response body is ignored and Data is always null.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Deletes events, along with associated properties, aggregates, and log records.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task AnalyticsEventsDeleteAsync(string eventName, string ownerName, string appName)
        {
             // The response is discarded. Without an ExceptionFactory, a failed delete completes
             // without error.
             await AnalyticsEventsDeleteAsyncWithHttpInfo(eventName, ownerName, appName);

        }

        /// <summary>
        /// Deletes events, along with associated properties, aggregates, and log records.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> AnalyticsEventsDeleteAsyncWithHttpInfo(string eventName, string ownerName, string appName)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventsDelete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventsDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventsDelete");

            // This path removes the event together with its properties, aggregates and log
            // records. DeleteLogs uses the event_logs path instead and removes only the log
            // records.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/events/{event_name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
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
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, a failed delete is returned rather than thrown. Only
            // the status code shows whether it succeeded.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventsDelete", localVarResponse);
                if (exception != null) throw exception;
            }

            // The delete returns no data. Any response body is ignored and Data is always null.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Deletes log records for an event.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns></returns>
        public void AnalyticsEventsDeleteLogs(string eventName, string ownerName, string appName)
        {
             // The response is discarded. Without an ExceptionFactory, a failed delete returns
             // silently.
             AnalyticsEventsDeleteLogsWithHttpInfo(eventName, ownerName, appName);
        }

        /// <summary>
        /// Deletes log records for an event.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< object > AnalyticsEventsDeleteLogsWithHttpInfo(string eventName, string ownerName, string appName)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");

            // The event_logs path removes only the log records. The event itself stays, unlike the
            // events path used by AnalyticsEventsDelete.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/event_logs/{event_name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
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
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.DELETE, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, a failed delete is returned rather than thrown. Only
            // the status code shows whether it succeeded.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventsDeleteLogs", localVarResponse);
                if (exception != null) throw exception;
            }

            // The delete returns no data. Any response body is ignored and Data is always null.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Deletes log records for an event.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task AnalyticsEventsDeleteLogsAsync(string eventName, string ownerName, string appName)
        {
             // The response is discarded. Without an ExceptionFactory, a failed delete completes
             // without error.
             await AnalyticsEventsDeleteLogsAsyncWithHttpInfo(eventName, ownerName, appName);

        }

        /// <summary>
        /// Deletes log records for an event.
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="eventName">The name of the event</param>
        /// <param name="ownerName">Owner of the app</param>
        /// <param name="appName">App name of the app</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> AnalyticsEventsDeleteLogsAsyncWithHttpInfo(string eventName, string ownerName, string appName)
        {
            // verify the required parameter 'eventName' is set
            if (eventName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'eventName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling AnalyticsApi->AnalyticsEventsDeleteLogs");

            // The event_logs path removes only the log records. The event itself stays, unlike the
            // events path used by AnalyticsEventsDelete.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/analytics/event_logs/{event_name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryStringCollection = new List<KeyValuePair<String, String>>();
            // The header map is copied from Configuration.DefaultHeader, so adding per-call
            // headers here does not change the shared defaults.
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
            // Dictionary.Add throws when the key already exists, so DefaultHeader must not already
            // contain "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (eventName != null) localVarPathParams.Add("event_name", Configuration.ApiClient.ParameterToString(eventName)); // path parameter
            if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // authentication (oauthKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token taken from DefaultHeader. A null or empty
                // configured key leaves the default in place.
                localVarHeaderParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryStringCollection, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, a failed delete is returned rather than thrown. Only
            // the status code shows whether it succeeded.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("AnalyticsEventsDeleteLogs", localVarResponse);
                if (exception != null) throw exception;
            }

            // The delete returns no data. Any response body is ignored and Data is always null.
            return new Org.OpenAPITools.Client.ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }
    }
}

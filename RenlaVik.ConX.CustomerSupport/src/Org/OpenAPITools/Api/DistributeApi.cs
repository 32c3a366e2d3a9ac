using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    public partial class DistributeApi : IDistributeApi, IApiAccessor
    {
        /// <summary>
        /// Adds a distribution store to a release Add a distribution store to a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="body"></param>
        /// <returns>InlineResponse2012</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse2012>> ReleasesAddStoreAsyncWithHttpInfo (int releaseId, string ownerName, string appName, InlineObject35 body)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesAddStore");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesAddStore");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling DistributeApi->ReleasesAddStore");

            // Because this method is async, the parameter checks above throw ApiException only
            // when the returned task is awaited, not at the call itself. The placeholders in
            // braces must match the pathParams keys added below exactly, or they stay literally in
            // the URL.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}/stores";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Copy the shared default headers so the per-call Accept and token entries below never
            // change the configuration's dictionary.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json"
            };
            // Must name a media type the serialized body can be sent as; the body below is JSON,
            // so only application/json is offered.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Dictionary.Add throws ArgumentException if the default headers already contain an
            // Accept entry. The token header further down uses the indexer instead and so cannot
            // throw this way.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is turned into JSON text here, so what the request carries is that
                // text, not the object.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token already in the default headers. When the
                // key is null or empty the header is left out and the request is sent without a
                // token.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The enum is cast to its numeric value. RestSharp reports 0 when no HTTP response was
            // received at all, and that value is passed on unchanged.
            int statusCode = (int) response.StatusCode;

            // With no factory set, this method never checks the status code, so an error response
            // goes straight on to deserialization. A factory that returns null for a response lets
            // it through as success.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesAddStore", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response holds two headers with the
            // same name, so repeated headers fail here after the request has already gone through.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse2012>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse2012) Configuration.ApiClient.Deserialize(response, typeof(InlineResponse2012)));

            
        }

        /// <summary>
        /// Invites testers to install a release Add testers to a release. If any tester is not already registered, an email will be sent to invite them to register. Registration will be needed to download the release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="body"></param>
        /// <returns>InlineResponse2011</returns>
        public InlineResponse2011 ReleasesAddTesters (int releaseId, string ownerName, string appName, InlineObject34 body)
        {
             // Only the payload is returned; the status code and response headers are dropped.
             // Call the WithHttpInfo form to see them.
             ApiResponse<InlineResponse2011> localVarResponse = ReleasesAddTestersWithHttpInfo(releaseId, ownerName, appName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Invites testers to install a release Add testers to a release. If any tester is not already registered, an email will be sent to invite them to register. Registration will be needed to download the release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of InlineResponse2011</returns>
        public Org.OpenAPITools.Client.ApiResponse< InlineResponse2011 > ReleasesAddTestersWithHttpInfo (int releaseId, string ownerName, string appName, InlineObject34 body)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesAddTesters");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesAddTesters");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling DistributeApi->ReleasesAddTesters");

            // The null checks above run before any request is built, so a missing argument fails
            // locally with a 400-coded ApiException and nothing is sent. releaseId is an int and
            // is never range-checked: zero or a negative value is put into the path as is.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}/testers";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Copied for the same reason as in every call: adding Accept and the token must not
            // leak into Configuration.DefaultHeader.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Throws if DefaultHeader already has an Accept key, because Add refuses duplicate
            // keys.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites rather than adds, so a token placed in the default headers is
                // replaced by the configured key whenever that key is non-empty.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a 4xx or 5xx reply does not throw here; the caller gets
            // a response whose Data comes from deserializing the error body.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesAddTesters", response);
                if (exception != null) throw exception;
            }

            // Two response headers with the same name make ToDictionary throw even when the call
            // itself succeeded.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse2011>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse2011) Configuration.ApiClient.Deserialize(response, typeof(InlineResponse2011)));
            
        }

        /// <summary>
        /// Invites testers to install a release Add testers to a release. If any tester is not already registered, an email will be sent to invite them to register. Registration will be needed to download the release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="body"></param>
        /// <returns>Task of InlineResponse2011</returns>
        public async System.Threading.Tasks.Task<InlineResponse2011> ReleasesAddTestersAsync (int releaseId, string ownerName, string appName, InlineObject34 body)
        {
             // Awaits the full call and returns only Data, so status and headers are discarded
             // just as in the blocking form.
             ApiResponse<InlineResponse2011> localVarResponse = await ReleasesAddTestersAsyncWithHttpInfo(releaseId, ownerName, appName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Invites testers to install a release Add testers to a release. If any tester is not already registered, an email will be sent to invite them to register. Registration will be needed to download the release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (InlineResponse2011)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<InlineResponse2011>> ReleasesAddTestersAsyncWithHttpInfo (int releaseId, string ownerName, string appName, InlineObject34 body)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesAddTesters");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesAddTesters");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling DistributeApi->ReleasesAddTesters");

            // Same endpoint and request shape as the blocking version; the two must be kept in
            // step when either one changes.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}/testers";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // Copy of the defaults, so concurrent calls on one configuration do not see each
            // other's added headers.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws on a duplicate key, so an Accept entry in the default headers makes this
            // call fail before any request.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Omitted entirely when the key is null or empty. The server then receives the
                // request without authentication.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // The name passed to the factory is the blocking operation's name, so a factory can
            // treat both forms alike.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesAddTesters", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names in the response throw here, after the request has already
            // gone through.
            return new Org.OpenAPITools.Client.ApiResponse<InlineResponse2011>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (InlineResponse2011) Configuration.ApiClient.Deserialize(response, typeof(InlineResponse2011)));
            
        }

        /// <summary>
        /// Lists the releases available to the current tester Lists the releases for which the current tester has been invited to testing.  The results are ordered by reverse release id, so the most recent releases are returned first.  The &#x60;more_info&#x60; URL received in release notifications by email points to the first release of the initial page returned by this API.  The list returned by this API can be restricted to only published releases using the &#x60;published_only&#x60; option. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="publishedOnly">Indicates whether to include only releases for which release notes were published. (optional, default to false)</param>
        /// <returns>List&lt;InlineResponse20034&gt;</returns>
        public List<InlineResponse20034> ReleasesAvailableToTester (string ownerName, string appName, bool publishedOnly = false)
        {
             // Returns only the list; the status code and headers are dropped.
             ApiResponse<List<InlineResponse20034>> localVarResponse = ReleasesAvailableToTesterWithHttpInfo(ownerName, appName, publishedOnly);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Lists the releases available to the current tester Lists the releases for which the current tester has been invited to testing.  The results are ordered by reverse release id, so the most recent releases are returned first.  The &#x60;more_info&#x60; URL received in release notifications by email points to the first release of the initial page returned by this API.  The list returned by this API can be restricted to only published releases using the &#x60;published_only&#x60; option. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="publishedOnly">Indicates whether to include only releases for which release notes were published. (optional, default to false)</param>
        /// <returns>ApiResponse of List&lt;InlineResponse20034&gt;</returns>
        public Org.OpenAPITools.Client.ApiResponse< List<InlineResponse20034> > ReleasesAvailableToTesterWithHttpInfo (string ownerName, string appName, bool publishedOnly = false)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesAvailableToTester");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesAvailableToTester");

            // This is a GET with no body. publishedOnly travels as a query parameter and is always
            // sent, even when it is false.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/filter_by_tester";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            // The list is empty because a GET here carries no body, so no request Content-Type is
            // offered.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // query params
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "published_only", publishedOnly)); // query parameter

            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Replaces any X-API-Token from the default headers; skipped when the configured
                // key is null or empty.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // If no factory is set, errors are not raised here and the error body is deserialized
            // as a list.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesAvailableToTester", response);
                if (exception != null) throw exception;
            }

            // The cast assumes the deserializer returns a List of InlineResponse20034 or null.
            // Duplicate response header names make ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20034>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20034>) Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20034>)));
            
        }

        /// <summary>
        /// Lists the releases available to the current tester Lists the releases for which the current tester has been invited to testing.  The results are ordered by reverse release id, so the most recent releases are returned first.  The &#x60;more_info&#x60; URL received in release notifications by email points to the first release of the initial page returned by this API.  The list returned by this API can be restricted to only published releases using the &#x60;published_only&#x60; option. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="publishedOnly">Indicates whether to include only releases for which release notes were published. (optional, default to false)</param>
        /// <returns>Task of List&lt;InlineResponse20034&gt;</returns>
        public async System.Threading.Tasks.Task<List<InlineResponse20034>> ReleasesAvailableToTesterAsync (string ownerName, string appName, bool publishedOnly = false)
        {
             // Awaits and returns only Data; status and headers are discarded.
             ApiResponse<List<InlineResponse20034>> localVarResponse = await ReleasesAvailableToTesterAsyncWithHttpInfo(ownerName, appName, publishedOnly);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Lists the releases available to the current tester Lists the releases for which the current tester has been invited to testing.  The results are ordered by reverse release id, so the most recent releases are returned first.  The &#x60;more_info&#x60; URL received in release notifications by email points to the first release of the initial page returned by this API.  The list returned by this API can be restricted to only published releases using the &#x60;published_only&#x60; option. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <param name="publishedOnly">Indicates whether to include only releases for which release notes were published. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (List&lt;InlineResponse20034&gt;)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20034>>> ReleasesAvailableToTesterAsyncWithHttpInfo (string ownerName, string appName, bool publishedOnly = false)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesAvailableToTester");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesAvailableToTester");

            // The null checks above throw only when the returned task is awaited, because the
            // method is async.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/filter_by_tester";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            // Kept empty to match the blocking form, since a GET sends no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if the default headers already hold Accept.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // query params
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "published_only", publishedOnly)); // query parameter

            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Omitted when the key is null or empty, so the request is then sent without a
                // token.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // With no factory, failure status codes are not raised here.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesAvailableToTester", response);
                if (exception != null) throw exception;
            }

            // A repeated header name in the response makes ToDictionary throw.
            return new Org.OpenAPITools.Client.ApiResponse<List<InlineResponse20034>>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<InlineResponse20034>) Configuration.ApiClient.Deserialize(response, typeof(List<InlineResponse20034>)));
            
        }

        /// <summary>
        /// Deletes a release Delete a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns></returns>
        public void ReleasesDelete (int releaseId, string ownerName, string appName)
        {
             // The response is discarded, so the caller learns of failure only through exceptions,
             // and only when an ExceptionFactory raises them.
             ReleasesDeleteWithHttpInfo(releaseId, ownerName, appName);
        }

        /// <summary>
        /// Deletes a release Delete a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public Org.OpenAPITools.Client.ApiResponse<object> ReleasesDeleteWithHttpInfo (int releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesDelete");

            // releaseId is sent unchecked, so zero or a negative value goes into the path as is.
            // There is no body and no query string.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            // The list is empty because a DELETE here sends no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Throws on a duplicate key when the default headers already contain Accept.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer replaces any default token; the header is skipped when the key is
                // null or empty.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // Without a factory, a failed delete returns normally and its status is visible only
            // through the returned StatusCode.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesDelete", response);
                if (exception != null) throw exception;
            }

            // Data is always null for this call, because the response body is never deserialized.
            // Only the status and headers carry information.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Deletes a release Delete a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task ReleasesDeleteAsync (int releaseId, string ownerName, string appName)
        {
             // Awaits the call only for its exceptions; the response itself is dropped.
             await ReleasesDeleteAsyncWithHttpInfo(releaseId, ownerName, appName);

        }

        /// <summary>
        /// Deletes a release Delete a release. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> ReleasesDeleteAsyncWithHttpInfo (int releaseId, string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesDelete");

            // Argument checks above surface when the task is awaited, not when this method is
            // called.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if DefaultHeader already has Accept.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Skipped when the key is null or empty; otherwise it overwrites any default
                // token.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // A failed delete is raised only if a factory is set and returns an exception for it.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesDelete", response);
                if (exception != null) throw exception;
            }

            // Data is always null; callers should look at StatusCode to learn the outcome.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Remove release from distribution group Removes the association of a release with a group 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="groupId"></param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns></returns>
        public void ReleasesDeleteDistributionGroup (int releaseId, string groupId, string ownerName, string appName)
        {
             // Discards the response; failures come back only as exceptions raised by the
             // ExceptionFactory.
             ReleasesDeleteDistributionGroupWithHttpInfo(releaseId, groupId, ownerName, appName);
        }

        /// <summary>
        /// Remove release from distribution group Removes the association of a release with a group 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="releaseId">The ID of the release</param>
        /// <param name="groupId"></param>
        /// <param name="ownerName">The name of the owner</param>
        /// <param name="appName">The name of the app</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public Org.OpenAPITools.Client.ApiResponse<object> ReleasesDeleteDistributionGroupWithHttpInfo (int releaseId, string groupId, string ownerName, string appName)
        {
            // verify the required parameter 'groupId' is set
            if (groupId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'groupId' when calling DistributeApi->ReleasesDeleteDistributionGroup");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling DistributeApi->ReleasesDeleteDistributionGroup");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling DistributeApi->ReleasesDeleteDistributionGroup");

            // groupId is a string and is checked for null above, but an empty string passes the
            // check and is put into the path as is.
            var path = "/v0.1/apps/{owner_name}/{app_name}/releases/{release_id}/groups/{group_id}";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            // A DELETE with no body, so no Content-Type is offered.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Throws on a duplicate key when the default headers already contain Accept.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            pathParams.Add("release_id", Configuration.ApiClient.ParameterToString(releaseId)); // path parameter

            // path parameter
            if (groupId != null)
                pathParams.Add("group_id", Configuration.ApiClient.ParameterToString(groupId)); // path parameter

            // path parameter
            if (ownerName != null)
                pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter

            // path parameter
            if (appName != null)
                pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter



            // authentication (apitoken_header) required
            // API key authentication
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // Overwrites any default token; left out when the key is null or empty.
                headerParams["X-API-Token"] = this.Configuration.GetApiKeyWithPrefix("X-API-Token");
            }


            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // Without a factory, a failed removal returns normally; check StatusCode on the
            // result.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesDeleteDistributionGroup", response);
                if (exception != null) throw exception;
            }

            // Data is always null; the body of the reply is not read.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <summary>
        /// Get the latest public release of an app Returns the newest release that is distributed publicly for the app with this secret. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="appSecret">The secret of the target application</param>
        /// <returns>Object</returns>
        public object ReleasesGetLatestPublicRelease (string appSecret)
        {
             // Only the untyped body is returned: the release as the server's JSON gives it.
             ApiResponse<object> localVarResponse = ReleasesGetLatestPublicReleaseWithHttpInfo(appSecret);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the latest public release of an app Returns the newest release that is distributed publicly for the app with this secret. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="appSecret">The secret of the target application</param>
        /// <returns>ApiResponse of Object</returns>
        public Org.OpenAPITools.Client.ApiResponse<object> ReleasesGetLatestPublicReleaseWithHttpInfo (string appSecret)
        {
            // verify the required parameter 'appSecret' is set
            if (appSecret == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appSecret' when calling DistributeApi->ReleasesGetLatestPublicRelease");

            var path = "/v0.1/public/sdk/apps/{app_secret}/releases/latest";
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                
            };
            // A GET with no body, so no Content-Type is offered.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // path parameter
            if (appSecret != null)
                pathParams.Add("app_secret", Configuration.ApiClient.ParameterToString(appSecret)); // path parameter

            // This public route needs no authentication, so no token header is added.

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // An app secret that the server does not know answers 404, which the factory turns
            // into an ApiException.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ReleasesGetLatestPublicRelease", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized as plain Object (a JObject for a JSON object).
            return new Org.OpenAPITools.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }
    }
}

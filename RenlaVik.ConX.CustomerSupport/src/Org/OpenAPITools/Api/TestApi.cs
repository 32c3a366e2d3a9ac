/*
 * Wraps two POST endpoints that upload file hashes for a test run, each in four forms: a
 * synchronous call returning only the decoded body, a synchronous call returning an ApiResponse
 * with status and headers, and async versions of both. Every WithHttpInfo method first rejects
 * null arguments. It then fills the owner, app and test-run slots of a fixed path, turns the
 * payload into the request body and builds headers from a copy of the defaults. Finally it hands
 * everything to Configuration.ApiClient. Configuration must be assigned before any call, and
 * ExceptionFactory, when set, decides from the raw response whether to throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Newtonsoft.Json;

using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Keeps no per-call state beyond its two properties; each request builds its own path, header
    /// and parameter collections, so calls do not touch each other's data.
    /// </summary>
    public class TestApi : ITestApi, Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// Supplies ApiClient, DefaultHeader and the API key; every request method dereferences it
        /// without a null check, so a call made before it is set fails with NullReferenceException.
        /// </summary>
        public Org.OpenAPITools.Client.Configuration Configuration { get; set; }
        /// <summary>
        /// Optional hook that receives the operation name and raw response and returns an exception
        /// to throw, or null to accept the response; when the property itself is null this class
        /// checks no status, and error responses come back as ordinary results.
        /// </summary>
        public Org.OpenAPITools.Client.ExceptionFactory ExceptionFactory { get; set; }
        /// <summary>
        /// Discards the ApiResponse, so the caller learns of problems only through exceptions from
        /// argument checks, the transport call or ExceptionFactory.
        /// </summary>
        public void TestUploadHash (string testRunId, string ownerName, string appName, TestCloudFileHash1 fileInfo)
        {
             TestUploadHashWithHttpInfo(testRunId, ownerName, appName, fileInfo);
        }

        /// <summary>
        /// Returns status code and headers with Data set to null, because this operation reads no
        /// response body.
        /// </summary>
        public Org.OpenAPITools.Client.ApiResponse<Object> TestUploadHashWithHttpInfo (string testRunId, string ownerName, string appName, TestCloudFileHash1 fileInfo)
        {
            // verify the required parameter 'testRunId' is set
            if (testRunId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'testRunId' when calling TestApi->TestUploadHash");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling TestApi->TestUploadHash");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling TestApi->TestUploadHash");
            // verify the required parameter 'fileInfo' is set
            if (fileInfo == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'fileInfo' when calling TestApi->TestUploadHash");
            // The braced names must match the keys added to localVarPathParams below; both go to
            // CallApi together, e.g. keys owner_name "o1", app_name "a1", test_run_id "42" belong
            // in /v0.1/apps/{owner_name}/{app_name}/test_runs/{test_run_id}/hashes.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/test_runs/{test_run_id}/hashes";
            var localVarPathParams = new Dictionary<String, String>();
            // Query, form and file collections stay empty for this operation, but CallApi takes
            // them positionally, so they must still be passed.
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A copy of the defaults, so adding Accept or X-API-Token for one request never
            // changes Configuration.DefaultHeader for later ones.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // ApiClient picks the Content-Type from this list, which offers JSON only.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
            };
            // With an empty accept list, Accept is set only if SelectHeaderAccept still returns a
            // value; Add, unlike the indexer used for the token, throws ArgumentException if
            // DefaultHeader already held an Accept key.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // ParameterToString renders each value as path text; the keys are the braced names in
            // localVarPath.
            if (testRunId != null) localVarPathParams.Add("test_run_id", Configuration.ApiClient.ParameterToString(testRunId)); // path parameter
if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // A model object goes through ApiClient.Serialize to become the JSON body; a byte
            // array would be sent unchanged.
            if (fileInfo != null && fileInfo.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(fileInfo); // http body (model) parameter
            }
            else
            {
                localVarPostBody = fileInfo; // byte array
            }

// authentication (ConXLegacyApiToken) required
if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
{
    // Assignment by indexer replaces any X-API-Token copied from DefaultHeader; the header is left
    // out when the prefixed key is null or empty.
    localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
}

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // Casting the HttpStatusCode enum yields the numeric code, e.g. 204 for NoContent.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name lets the factory say which call failed.
                Exception exception = ExceptionFactory("TestUploadHash", localVarResponse);
                // Null means the factory accepts this response.
                if (exception != null) throw exception;
            }

            // Header names map to their value text; Data stays null since nothing is deserialized.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
            
        }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        public async System.Threading.Tasks.Task TestUploadHashAsync (string testRunId, string ownerName, string appName, TestCloudFileHash1 fileInfo)
         {
             // Awaits the WithHttpInfo form and drops its result; exceptions surface when the
             // returned task is awaited.
             await TestUploadHashAsyncWithHttpInfo(testRunId, ownerName, appName, fileInfo);

         }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Object>> TestUploadHashAsyncWithHttpInfo (string testRunId, string ownerName, string appName, TestCloudFileHash1 fileInfo)
        {
            // verify the required parameter 'testRunId' is set
            if (testRunId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'testRunId' when calling TestApi->TestUploadHash");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling TestApi->TestUploadHash");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling TestApi->TestUploadHash");
            // verify the required parameter 'fileInfo' is set
            if (fileInfo == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'fileInfo' when calling TestApi->TestUploadHash");
            // Setup below matches the synchronous TestUploadHashWithHttpInfo step for step; only
            // the transport call is awaited.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/test_runs/{test_run_id}/hashes";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied per call, as in the synchronous form, so overlapping async requests never
            // share one header map.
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
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (testRunId != null) localVarPathParams.Add("test_run_id", Configuration.ApiClient.ParameterToString(testRunId)); // path parameter
if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // Same body rule as the synchronous form: serialized JSON for a model object, raw
            // bytes for a byte array.
            if (fileInfo != null && fileInfo.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(fileInfo); // http body (model) parameter
            }
            else
            {
                localVarPostBody = fileInfo; // byte array
            }

// authentication (ConXLegacyApiToken) required
if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
{
    // Replaces any default token header; omitted when the prefixed key is null or empty.
    localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
}

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // From here on the flow matches the synchronous form, except that an exception from
            // ExceptionFactory faults the returned task instead of being thrown at the call site.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("TestUploadHash", localVarResponse);
                if (exception != null) throw exception;
            }

            // Data is null; only status and headers are reported.
            return new Org.OpenAPITools.Client.ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                null);
        }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        /// <returns>List&lt;TestCloudFileHashResponse&gt;</returns>
        public List<TestCloudFileHashResponse> TestUploadHashesBatch (string testRunId, string ownerName, string appName, List<TestCloudFileHash> fileInfo)
        {
             // Returns only Data, the decoded list; status and headers are dropped.
             ApiResponse<List<TestCloudFileHashResponse>> localVarResponse = TestUploadHashesBatchWithHttpInfo(testRunId, ownerName, appName, fileInfo);
             return localVarResponse.Data;
        }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        /// <returns>ApiResponse of List&lt;TestCloudFileHashResponse&gt;</returns>
        public Org.OpenAPITools.Client.ApiResponse<List<TestCloudFileHashResponse>> TestUploadHashesBatchWithHttpInfo (string testRunId, string ownerName, string appName, List<TestCloudFileHash> fileInfo)
        {
            // verify the required parameter 'testRunId' is set
            if (testRunId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'testRunId' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'fileInfo' is set
            if (fileInfo == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'fileInfo' when calling TestApi->TestUploadHashesBatch");
            // Same base path as the single-hash operation plus /batch; the whole list travels in
            // one request body.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/test_runs/{test_run_id}/hashes/batch";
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
            // The body is JSON, as for the single-hash upload.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"
            };
            // Unlike the single-hash call, this one asks for JSON back, because the response body
            // is deserialized into the result.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Keys must match the braced names in localVarPath.
            if (testRunId != null) localVarPathParams.Add("test_run_id", Configuration.ApiClient.ParameterToString(testRunId)); // path parameter
if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // A List<TestCloudFileHash> is never a byte[], so the list is serialized; only null is
            // rejected, so an empty list still makes a request.
            if (fileInfo != null && fileInfo.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(fileInfo); // http body (model) parameter
            }
            else
            {
                localVarPostBody = fileInfo; // byte array
            }

// authentication (ConXLegacyApiToken) required
if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
{
    // Same token rule as the single-hash upload.
    localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
}

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // Numeric form of the response status.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Uses the operation name shared by the synchronous and async batch forms.
                Exception exception = ExceptionFactory("TestUploadHashesBatch", localVarResponse);
                if (exception != null) throw exception;
            }

            // Data comes from ApiClient.Deserialize with the target list type and a direct cast;
            // when ExceptionFactory is null, this happens whatever the status code.
            return new Org.OpenAPITools.Client.ApiResponse<List<TestCloudFileHashResponse>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<TestCloudFileHashResponse>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<TestCloudFileHashResponse>)));
            
        }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        /// <returns>Task of List&lt;TestCloudFileHashResponse&gt;</returns>
        public async System.Threading.Tasks.Task<List<TestCloudFileHashResponse>> TestUploadHashesBatchAsync (string testRunId, string ownerName, string appName, List<TestCloudFileHash> fileInfo)
         {
             // Awaits the WithHttpInfo form and unwraps Data.
             ApiResponse<List<TestCloudFileHashResponse>> localVarResponse = await TestUploadHashesBatchAsyncWithHttpInfo(testRunId, ownerName, appName, fileInfo);
             return localVarResponse.Data;

         }

        /// <param name="testRunId">ID of the test run</param>
        /// <param name="ownerName">Unique name of the solution owner</param>
        /// <param name="appName">Unique name of the application to test</param>
        /// <returns>Task of ApiResponse (List&lt;TestCloudFileHashResponse&gt;)</returns>
        public async System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<TestCloudFileHashResponse>>> TestUploadHashesBatchAsyncWithHttpInfo (string testRunId, string ownerName, string appName, List<TestCloudFileHash> fileInfo)
        {
            // verify the required parameter 'testRunId' is set
            if (testRunId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'testRunId' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling TestApi->TestUploadHashesBatch");
            // verify the required parameter 'fileInfo' is set
            if (fileInfo == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'fileInfo' when calling TestApi->TestUploadHashesBatch");
            // Request setup mirrors TestUploadHashesBatchWithHttpInfo step for step.
            var localVarPath = "/v0.1/apps/{owner_name}/{app_name}/test_runs/{test_run_id}/hashes/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Per-call copy of the default headers, as in the other methods.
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
            // JSON is requested because the reply is decoded into a list below.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            if (testRunId != null) localVarPathParams.Add("test_run_id", Configuration.ApiClient.ParameterToString(testRunId)); // path parameter
if (ownerName != null) localVarPathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
if (appName != null) localVarPathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter


            // Serializes the list; an empty list is not rejected.
            if (fileInfo != null && fileInfo.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(fileInfo); // http body (model) parameter
            }
            else
            {
                localVarPostBody = fileInfo; // byte array
            }

// authentication (ConXLegacyApiToken) required
if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
{
    localVarHeaderParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
}

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // After the await the response is complete, so status, headers and body can all be
            // read.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // An exception returned here faults the task that the caller awaits.
                Exception exception = ExceptionFactory("TestUploadHashesBatch", localVarResponse);
                if (exception != null) throw exception;
            }

            // Decodes the body into the list whatever the status, unless the factory threw first.
            return new Org.OpenAPITools.Client.ApiResponse<List<TestCloudFileHashResponse>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                (List<TestCloudFileHashResponse>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<TestCloudFileHashResponse>)));
            
        }
    }
}

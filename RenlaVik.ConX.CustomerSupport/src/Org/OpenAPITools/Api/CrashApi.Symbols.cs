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
        /// Provides status of symbol groups for all versions associated with the app. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> MissingSymbolGroupsInfoAsyncWithHttpInfo (string ownerName, string appName)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->MissingSymbolGroupsInfo");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->MissingSymbolGroupsInfo");


            // The {owner_name} and {app_name} placeholders are filled from pathParams when the
            // call is made.
            var path = "/v0.1/apps/{owner_name}/{app_name}/diagnostics/symbol_groups_info";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            // This copies DefaultHeader, so the headers added below never change the shared
            // configuration. If DefaultHeader already holds "Accept", the later Add throws
            // ArgumentException because the key is a duplicate.
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { };
            // No body is sent on this GET, so no content type is offered.
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // The keys must match the placeholder names in the path template exactly, or the
            // placeholder is not filled.
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any X-API-Token inherited from DefaultHeader. When the
                // configured key is null or empty, the request goes out without a token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            // The cast yields the numeric HTTP status, for example 404 for NotFound. It is read
            // before any error check so that a failing reply still carries its code.
            int statusCode = (int) response.StatusCode;

            // Nothing here throws on a non-success status. When ExceptionFactory is null, a 4xx or
            // 5xx reply returns normally, and the caller has to inspect StatusCode.
            if (ExceptionFactory != null)
            {
                // The factory gets the operation name and the raw response. It decides whether
                // this reply counts as an error; returning null lets the reply through.
                Exception exception = ExceptionFactory("MissingSymbolGroupsInfo", response);
                if (exception != null) throw exception;
            }

            // If the reply holds two headers with the same name, ToDictionary throws
            // ArgumentException here. Data is deserialized as a plain object, so callers get no
            // typed model.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Provides a list of symbol groups that is unique by executable file names.  Each entry can be expanded to get the list of versions. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="top">max number of records to return</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="filter">Odata style filter to search for  specific  symbol groups.(optional)</param>
        /// <returns>object</returns>
        public object MissingSymbolGroupsList (int top, string ownerName, string appName, string filter = null)
        {
             // Only the deserialized data is returned. Status code and headers are dropped, so use
             // the WithHttpInfo variant when they matter.
             ApiResponse<object> localVarResponse = MissingSymbolGroupsListWithHttpInfo(top, ownerName, appName, filter);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Provides a list of symbol groups that is unique by executable file names.  Each entry can be expanded to get the list of versions. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="top">max number of records to return</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="filter">Odata style filter to search for  specific  symbol groups.(optional)</param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > MissingSymbolGroupsListWithHttpInfo (int top, string ownerName, string appName, string filter = null)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->MissingSymbolGroupsList");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->MissingSymbolGroupsList");
            

            // This is the same route as the async variant. Both must change together.
            var path = "/v0.1/apps/{owner_name}/{app_name}/diagnostics/symbol_groups";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Copied so the Accept and token headers stay local to this request.
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // top is always sent, even when it is 0, because an int has no "unset" state. For
            // example, top = 50 gives the query pair top=50.
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "top", top)); // query parameter
            // filter is left out only when it is null. An empty string is still sent as an empty
            // filter value.
            if (filter != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "filter", filter)); // query parameter

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            // The cast yields the numeric HTTP status; a failing reply still carries its code.
            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, error statuses come back as normal results.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("MissingSymbolGroupsList", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Provides a list of symbol groups that is unique by executable file names.  Each entry can be expanded to get the list of versions. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="top">max number of records to return</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="filter">Odata style filter to search for  specific  symbol groups.(optional)</param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<Object> MissingSymbolGroupsListAsync (int top, string ownerName, string appName, string filter = null)
        {
             // Awaiting here makes argument and factory exceptions surface on the returned task.
             ApiResponse<Object> localVarResponse = await MissingSymbolGroupsListAsyncWithHttpInfo(top, ownerName, appName, filter);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Provides a list of symbol groups that is unique by executable file names.  Each entry can be expanded to get the list of versions. 
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="top">max number of records to return</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="filter">Odata style filter to search for  specific  symbol groups.(optional)</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> MissingSymbolGroupsListAsyncWithHttpInfo (int top, string ownerName, string appName, string filter = null)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->MissingSymbolGroupsList");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->MissingSymbolGroupsList");
            

            var path = "/v0.1/apps/{owner_name}/{app_name}/diagnostics/symbol_groups";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter
            // top is always sent, even when it is 0.
            queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "top", top)); // query parameter
            // Only a null filter is left out. An empty string is sent.
            if (filter != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "filter", filter)); // query parameter

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, error statuses come back as normal results.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("MissingSymbolGroupsList", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// If \&quot;is_upload_complete \&quot; was set to \&quot;False\&quot; while creating the upload, this API call lets the service know that all expected upload have completed.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>object</returns>
        public object SymbolUploadsComplete (string symbolUploadId, string ownerName, string appName, InlineObject31 body)
        {
             // Only the data is returned. Status code and headers are dropped.
             ApiResponse<object> localVarResponse = SymbolUploadsCompleteWithHttpInfo(symbolUploadId, ownerName, appName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// If \&quot;is_upload_complete \&quot; was set to \&quot;False\&quot; while creating the upload, this API call lets the service know that all expected upload have completed.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > SymbolUploadsCompleteWithHttpInfo (string symbolUploadId, string ownerName, string appName, InlineObject31 body)
        {
            // verify the required parameter 'symbolUploadId' is set
            if (symbolUploadId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'symbolUploadId' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling CrashApi->SymbolUploadsComplete");
            

            // The same route serves the PATCH that completes an upload and the DELETE that removes
            // it. The HTTP method is what tells them apart.
            var path = "/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { "application/json" };
            // A JSON body is sent, so the JSON content type is selected.
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // The upload id is the one returned by SymbolUploadsCreate. Empty strings pass the
            // null checks and are placed in the path as they are.
            if (symbolUploadId != null) pathParams.Add("symbol_upload_id", Configuration.ApiClient.ParameterToString(symbolUploadId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // http body (model) parameter, byte arrays are sent as they are
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body);
            else
                postBody = body;

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a failed completion is returned, not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SymbolUploadsComplete", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// If \&quot;is_upload_complete \&quot; was set to \&quot;False\&quot; while creating the upload, this API call lets the service know that all expected upload have completed.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<Object> SymbolUploadsCompleteAsync (string symbolUploadId, string ownerName, string appName, InlineObject31 body)
        {
             // Awaiting here makes exceptions surface on the returned task.
             ApiResponse<Object> localVarResponse = await SymbolUploadsCompleteAsyncWithHttpInfo(symbolUploadId, ownerName, appName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// If \&quot;is_upload_complete \&quot; was set to \&quot;False\&quot; while creating the upload, this API call lets the service know that all expected upload have completed.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> SymbolUploadsCompleteAsyncWithHttpInfo (string symbolUploadId, string ownerName, string appName, InlineObject31 body)
        {
            // verify the required parameter 'symbolUploadId' is set
            if (symbolUploadId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'symbolUploadId' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->SymbolUploadsComplete");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling CrashApi->SymbolUploadsComplete");
            

            // The same route is used for completion via PATCH and deletion via DELETE.
            var path = "/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { "application/json" };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            // The upload id comes from SymbolUploadsCreate.
            if (symbolUploadId != null) pathParams.Add("symbol_upload_id", Configuration.ApiClient.ParameterToString(symbolUploadId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // http body (model) parameter, byte arrays are sent as they are
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body);
            else
                postBody = body;

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a failed completion is returned, not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SymbolUploadsComplete", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Create an upload ID and get a URL where zipped symbol folder can be uploaded.  While creating the upload you can chose to either zip the entire symbol folder OR zip individual zip files for each of the upload types that you may have.  If you chose to zip individual symbol types then you can also set \&quot;is_upload_complete \&quot; to false while creating the upload to indicate that more uploads for the same version are expected.  Once you have completed all uploads then you can call the \&quot;/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}\&quot; PATCH method to mark the uploads complete since you used \&quot;False\&quot; while creating the upload.  All parameters are mandatory while creating the upload.  There can not be more than one symbol upload for the same version of an available to the same target.  Thus calling this API multiple time for the same app_version add same symbol_type_id for an existing upload will result in the same being overwritten.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>object</returns>
        public object SymbolUploadsCreate (string ownerName, string appName, InlineObject32 body)
        {
             // Only the data is returned. The upload id and URL are inside this untyped object.
             ApiResponse<object> localVarResponse = SymbolUploadsCreateWithHttpInfo(ownerName, appName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create an upload ID and get a URL where zipped symbol folder can be uploaded.  While creating the upload you can chose to either zip the entire symbol folder OR zip individual zip files for each of the upload types that you may have.  If you chose to zip individual symbol types then you can also set \&quot;is_upload_complete \&quot; to false while creating the upload to indicate that more uploads for the same version are expected.  Once you have completed all uploads then you can call the \&quot;/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}\&quot; PATCH method to mark the uploads complete since you used \&quot;False\&quot; while creating the upload.  All parameters are mandatory while creating the upload.  There can not be more than one symbol upload for the same version of an available to the same target.  Thus calling this API multiple time for the same app_version add same symbol_type_id for an existing upload will result in the same being overwritten.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > SymbolUploadsCreateWithHttpInfo (string ownerName, string appName, InlineObject32 body)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->SymbolUploadsCreate");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->SymbolUploadsCreate");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling CrashApi->SymbolUploadsCreate");
            

            // POST to the collection creates a new upload. The reply body carries the upload id
            // used by the complete and delete calls.
            var path = "/v0.1/apps/{owner_name}/{app_name}/symbol_uploads";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { "application/json" };
            // A JSON body is sent, so the JSON content type is selected.
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // http body (model) parameter, byte arrays are sent as they are
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body);
            else
                postBody = body;

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a failed create is returned, not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SymbolUploadsCreate", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Create an upload ID and get a URL where zipped symbol folder can be uploaded.  While creating the upload you can chose to either zip the entire symbol folder OR zip individual zip files for each of the upload types that you may have.  If you chose to zip individual symbol types then you can also set \&quot;is_upload_complete \&quot; to false while creating the upload to indicate that more uploads for the same version are expected.  Once you have completed all uploads then you can call the \&quot;/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}\&quot; PATCH method to mark the uploads complete since you used \&quot;False\&quot; while creating the upload.  All parameters are mandatory while creating the upload.  There can not be more than one symbol upload for the same version of an available to the same target.  Thus calling this API multiple time for the same app_version add same symbol_type_id for an existing upload will result in the same being overwritten.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<Object> SymbolUploadsCreateAsync (string ownerName, string appName, InlineObject32 body)
        {
             // Awaiting here makes exceptions surface on the returned task.
             ApiResponse<Object> localVarResponse = await SymbolUploadsCreateAsyncWithHttpInfo(ownerName, appName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create an upload ID and get a URL where zipped symbol folder can be uploaded.  While creating the upload you can chose to either zip the entire symbol folder OR zip individual zip files for each of the upload types that you may have.  If you chose to zip individual symbol types then you can also set \&quot;is_upload_complete \&quot; to false while creating the upload to indicate that more uploads for the same version are expected.  Once you have completed all uploads then you can call the \&quot;/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}\&quot; PATCH method to mark the uploads complete since you used \&quot;False\&quot; while creating the upload.  All parameters are mandatory while creating the upload.  There can not be more than one symbol upload for the same version of an available to the same target.  Thus calling this API multiple time for the same app_version add same symbol_type_id for an existing upload will result in the same being overwritten.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> SymbolUploadsCreateAsyncWithHttpInfo (string ownerName, string appName, InlineObject32 body)
        {
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->SymbolUploadsCreate");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->SymbolUploadsCreate");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'body' when calling CrashApi->SymbolUploadsCreate");
            

            var path = "/v0.1/apps/{owner_name}/{app_name}/symbol_uploads";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { "application/json" };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // http body (model) parameter, byte arrays are sent as they are
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body);
            else
                postBody = body;

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a failed create is returned, not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SymbolUploadsCreate", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }

        /// <summary>
        /// Deletes an upload record.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <returns>object</returns>
        public object SymbolUploadsDelete (string symbolUploadId, string ownerName, string appName)
        {
             // Only the data is returned. Check the status through the WithHttpInfo variant to
             // confirm the delete.
             ApiResponse<object> localVarResponse = SymbolUploadsDeleteWithHttpInfo(symbolUploadId, ownerName, appName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Deletes an upload record.  
        /// </summary>
        /// <exception cref="Org.OpenAPITools.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="symbolUploadId">upload_id  (as provided by the upload creation API)</param>
        /// <param name="ownerName">owner name as provided during token generation via the web site</param>
        /// <param name="appName">app name (case senstive) that owns the symbols</param>
        /// <returns>ApiResponse of object</returns>
        public ApiResponse< object > SymbolUploadsDeleteWithHttpInfo (string symbolUploadId, string ownerName, string appName)
        {
            // verify the required parameter 'symbolUploadId' is set
            if (symbolUploadId == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'symbolUploadId' when calling CrashApi->SymbolUploadsDelete");
            // verify the required parameter 'ownerName' is set
            if (ownerName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'ownerName' when calling CrashApi->SymbolUploadsDelete");
            // verify the required parameter 'appName' is set
            if (appName == null)
                throw new Org.OpenAPITools.Client.ApiException(400, "Missing required parameter 'appName' when calling CrashApi->SymbolUploadsDelete");
            

            // DELETE on this route removes the upload record that the PATCH would complete.
            var path = "/v0.1/apps/{owner_name}/{app_name}/symbol_uploads/{symbol_upload_id}";
            Dictionary<string, string> pathParams = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] { };
            // No body is sent on DELETE, so no content type is offered.
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] { "application/json" };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            if (symbolUploadId != null) pathParams.Add("symbol_upload_id", Configuration.ApiClient.ParameterToString(symbolUploadId)); // path parameter
            if (ownerName != null) pathParams.Add("owner_name", Configuration.ApiClient.ParameterToString(ownerName)); // path parameter
            if (appName != null) pathParams.Add("app_name", Configuration.ApiClient.ParameterToString(appName)); // path parameter

            // authentication (ApiKey) required
            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("X-API-Token")))
            {
                // The indexer overwrites any inherited X-API-Token. An empty key sends no token.
                headerParams["X-API-Token"] = Configuration.GetApiKeyWithPrefix("X-API-Token");
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, a failed delete is returned, not thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SymbolUploadsDelete", response);
                if (exception != null) throw exception;
            }

            // Duplicate header names make ToDictionary throw here.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => string.Join(",", x.Value)),
                Configuration.ApiClient.Deserialize(response, typeof(Object)));
            
        }
    }
}

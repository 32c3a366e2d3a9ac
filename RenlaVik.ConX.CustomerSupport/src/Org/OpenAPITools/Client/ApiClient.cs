using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace Org.OpenAPITools.Client
{
    /// <summary>
    /// Sends the operations' requests with RestSharp to the configuration's BasePath and turns
    /// values to and from the text and JSON that travel.
    /// </summary>
    public class ApiClient
    {
        private readonly Configuration _configuration;

        public ApiClient(Configuration configuration)
        {
            _configuration = configuration;
            RestClient = new RestClient();
        }

        public RestClient RestClient { get; set; }

        public object CallApi(string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType)
        {
            var request = PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);
            return RestClient.Execute(request);
        }

        public async Task<object> CallApiAsync(string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType)
        {
            var request = PrepareRequest(path, method, queryParams, postBody, headerParams, formParams, fileParams, pathParams, contentType);
            return await RestClient.ExecuteAsync(request);
        }

        private RestRequest PrepareRequest(string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType)
        {
            RestClient.BaseUrl = new Uri(_configuration.BasePath);
            var request = new RestRequest(path, method);
            foreach (var param in pathParams)
                request.AddUrlSegment(param.Key, param.Value);
            foreach (var param in headerParams)
                request.AddHeader(param.Key, param.Value);
            foreach (var param in queryParams)
                request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in formParams)
                request.AddParameter(param.Key, param.Value);
            foreach (var param in fileParams)
                request.Files.Add(param.Value);
            if (postBody != null)
                request.AddParameter(contentType ?? "application/json", postBody, ParameterType.RequestBody);
            return request;
        }

        /// <summary>
        /// JSON when the operation takes it, else the first type offered; null when none is.
        /// </summary>
        public string SelectHeaderContentType(string[] contentTypes)
        {
            if (contentTypes.Length == 0)
                return null;
            return contentTypes.Contains("application/json", StringComparer.OrdinalIgnoreCase) ? "application/json" : contentTypes[0];
        }

        /// <summary>
        /// JSON when the operation answers with it, else all the types offered; null when none is.
        /// </summary>
        public string SelectHeaderAccept(string[] accepts)
        {
            if (accepts.Length == 0)
                return null;
            return accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase) ? "application/json" : string.Join(",", accepts);
        }

        /// <summary>
        /// A value as it stands in a path or query: dates in ISO 8601, lists joined with commas.
        /// </summary>
        public string ParameterToString(object obj)
        {
            if (obj is DateTime)
                return ((DateTime)obj).ToString("o", CultureInfo.InvariantCulture);
            if (obj is DateTimeOffset)
                return ((DateTimeOffset)obj).ToString("o", CultureInfo.InvariantCulture);
            if (obj is IEnumerable && !(obj is string))
                return string.Join(",", ((IEnumerable)obj).Cast<object>().Select(ParameterToString));
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A query value as name/value pairs: a list becomes one pair joined by the format's
        /// separator ("pipe": '|', else ','), any other value one pair.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ParameterToKeyValuePairs(string collectionFormat, string name, object value)
        {
            if (value is IEnumerable && !(value is string))
            {
                string separator = collectionFormat == "pipe" ? "|" : ",";
                string joined = string.Join(separator, ((IEnumerable)value).Cast<object>().Select(ParameterToString));
                return new[] { new KeyValuePair<string, string>(name, joined) };
            }
            return new[] { new KeyValuePair<string, string>(name, ParameterToString(value)) };
        }

        public string Serialize(object obj)
        {
            return obj != null ? JsonConvert.SerializeObject(obj) : null;
        }

        /// <summary>
        /// The response body as <paramref name="type"/>: a string as sent, anything else read as
        /// JSON (a JSON object read as object gives a JObject).
        /// </summary>
        public object Deserialize(IRestResponse response, Type type)
        {
            if (type == typeof(string))
                return response.Content;
            return JsonConvert.DeserializeObject(response.Content, type);
        }
    }
}

using System;
using System.Collections.Generic;
using RestSharp;

namespace Org.OpenAPITools.Client
{
    /// <summary>
    /// Where and how the API classes send their requests: the server address, the headers sent
    /// with every request, the API keys, and the client that does the HTTP work.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The configuration that an API class built without one uses.
        /// </summary>
        public static Configuration Default { get; set; } = new Configuration();

        /// <summary>
        /// Turns an error status, or no response at all, into an ApiException; any other response
        /// passes (null).
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            int status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, string.Format("Error calling {0}: {1}", methodName, response.Content));
            if (status == 0)
                return new ApiException(status, string.Format("Error calling {0}: {1}", methodName, response.ErrorMessage));
            return null;
        };

        private readonly Dictionary<string, string> _apiKeyPrefix = new Dictionary<string, string>();

        public Configuration()
        {
            BasePath = "https://api.appcenter.ms";
            DefaultHeader = new Dictionary<string, string>();
            ApiClient = new ApiClient(this);
        }

        /// <summary>
        /// The server's address; the operations' paths are relative to it.
        /// </summary>
        public string BasePath { get; set; }

        public ApiClient ApiClient { get; set; }

        /// <summary>
        /// Headers sent with every request (each operation copies them before adding its own).
        /// </summary>
        public Dictionary<string, string> DefaultHeader { get; set; }

        public void AddApiKeyPrefix(string key, string value)
        {
            _apiKeyPrefix[key] = value;
        }

        /// <summary>
        /// The value sent in the header named <paramref name="key"/>, or null when none was added.
        /// </summary>
        public string GetApiKeyWithPrefix(string key)
        {
            string value;
            return _apiKeyPrefix.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>
    /// Maps a response to the exception an operation throws, or null to let it through.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);

    /// <summary>
    /// What every API class offers: its configuration and its exception factory.
    /// </summary>
    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }

        ExceptionFactory ExceptionFactory { get; set; }
    }

    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The HTTP status code, 0 when no response was received.
        /// </summary>
        public int ErrorCode { get; set; }
    }

    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public T Data { get; private set; }
    }
}

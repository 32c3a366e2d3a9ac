using Org.OpenAPITools.Client;

namespace Org.OpenAPITools.Api
{
    public interface IAnalyticsApi : IApiAccessor
    {
    }

    /// <summary>
    /// The start of the class that AnalyticsApi.cs and its other pieces go on: where requests go, and
    /// the exception factory that turns an error response into an ApiException.
    /// </summary>
    public partial class AnalyticsApi
    {
        public AnalyticsApi()
        {
            Configuration = Org.OpenAPITools.Client.Configuration.Default;
            ExceptionFactory = Org.OpenAPITools.Client.Configuration.DefaultExceptionFactory;
        }

        public Org.OpenAPITools.Client.Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory { get; set; }
    }
}

/*
 * Declares an API interface that adds no members to IApiAccessor.
 */
using Org.OpenAPITools.Client;

namespace Org.OpenAPITools.Api
{
    public interface ITestApi : IApiAccessor
    {
    }
}

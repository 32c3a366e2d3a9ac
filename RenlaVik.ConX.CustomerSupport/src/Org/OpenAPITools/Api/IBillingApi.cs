/*
 * Declares the billing client contract as three aggregated-information queries. One takes no owner
 * or organization, one is scoped to an app by owner and app name, and one to an organization. Each
 * query comes in four forms: synchronous or Task-returning, and either the bare model or that
 * model wrapped in ApiResponse.
 */
using RestSharp;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Extends IApiAccessor, so an implementer must satisfy that contract as well as the twelve
    /// methods declared here.
    /// </summary>
    public interface IBillingApi : Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// Unlike the other two queries, this one takes no owner or organization and returns its
        /// own model type, InlineResponse20017. service and period default to null, and
        /// showOriginalPlans defaults to false. These defaults sit on the interface, so calls made
        /// through an IBillingApi reference use them even if an implementing class declares
        /// different ones.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20017 BillingAggregatedInformationGetAll(string service = null, string period = null, bool showOriginalPlans = false);
        /// <summary>
        /// Takes the same inputs as the plain call but returns the ApiResponse wrapper around
        /// InlineResponse20017 instead of the model alone.
        /// </summary>
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20017> BillingAggregatedInformationGetAllWithHttpInfo(string service = null, string period = null, bool showOriginalPlans = false);
        /// <summary>
        /// ownerName and appName are required and come before the optional arguments. The by-app
        /// and for-org queries share InlineResponse20014, so code that reads one result can serve
        /// both.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20014 BillingAggregatedInformationGetByApp(string ownerName, string appName, string service = null, string period = null, bool showOriginalPlans = false);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20014> BillingAggregatedInformationGetByAppWithHttpInfo(string ownerName, string appName, string service = null, string period = null, bool showOriginalPlans = false);
        Org.OpenAPITools.Model.InlineResponse20014 BillingAggregatedInformationGetForOrg(string orgName, string service = null, string period = null, bool showOriginalPlans = false);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20014> BillingAggregatedInformationGetForOrgWithHttpInfo(string orgName, string service = null, string period = null, bool showOriginalPlans = false);
        /// <summary>
        /// The Task-returning forms repeat the synchronous parameters and defaults one for one, so
        /// moving a caller to async needs no argument changes.
        /// </summary>
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20017> BillingAggregatedInformationGetAllAsync(string service = null, string period = null, bool showOriginalPlans = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20017>> BillingAggregatedInformationGetAllAsyncWithHttpInfo(string service = null, string period = null, bool showOriginalPlans = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20014> BillingAggregatedInformationGetByAppAsync(string ownerName, string appName, string service = null, string period = null, bool showOriginalPlans = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20014>> BillingAggregatedInformationGetByAppAsyncWithHttpInfo(string ownerName, string appName, string service = null, string period = null, bool showOriginalPlans = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20014> BillingAggregatedInformationGetForOrgAsync(string orgName, string service = null, string period = null, bool showOriginalPlans = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20014>> BillingAggregatedInformationGetForOrgAsyncWithHttpInfo(string orgName, string service = null, string period = null, bool showOriginalPlans = false);
    }
}

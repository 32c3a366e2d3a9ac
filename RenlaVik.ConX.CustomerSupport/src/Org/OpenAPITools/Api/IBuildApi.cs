/*
 * Declares the build client contract for an app named by owner and app name. It covers branch
 * configurations, builds, toolset and SDK listings, commits, file assets, repositories and
 * repository configurations. Each of the twenty-four operations appears in four forms: a
 * synchronous call, a synchronous WithHttpInfo call returning ApiResponse, and the Task-returning
 * counterparts of both. The only exception is that the plain webhook forms return nothing.
 * Fourteen operations return object, a list of object or a list of dictionaries instead of a typed
 * model, so callers must inspect or cast those results themselves. The synchronous declarations
 * come first, then the async set in the same order.
 */
using RestSharp;
using System.Collections.Generic;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;

namespace Org.OpenAPITools.Api
{
    /// <summary>
    /// Extends IApiAccessor; an implementer must provide that contract plus all ninety-six methods
    /// declared here.
    /// </summary>
    public interface IBuildApi : Org.OpenAPITools.Client.IApiAccessor
    {
        /// <summary>
        /// The body is an untyped Dictionary of string to object with no default, so callers must
        /// always supply one; the signature places no constraint on its keys or values. Create, get
        /// and update all return InlineResponse20077, so one result handler serves all three.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20077 BranchConfigurationsCreate(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsCreateWithHttpInfo(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        /// <summary>
        /// Unlike create and update, delete takes an optional untyped payload that defaults to
        /// null. It returns plain object instead of InlineResponse20077.
        /// </summary>
        object BranchConfigurationsDelete(string branch, string ownerName, string appName, object payload = null);
        Org.OpenAPITools.Client.ApiResponse<object> BranchConfigurationsDeleteWithHttpInfo(string branch, string ownerName, string appName, object payload = null);
        /// <summary>
        /// branch comes before ownerName and appName, and all three are strings. A misordered call
        /// such as ("owner", "app", "main") in place of ("main", "owner", "app") still compiles.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20077 BranchConfigurationsGet(string branch, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsGetWithHttpInfo(string branch, string ownerName, string appName);
        /// <summary>
        /// Shares the exact signature of create, including the required dictionary body and the
        /// InlineResponse20077 result.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20077 BranchConfigurationsUpdate(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsUpdateWithHttpInfo(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        /// <summary>
        /// Takes the typed InlineObject66 body, which is optional and null by default. It returns
        /// an untyped object, so callers must inspect the result to learn anything about the build.
        /// </summary>
        object BuildsCreate(string branch, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject66 _params = null);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsCreateWithHttpInfo(string branch, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject66 _params = null);
        /// <summary>
        /// buildId is an int, so identifiers outside the 32-bit signed range cannot be passed
        /// through this contract. Unlike the optional body of build creation, the InlineObject64
        /// argument here has no default and must be supplied.
        /// </summary>
        object BuildsDistribute(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject64 distributeInfo);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsDistributeWithHttpInfo(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject64 distributeInfo);
        /// <summary>
        /// Follows the build-id-first order of the other per-build calls and returns an untyped
        /// object that callers must cast or inspect.
        /// </summary>
        object BuildsGet(int buildId, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsGetWithHttpInfo(int buildId, string ownerName, string appName);
        /// <summary>
        /// downloadType sits between buildId and the owner and app names, and all three are
        /// strings. Passing ownerName in the downloadType slot therefore still compiles.
        /// </summary>
        object BuildsGetDownloadUri(int buildId, string downloadType, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsGetDownloadUriWithHttpInfo(int buildId, string downloadType, string ownerName, string appName);
        /// <summary>
        /// Uses the same buildId, ownerName, appName order as the single-build lookup and also
        /// returns an untyped object.
        /// </summary>
        object BuildsGetLog(int buildId, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsGetLogWithHttpInfo(int buildId, string ownerName, string appName);
        /// <summary>
        /// Needs only owner and app, with no branch or build id, and returns an untyped object.
        /// </summary>
        object BuildsGetStatusByAppId(string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsGetStatusByAppIdWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Each branch comes back as a string-to-object dictionary. Fields must be read by key,
        /// with no compile-time check of their names or value types.
        /// </summary>
        List<Dictionary<string, object>> BuildsListBranches(string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<List<Dictionary<string, object>>> BuildsListBranchesWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// Unlike the branch listing, the per-branch build listing returns typed
        /// InlineResponse20078 items.
        /// </summary>
        List<Org.OpenAPITools.Model.InlineResponse20078> BuildsListByBranch(string branch, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20078>> BuildsListByBranchWithHttpInfo(string branch, string ownerName, string appName);
        /// <summary>
        /// Five strings run in a row (branch, os, platform, ownerName, appName), so positional
        /// calls are easy to misorder without a compile error. maxSearchDepth defaults to 0 when
        /// omitted.
        /// </summary>
        object BuildsListToolsetProjects(string branch, string os, string platform, string ownerName, string appName, int maxSearchDepth = 0);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsListToolsetProjectsWithHttpInfo(string branch, string os, string platform, string ownerName, string appName, int maxSearchDepth = 0);
        /// <summary>
        /// tools is optional and defaults to null. The result is a single InlineResponse20022
        /// object, not a list.
        /// </summary>
        Org.OpenAPITools.Model.InlineResponse20022 BuildsListToolsets(string ownerName, string appName, string tools = null);
        Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20022> BuildsListToolsetsWithHttpInfo(string ownerName, string appName, string tools = null);
        /// <summary>
        /// This listing and the next both take only owner and app and return typed lists, of
        /// InlineResponse20019 and InlineResponse20018 respectively.
        /// </summary>
        List<Org.OpenAPITools.Model.InlineResponse20019> BuildsListXamarinSDKBundles(string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20019>> BuildsListXamarinSDKBundlesWithHttpInfo(string ownerName, string appName);
        List<Org.OpenAPITools.Model.InlineResponse20018> BuildsListXcodeVersions(string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20018>> BuildsListXcodeVersionsWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// properties is a required InlineObject65 with no default. Like the other per-build calls,
        /// this returns an untyped object.
        /// </summary>
        object BuildsUpdate(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject65 properties);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsUpdateWithHttpInfo(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject65 properties);
        /// <summary>
        /// This is the only operation whose plain forms return nothing: the synchronous call is
        /// void and the async call a bare Task. Both WithHttpInfo forms still return ApiResponse of
        /// object. It is also the only method here with no owner or app name; its payload is
        /// optional and untyped.
        /// </summary>
        void BuildsWebhook(object payload = null);
        Org.OpenAPITools.Client.ApiResponse<object> BuildsWebhookWithHttpInfo(object payload = null);
        /// <summary>
        /// hashes is a List of strings placed before the owner and app names. The result is a List
        /// of object, so each item must be inspected by the caller.
        /// </summary>
        List<object> CommitsListByShaList(List<string> hashes, string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<List<object>> CommitsListByShaListWithHttpInfo(List<string> hashes, string ownerName, string appName);
        /// <summary>
        /// Takes only owner and app plus an optional untyped payload that defaults to null, and
        /// returns object.
        /// </summary>
        object FileAssetsCreate(string ownerName, string appName, object payload = null);
        Org.OpenAPITools.Client.ApiResponse<object> FileAssetsCreateWithHttpInfo(string ownerName, string appName, object payload = null);
        /// <summary>
        /// sourceHost is required and comes first, and the four trailing optional strings all
        /// default to null. A caller supplying only form must either name that argument or pass
        /// null for each of the three optional strings before it.
        /// </summary>
        List<Org.OpenAPITools.Model.InlineResponse20032> RepositoriesList(string sourceHost, string ownerName, string appName, string vstsAccountName = null, string vstsProjectId = null, string serviceConnectionId = null, string form = null);
        Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20032>> RepositoriesListWithHttpInfo(string sourceHost, string ownerName, string appName, string vstsAccountName = null, string vstsProjectId = null, string serviceConnectionId = null, string form = null);
        /// <summary>
        /// repo is a required untyped object, so the compiler accepts any value here. The result is
        /// also untyped.
        /// </summary>
        object RepositoryConfigurationsCreateOrUpdate(string ownerName, string appName, object repo);
        Org.OpenAPITools.Client.ApiResponse<object> RepositoryConfigurationsCreateOrUpdateWithHttpInfo(string ownerName, string appName, object repo);
        /// <summary>
        /// Takes no branch, build id or payload, only owner and app.
        /// </summary>
        object RepositoryConfigurationsDelete(string ownerName, string appName);
        Org.OpenAPITools.Client.ApiResponse<object> RepositoryConfigurationsDeleteWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// includeInactive defaults to false when omitted. The items are typed InlineResponse20033.
        /// </summary>
        List<Org.OpenAPITools.Model.InlineResponse20033> RepositoryConfigurationsList(string ownerName, string appName, bool includeInactive = false);
        Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20033>> RepositoryConfigurationsListWithHttpInfo(string ownerName, string appName, bool includeInactive = false);
        /// <summary>
        /// The async block mirrors the synchronous declarations one for one, in the same order and
        /// with identical parameters and defaults. Each plain and WithHttpInfo result type is
        /// wrapped in Task, so switching a caller to async changes only the method name and the
        /// need to await.
        /// </summary>
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsCreateAsync(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077>> BranchConfigurationsCreateAsyncWithHttpInfo(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        System.Threading.Tasks.Task<object> BranchConfigurationsDeleteAsync(string branch, string ownerName, string appName, object payload = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BranchConfigurationsDeleteAsyncWithHttpInfo(string branch, string ownerName, string appName, object payload = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsGetAsync(string branch, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077>> BranchConfigurationsGetAsyncWithHttpInfo(string branch, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20077> BranchConfigurationsUpdateAsync(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20077>> BranchConfigurationsUpdateAsyncWithHttpInfo(string branch, string ownerName, string appName, Dictionary<string, object> _params);
        /// <summary>
        /// As in the synchronous form, the InlineObject66 body is optional and defaults to null.
        /// </summary>
        System.Threading.Tasks.Task<object> BuildsCreateAsync(string branch, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject66 _params = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsCreateAsyncWithHttpInfo(string branch, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject66 _params = null);
        System.Threading.Tasks.Task<object> BuildsDistributeAsync(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject64 distributeInfo);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsDistributeAsyncWithHttpInfo(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject64 distributeInfo);
        System.Threading.Tasks.Task<object> BuildsGetAsync(int buildId, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsGetAsyncWithHttpInfo(int buildId, string ownerName, string appName);
        /// <summary>
        /// The same three-string run of downloadType, ownerName and appName applies here, so
        /// misordered arguments compile just as in the synchronous form.
        /// </summary>
        System.Threading.Tasks.Task<object> BuildsGetDownloadUriAsync(int buildId, string downloadType, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsGetDownloadUriAsyncWithHttpInfo(int buildId, string downloadType, string ownerName, string appName);
        System.Threading.Tasks.Task<object> BuildsGetLogAsync(int buildId, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsGetLogAsyncWithHttpInfo(int buildId, string ownerName, string appName);
        System.Threading.Tasks.Task<object> BuildsGetStatusByAppIdAsync(string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsGetStatusByAppIdAsyncWithHttpInfo(string ownerName, string appName);
        System.Threading.Tasks.Task<List<Dictionary<string, object>>> BuildsListBranchesAsync(string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Dictionary<string, object>>>> BuildsListBranchesAsyncWithHttpInfo(string ownerName, string appName);
        System.Threading.Tasks.Task<List<Org.OpenAPITools.Model.InlineResponse20078>> BuildsListByBranchAsync(string branch, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20078>>> BuildsListByBranchAsyncWithHttpInfo(string branch, string ownerName, string appName);
        /// <summary>
        /// Keeps the five-string run and the maxSearchDepth default of 0 from the synchronous form.
        /// </summary>
        System.Threading.Tasks.Task<object> BuildsListToolsetProjectsAsync(string branch, string os, string platform, string ownerName, string appName, int maxSearchDepth = 0);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsListToolsetProjectsAsyncWithHttpInfo(string branch, string os, string platform, string ownerName, string appName, int maxSearchDepth = 0);
        System.Threading.Tasks.Task<Org.OpenAPITools.Model.InlineResponse20022> BuildsListToolsetsAsync(string ownerName, string appName, string tools = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<Org.OpenAPITools.Model.InlineResponse20022>> BuildsListToolsetsAsyncWithHttpInfo(string ownerName, string appName, string tools = null);
        System.Threading.Tasks.Task<List<Org.OpenAPITools.Model.InlineResponse20019>> BuildsListXamarinSDKBundlesAsync(string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20019>>> BuildsListXamarinSDKBundlesAsyncWithHttpInfo(string ownerName, string appName);
        System.Threading.Tasks.Task<List<Org.OpenAPITools.Model.InlineResponse20018>> BuildsListXcodeVersionsAsync(string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20018>>> BuildsListXcodeVersionsAsyncWithHttpInfo(string ownerName, string appName);
        System.Threading.Tasks.Task<object> BuildsUpdateAsync(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject65 properties);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsUpdateAsyncWithHttpInfo(int buildId, string ownerName, string appName, Org.OpenAPITools.Model.InlineObject65 properties);
        /// <summary>
        /// Returns a bare Task with no result, matching the void synchronous webhook, while its
        /// WithHttpInfo partner returns ApiResponse of object.
        /// </summary>
        System.Threading.Tasks.Task BuildsWebhookAsync(object payload = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> BuildsWebhookAsyncWithHttpInfo(object payload = null);
        System.Threading.Tasks.Task<List<object>> CommitsListByShaListAsync(List<string> hashes, string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<object>>> CommitsListByShaListAsyncWithHttpInfo(List<string> hashes, string ownerName, string appName);
        System.Threading.Tasks.Task<object> FileAssetsCreateAsync(string ownerName, string appName, object payload = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> FileAssetsCreateAsyncWithHttpInfo(string ownerName, string appName, object payload = null);
        /// <summary>
        /// The same null defaults apply to the four trailing strings, so skipping some of them
        /// still requires named arguments.
        /// </summary>
        System.Threading.Tasks.Task<List<Org.OpenAPITools.Model.InlineResponse20032>> RepositoriesListAsync(string sourceHost, string ownerName, string appName, string vstsAccountName = null, string vstsProjectId = null, string serviceConnectionId = null, string form = null);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20032>>> RepositoriesListAsyncWithHttpInfo(string sourceHost, string ownerName, string appName, string vstsAccountName = null, string vstsProjectId = null, string serviceConnectionId = null, string form = null);
        System.Threading.Tasks.Task<object> RepositoryConfigurationsCreateOrUpdateAsync(string ownerName, string appName, object repo);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> RepositoryConfigurationsCreateOrUpdateAsyncWithHttpInfo(string ownerName, string appName, object repo);
        System.Threading.Tasks.Task<object> RepositoryConfigurationsDeleteAsync(string ownerName, string appName);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<object>> RepositoryConfigurationsDeleteAsyncWithHttpInfo(string ownerName, string appName);
        /// <summary>
        /// includeInactive again defaults to false, the last of the optional defaults this contract
        /// declares.
        /// </summary>
        System.Threading.Tasks.Task<List<Org.OpenAPITools.Model.InlineResponse20033>> RepositoryConfigurationsListAsync(string ownerName, string appName, bool includeInactive = false);
        System.Threading.Tasks.Task<Org.OpenAPITools.Client.ApiResponse<List<Org.OpenAPITools.Model.InlineResponse20033>>> RepositoryConfigurationsListAsyncWithHttpInfo(string ownerName, string appName, bool includeInactive = false);
    }
}

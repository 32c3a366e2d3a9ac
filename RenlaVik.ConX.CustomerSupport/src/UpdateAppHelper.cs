/*
 * Finds an available app update either from the release service's latest public release or from a
 * local XML file, and returns it as an AppUpdateData record. CheckForUpdates reads the release's
 * version and install link from the service response, while CheckForLocalUpdates loads the file
 * and passes it to GetDownloadItem, which picks the matching Release entry. Both checks log
 * progress and report any exception to the logger, returning null instead of throwing.
 */
using Microsoft.Azure.Cosmos.Table;
using Newtonsoft.Json.Linq;
using RenlaVik.ConX.Model;
using Org.OpenAPITools.Api;
using Org.OpenAPITools.Client;
using Org.OpenAPITools.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

public static class UpdateAppHelper
{
    private const string X_API_TOKEN = "<APP_CENTER_API_TOKEN>";
    private static string packageHash;

    private static Dictionary<string, string> TableData { get; set; }

    static UpdateAppHelper()
    {
        TableData = new Dictionary<string, string>();
    }

    public static async Task<AppUpdateData> CheckForUpdates(string appId, ILogger logger)
    {
        try
        {

            logger?.Info($"Trying to retrive app update data");

            // These settings go on Configuration.Default, which is shared static state, so they
            // are set again on each check and apply to later clients created without their own
            // configuration.
            Configuration.Default.AddApiKeyPrefix("X-API-Token", X_API_TOKEN);
            // The release server's address: the program's UpdateServerBasePath setting, if it has one.
            Configuration.Default.BasePath = System.Configuration.ConfigurationManager.AppSettings["UpdateServerBasePath"] ?? "https://api.appcenter.ms";
            var releasesApi = new DistributeApi();
            var downladsableVersion = releasesApi.ReleasesGetLatestPublicRelease(appId) as JObject;
            // Both response shapes are read from the same JSON object; if no release comes back
            // they stay null, and the next statement throws into the catch, which returns null.
            var releaseDetails = downladsableVersion?.ToObject<ReleaseDetailsResponse>();
            var privateRelease = downladsableVersion?.ToObject<PrivateBasicReleaseDetailsResponse>();

            var appUpdate = new AppUpdateData()
            {
                Version = releaseDetails.Version,
                InstallUrl = releaseDetails.InstallUrl,
                MandatoryUpdate = privateRelease.MandatoryUpdate,
                IsAppCenter = true
            };

            logger?.Info($"ConX app update available. New version = {privateRelease.Version}. Mandatory = {privateRelease.MandatoryUpdate}.");

            return appUpdate;
        }
        catch (Exception ex)
        {
            logger?.Exception(ex);
            return null;
        }
    }

    public static async Task<AppUpdateData> CheckForLocalUpdates(string appId, string localUpdatePath, ILogger logger)
    {
        try
        {
            logger?.Info($"Trying to retrive local app update data");

            XmlDocument doc = new XmlDocument();
            // With no resolver, references to outside resources such as external DTDs or entities
            // are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(localUpdatePath);
            AppUpdateData appUpdate = GetDownloadItem(doc, appId);
            // When no Release entry matches, GetDownloadItem returns null and this line throws, so
            // the caller receives null through the catch.
            appUpdate.IsAppCenter = false;
            logger?.Info($"ConX local app update available. New version = {appUpdate.Version}. Mandatory = {appUpdate.MandatoryUpdate}. IsAppCenter = {appUpdate.IsAppCenter}");
            return appUpdate;
        }
        catch (Exception ex)
        {
            logger?.Exception(ex);
            return null;
        }
    }

    public static AppUpdateData GetDownloadItem(XmlDocument xmlDocument, string appId)
    {
        if (xmlDocument == null)
        {
            throw new Exception("Xml of UpdateConfig is empty!");
        }

        // The descendant axes match Release elements at any depth under any UpdateConfig element,
        // visited in document order.
        XmlNodeList updateConfigNodeList = xmlDocument.SelectNodes("//UpdateConfig//Release");

        foreach (XmlNode releaseNode in updateConfigNodeList)
        {
            var update = new AppUpdateData();

            XmlNode releaseChildNode = null;
            releaseChildNode = releaseNode.SelectSingleNode("AppId");
            // A Release without an AppId element applies to every app.
            if (releaseChildNode == null || releaseChildNode.InnerText == appId)
            {
                releaseChildNode = releaseNode.SelectSingleNode("MandatoryUpdate");
                // Only "true" or "false", in any letter case, are accepted; any other text leaves
                // the flag false.
                if (releaseChildNode != null && bool.TryParse(releaseChildNode.InnerText, out bool mandatoryUpdate))
                {
                    update.MandatoryUpdate = mandatoryUpdate;
                }

                releaseChildNode = releaseNode.SelectSingleNode("Version");
                if (releaseChildNode != null)
                {
                    update.Version = releaseChildNode.InnerText;
                }

                releaseChildNode = releaseNode.SelectSingleNode("InstallUrl");
                if (releaseChildNode != null) update.InstallUrl = releaseChildNode.InnerText;

                // The first matching entry with both values present wins; for example, an entry
                // with Version "2.0" but no InstallUrl is skipped and the search moves on.
                if (!string.IsNullOrEmpty(update.Version) && !string.IsNullOrEmpty(update.InstallUrl)) return update;
            }

        }
        return null;
    }
    public class AppUpdateData
    {
        public string Version { get; set; }
        public string InstallUrl { get; set; }
        public bool MandatoryUpdate { get; set; }
        public bool IsAppCenter { get; set; }
    }
}

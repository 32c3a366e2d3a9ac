using Newtonsoft.Json;

namespace Org.OpenAPITools.Model
{
    /// <summary>
    /// A release as the update check reads it: its version and where its installer is.
    /// </summary>
    public class ReleaseDetailsResponse
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("install_url")]
        public string InstallUrl { get; set; }
    }

    /// <summary>
    /// The same release read for whether installing it is required.
    /// </summary>
    public class PrivateBasicReleaseDetailsResponse
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("mandatory_update")]
        public bool MandatoryUpdate { get; set; }
    }
}

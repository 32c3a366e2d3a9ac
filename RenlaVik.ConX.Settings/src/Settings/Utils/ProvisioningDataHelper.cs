/*
 * Builds the SIP registration data from global config values. It reads the stored registrar
 * password, decrypts it, and copies the registrar user, address of record and proxy settings into
 * a new ProvisionData. When the caller asks for it, the proxy address is given a "sips:" prefix.
 */
using System.Net;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;

namespace RenlaVik.ConX.Settings.Utils
{
    public static class ProvisioningDataHelper
    {
        private const string SipsPrefix = "sips:";

        public static ProvisionData GetProvisionDataFromSettings(IGlobalConfigService config,
            bool useSipsForProxy)
        {
            // The password stays empty when no encrypted value is stored or the setting is not a
            // string, so the result never carries a null password from this path.
            string password = string.Empty;
            string passwordEnc = config.Get("SIPRegistrarP") as string;
            if (!string.IsNullOrEmpty(passwordEnc))
                using (var pw = SecureIt.DecryptString(passwordEnc))
                    password = pw.ToInsecureString();

            var proxyServer = config.Get("SIPProxyAddress") as string;
            if (useSipsForProxy && !string.IsNullOrEmpty(proxyServer) && IPAddress.TryParse(proxyServer, out _))
                proxyServer = SipsPrefix + proxyServer;

            var proxyPort = config.Get("SIPProxyPort") as string;
            // Proxy is filled by a nested initializer, which sets properties on the object Proxy
            // already holds. AutoMode is on exactly when no proxy server is configured.
            var provisionData = new ProvisionData
            {
                AuthName = config.Get("SIPRegistrarUser") as string,
                Password = password,
                Uri = config.Get("SIPAddressOfRecord") as string,
                Proxy =
                {
                    ProxyPort = proxyPort,
                    ProxyServer = proxyServer,
                    AutoMode = string.IsNullOrEmpty(proxyServer)
                }
            };
            return provisionData;
        }
    }
}

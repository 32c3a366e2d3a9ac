/*
 * Holds SIP provisioning settings that the settings system saves as XML. Plain passwords are
 * marked XmlIgnore, so each class exposes Encp instead. Its getter passes Password through
 * ToSecureString and EncryptString, and its setter reverses this with DecryptString and
 * ToInsecureString, so only that form reaches the XML. ToPhoneSettings maps the stored data onto a
 * PhoneSettings.
 */
using System;
using System.Configuration;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

namespace RenlaVik.ConX.Model
{
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class ProvisionData
    {
        internal const string SipXPath = ".//SIP";
        internal const string LineXPath = ".//Line1";
        internal const string ProxyXPath = ".//Proxy";

        public string Uri { get; set; } = string.Empty;
        public string AuthName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;

        [XmlIgnore]
        public string Password { get; set; } = string.Empty;

        public string Registrar
        {
            // Computed from Uri on each read, and as a get-only property it is skipped by
            // XmlSerializer.
            get { return Uri.ExtractServerName(); }
        }

        /// <summary>
        /// 5060 is the standard SIP port.
        /// </summary>
        public int Port { get; set; } = 5060;

        public Proxy Proxy { get; set; } = new Proxy();

        public string Encp
        {
            get
            {
                using (var securePassword = Password.ToSecureString())
                    return securePassword.EncryptString();
            }
            set
            {
                using (var securePassword = value.DecryptString())
                    Password = securePassword.ToInsecureString();
            }
        }

        public IAvPhoneSettings ToPhoneSettings()
        {
            return new PhoneSettings()
            {
                SIPAor = Uri,
                SIPUserName = AuthName,
                SIPProxyUrl = Proxy.PrimaryProxyRaw,
                SIPRegistrarUrl = Uri.ExtractServerName(),
                SIPRegistrarPassword = Password,
                SIPProxyMode = Proxy.Mode
            };
        }

        public bool IsNotEmpty() {
            return !string.IsNullOrEmpty(Uri);
        }
    }

    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class Proxy
    {
        public bool AutoMode { get; set; }

        public string ProxyServer { get; set; } = string.Empty;
        public string ProxyPort { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;

        [XmlIgnore]
        public string Password { get; set; } = string.Empty;

        public string Encp
        {
            get
            {
                using (var securePassword = Password.ToSecureString())
                    return securePassword.EncryptString();
            }
            set
            {
                using (var securePassword = value.DecryptString())
                    Password = securePassword.ToInsecureString();
            }
        }

        public string PrimaryProxyRaw { get; set; } = string.Empty;
        public string SecondaryProxyRaw  { get; set; } = string.Empty;

        public ProxyMode Mode
        {
            get
            {
                // Auto wins over everything. Otherwise a non-empty PrimaryProxyRaw means Manual
                // (AutoMode false with "proxy.local:5070" gives Manual), and an empty one gives
                // None.
                if (AutoMode)
                    return ProxyMode.Auto;
                else if (!string.IsNullOrEmpty(PrimaryProxyRaw))
                    return ProxyMode.Manual;
                else
                    return ProxyMode.None;
            }
        }

        public void SetMainProxy(string proxy) {
            // Null or empty input leaves every field untouched.
            if (string.IsNullOrEmpty(proxy))
                return;

            PrimaryProxyRaw = proxy;

            // The raw string is always kept, but server and port are split out only for the
            // host:port form. "proxy.local:5070" sets ProxyServer to "proxy.local" and ProxyPort
            // to "5070", while "sip:proxy.local" or "proxy.local:" leave both as they were.
            if (!proxy.StartsWith("sip:") && proxy.Contains(":") && !proxy.EndsWith(":"))
            {//old format host:port
                ProxyServer = proxy.Substring(0, proxy.IndexOf(":"));
                ProxyPort = proxy.Substring(proxy.IndexOf(":") + 1);
                return;
            }
        }
    }
}

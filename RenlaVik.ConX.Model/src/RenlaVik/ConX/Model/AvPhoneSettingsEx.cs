/*
 * Resets a phone settings object to an unconfigured SIP account. The display name, user names,
 * AOR, registrar and proxy URLs and passwords become empty strings, the proxy mode becomes None,
 * and registration is switched off.
 */
namespace RenlaVik.ConX.Model
{
    public static class AvPhoneSettingsEx
    {
        public static void Cleanup(this IAvPhoneSettings @this)
        {
            @this.DisplayName = string.Empty;
            @this.SIPUserName = string.Empty;
            @this.SIPAor = string.Empty;
            @this.SIPRegistrarUrl = string.Empty;
            @this.SIPRegistrarPassword = string.Empty;
            @this.SIPProxyUserName = string.Empty;
            @this.SIPProxyUrl = string.Empty;
            @this.SIPProxyMode = ProxyMode.None;
            @this.SIPProxyPassword = string.Empty;
            @this.IsSIPRegistrationEnabled = false;
        }
    }
}

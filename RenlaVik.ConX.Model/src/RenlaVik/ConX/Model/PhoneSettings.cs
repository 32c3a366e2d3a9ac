/*
 * Carries SIP account and proxy settings behind IAvPhoneSettings as plain settable properties.
 * Strings start empty rather than null, and the mode and registration flag start at their type
 * defaults.
 */
namespace RenlaVik.ConX.Model
{
    public class PhoneSettings : IAvPhoneSettings
    {
        public ProxyMode SIPProxyMode { get; set; }
        public bool IsSIPRegistrationEnabled { get; set; }
        public string DisplayName { get; set; } = "";
        public string SIPUserName { get; set; } = "";
        public string SIPAor { get; set; } = "";
        public string SIPRegistrarUrl { get; set; } = "";
        public string SIPProxyUserName { get; set; } = "";
        public string SIPProxyUrl { get; set; } = "";
        public string SIPRegistrarPassword { get; set; } = "";
        public string SIPProxyPassword { get; set; } = "";
    }
}

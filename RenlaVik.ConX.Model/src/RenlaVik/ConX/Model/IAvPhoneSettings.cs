namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// SIP account and proxy settings used by the phone's registration and calls.
    /// </summary>
    public interface IAvPhoneSettings
    {
        /// <summary>
        /// Gets or sets the user name to be displayed for the outgoing calls.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the SIP contact URI.
        /// </summary>
        /// <value>The SI p_ US er_ NAME.</value>
        string SIPUserName { get; set; }

        /// <summary>
        /// Gets or sets the SIP contact URI.
        /// </summary>
        /// <value>The SI paor.</value>
        string SIPAor { get; set; }

        /// <summary>
        /// Gets or sets the SIP registrar URL.
        /// </summary>
        /// <value>The SI p_ regist rar_ URL.</value>
        string SIPRegistrarUrl { get; set; }

        /// <summary>
        /// Gets or sets the SIP registrar password.
        /// </summary>
        /// <value>The SI p_ regist rar_ password.</value>
        string SIPRegistrarPassword { get; set; }

        /// <summary>
        /// Gets or sets the SIP proxy user.
        /// </summary>
        /// <value>The SI p_ proxy_ user.</value>
        string SIPProxyUserName { get; set; }

        /// <summary>
        /// Gets or sets the SIP proxy uri.
        /// </summary>
        /// <value>The SI p_ proxy_ URI.</value>
        string SIPProxyUrl { get; set; }

        /// <summary>
        /// Auto, Manual or None; the proxy URL, user and password apply in Manual mode.
        /// </summary>
        ProxyMode SIPProxyMode { get; set; }

        /// <summary>
        /// Gets or sets the SIP proxy password.
        /// </summary>
        /// <value>The SI p_ proxy_ password.</value>
        string SIPProxyPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable SIP registration with the registrar server or not.
        /// </summary>
        /// <value><c>true</c> if this instance is SI p_ registration enabled; otherwise, <c>false</c>.</value>
        bool IsSIPRegistrationEnabled { get; set; }
    }
}

/*
 * Maps a DVSIPRegistrationReasonCode reported for SIP registration to a prebuilt ICause. Every
 * entry in the table has an empty Severity, so registration causes carry no caption, unlike the
 * call and presentation helpers, which use the warning or abnormal-termination captions.
 * DVSR_Success is the only entry with IsFailure false, and all others, including
 * DVSR_Authenticating, are marked as failures. Each Code is the enum value cast to int, so Code
 * maps straight back to the reason code. The table is filled once by the static initializer and is
 * not changed afterwards by the code here.
 */
namespace RenlaVik.ConX.Model.Causes
{
    using MediaEngineLib;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Registration reason codes helper class.
    /// </summary>
    public static class RegistrationReasonCodes
    {
        /// <summary>
        /// Returns cause text for specified <see const="DVSIPRegistrationReasonCode"/> value
        /// </summary>
        /// <param name="reasonCode">Value of <see cref="DVSIPRegistrationReasonCode"/>.</param>
        /// <returns>A human-readable description of the failure reason.</returns>
        public static ICause GetCause(DVSIPRegistrationReasonCode reasonCode)
        {
            // The lookup uses direct dictionary indexing with no fallback. A value absent from the
            // table, for example an undefined number cast to DVSIPRegistrationReasonCode, throws
            // KeyNotFoundException rather than mapping to DVSR_UnknownReason. Each call returns
            // the same shared Cause instance for a given code, so a caller that edits Message,
            // Severity or ResultCode alters the object seen by every later lookup. ResultCode is
            // never set in this table and stays 0.
            return _descr[reasonCode];
        }

        /// <summary>
        /// Dictionary with cause text for <see cref="DVSIPRegistrationReasonCode"/> values.
        /// </summary>
        private static IReadOnlyDictionary<DVSIPRegistrationReasonCode, ICause> _descr = new Dictionary<DVSIPRegistrationReasonCode, ICause>()
        {
            { DVSIPRegistrationReasonCode.DVSR_Success, new Cause(false) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_Success_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_Success} },
            { DVSIPRegistrationReasonCode.DVSR_Timeout, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_Timeout_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_Timeout} },
            { DVSIPRegistrationReasonCode.DVSR_IntervalBrief, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_IntervalBrief_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_IntervalBrief} },
            { DVSIPRegistrationReasonCode.DVSR_AuthenticationFailed, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_AuthenticationFailed_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_AuthenticationFailed} },
            { DVSIPRegistrationReasonCode.DVSR_Forbidden, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_Forbidden_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_Forbidden} },
            { DVSIPRegistrationReasonCode.DVSR_InvalidAOR, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_InvalidAOR_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_InvalidAOR} },
            { DVSIPRegistrationReasonCode.DVSR_InvalidRequest, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_InvalidRequest_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_InvalidRequest} },
            { DVSIPRegistrationReasonCode.DVSR_ServerError, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_ServerError_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_ServerError} },
            { DVSIPRegistrationReasonCode.DVSR_ShortExpireTimeResponse, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_ShortExpireTimeResponse_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_ShortExpireTimeResponse} },
            { DVSIPRegistrationReasonCode.DVSR_InvalidServerResponse, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_InvalidServerResponse_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_InvalidServerResponse} },
            { DVSIPRegistrationReasonCode.DVSR_AORNotDefined, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_AORNotDefined_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_AORNotDefined} },
            { DVSIPRegistrationReasonCode.DVSR_NetworkDown, new Cause(true) { Severity = string.Empty, Message = Assets.Properties.Resources.Registration_Error_NetworkDown_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_NetworkDown} },
            { DVSIPRegistrationReasonCode.DVSR_FirewallTraversalDown, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_FirewallTraversalDown_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_FirewallTraversalDown} },
            { DVSIPRegistrationReasonCode.DVSR_UnknownReason, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_UnknownReason_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_UnknownReason} },
            { DVSIPRegistrationReasonCode.DVSR_DnsConnRefused, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_DnsLookupFailure_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_DnsConnRefused} },
            { DVSIPRegistrationReasonCode.DVSR_DnsLookupFailure, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Bad_Internet_Connection, Code = (int)DVSIPRegistrationReasonCode.DVSR_DnsLookupFailure} },
            { DVSIPRegistrationReasonCode.DVSR_UnsupportedURIScheme, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_UnsupportedURIScheme_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_UnsupportedURIScheme} },
            { DVSIPRegistrationReasonCode.DVSR_SecureConnectionIsNotAllowed, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_SecureConnectionIsNotAllowed_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_SecureConnectionIsNotAllowed} },
            { DVSIPRegistrationReasonCode.DVSR_ProxyConnectionIsNotSecure, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_ProxyConnectionIsNotSecure_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_ProxyConnectionIsNotSecure} },
            { DVSIPRegistrationReasonCode.DVSR_SecureConnectionDisabled, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_SecureConnectionDisabled_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_SecureConnectionDisabled} },
            { DVSIPRegistrationReasonCode.DVSR_InvalidTransportType, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_InvalidTransportType_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_InvalidTransportType} },
            { DVSIPRegistrationReasonCode.DVSR_ServiceUnavailable, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_ServiceUnavailable_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_ServiceUnavailable} },
            { DVSIPRegistrationReasonCode.DVSR_NetworkReset, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_NetworkReset_Text, Code = (int)DVSIPRegistrationReasonCode.DVSR_NetworkReset} },
            { DVSIPRegistrationReasonCode.DVSR_Authenticating, new Cause(true) { Severity = String.Empty, Message = Assets.Properties.Resources.Registration_Error_Authenticating_Text, Code = (int) DVSIPRegistrationReasonCode.DVSR_Authenticating } },

        };
    }
}

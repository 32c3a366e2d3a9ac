using System.Collections.Generic;

namespace RenlaVik.ConX.Model.Causes
{
    /// <summary>
    /// License reason codes helper class.
    /// </summary>
    public static class LicenseReasonCodes
    {
        /// <summary>
        /// Returns cause text for specified <see const="LicenseObtainResultCode"/> value
        /// </summary>
        /// <param name="reasonCode">Value of <see cref="LicenseObtainResultCode"/>.</param>
        /// <returns>A human-readable description of the failure reason.</returns>
        public static ICause GetCause(LicenseObtainResultCode reasonCode)
        {
            // Indexer lookup throws KeyNotFoundException for any value without an entry, and
            // returns the same shared Cause instance on every call.
            return _descr[reasonCode];
        }

        /// <summary>
        /// Dictionary with cause text for <see cref="LicenseObtainResultCode"/> values.
        /// </summary>
        private static IReadOnlyDictionary<LicenseObtainResultCode, ICause> _descr = new Dictionary<LicenseObtainResultCode, ICause>()
        {
            { LicenseObtainResultCode.Success, new Cause(false) { Severity = "", Message = Assets.Properties.Resources.Code_Success_Text, Code = (int) LicenseObtainResultCode.Success} },
            { LicenseObtainResultCode.InProgress, new Cause(true) { Severity =  "", Message = Assets.Properties.Resources.Code_InProgress_Text, Code = (int)LicenseObtainResultCode.InProgress} },
            { LicenseObtainResultCode.Failed, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.Licenser_ObtainLicenseFailed_Text, Code = (int)LicenseObtainResultCode.Failed} },
        };
    }
}

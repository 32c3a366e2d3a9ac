/*
 * Maps a NewConversationAllowedReasonCode to a ready ICause from a static table built once by the
 * initializer. Success is the one entry with IsFailure false and an empty severity. The four
 * failure codes all show the same no-connection text under the warning caption and differ only in
 * Code. A caller that must tell them apart has to read Code rather than Message.
 */
namespace RenlaVik.ConX.Model.Causes
{
    using System.Collections.Generic;

    /// <summary>
    /// New call allowed reason codes helper class.
    /// </summary>
    public static class NewCallAllowedReasonCodes
    {
        /// <summary>
        /// Returns cause text for specified <see const="NewConversationAllowedReasonCode"/> value
        /// </summary>
        /// <param name="reasonCode">Value of <see cref="NewConversationAllowedReasonCode"/>.</param>
        /// <returns>A human-readable description of the failure reason.</returns>
        public static ICause GetCause(NewConversationAllowedReasonCode reasonCode)
        {
            // The code is looked up by direct indexing, so a value with no entry, such as a number
            // cast to the enum that names no member, throws KeyNotFoundException instead of
            // falling back. The result is the shared table object, so a change a caller makes to
            // it is seen by every later lookup of that code.
            return _descr[reasonCode];
        }

        /// <summary>
        /// Dictionary with cause text for <see cref="NewConversationAllowedReasonCode"/> values.
        /// </summary>
        private static IReadOnlyDictionary<NewConversationAllowedReasonCode, ICause> _descr = new Dictionary<NewConversationAllowedReasonCode, ICause>()
        {
            { NewConversationAllowedReasonCode.Success, new Cause(false) { Severity = "", Message = Assets.Properties.Resources.Code_Success_Text, Code = (int)NewConversationAllowedReasonCode.Success} },
            { NewConversationAllowedReasonCode.NetworkDown, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoConnection_Text, Code = (int)NewConversationAllowedReasonCode.NetworkDown} },
            { NewConversationAllowedReasonCode.FirewallTraversalNotConnected, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoConnection_Text, Code = (int)NewConversationAllowedReasonCode.FirewallTraversalNotConnected} },
            { NewConversationAllowedReasonCode.NotRegistered, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoConnection_Text, Code = (int)NewConversationAllowedReasonCode.NotRegistered} },
            { NewConversationAllowedReasonCode.SecureConnectionIsNotAllowed, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoConnection_Text, Code = (int)NewConversationAllowedReasonCode.SecureConnectionIsNotAllowed} },
        };
    }
}

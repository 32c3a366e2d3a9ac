/*
 * Turns a media-engine call reason code, plus optional SIP response details, into an ICause for
 * display. For an invite failure with a recognised SIP status, it builds a new Cause each time.
 * That Cause's message depends on the status, the SIP warning code and text, and the phone mode,
 * and it always has the warning caption with the received status in ResultCode. Every other input
 * is resolved through the static _descr table, which is built once by the static initializer.
 * Codes not listed there fall back to the Unknown entry. Table entries are shared objects returned
 * to every caller, so a change made to one is seen by later lookups.
 */
namespace RenlaVik.ConX.Model.Causes
{
    using MediaEngineLib;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Call reason codes helper class.
    /// </summary>
    public static class CallReasonCodes
    {
        /// <summary>
        /// Returns cause text for specified <see const="DVCallReasonCode"/> value
        /// </summary>
        /// <param name="reasonCode">Value of <see cref="DVCallReasonCode"/>.</param>
        /// <param name="sipResultCode">Sip result code for <see cref="DVCallReasonCode.DVCRC_InviteFailed"/> value (<see cref="DVCallReasonCode"/>).</param>
        /// <returns>A human-readable description of the failure reason.</returns>
        public static ICause GetCause(DVCallReasonCode reasonCode, Int32 sipResultCode = 0, String sipMessage = null, Int32 sipWarningCode = 0, PhoneMode mode = PhoneMode.VideoAndShare)
        {
            // Only the invite-failure code looks at the SIP details. For any other reasonCode, the
            // sipResultCode, sipMessage, sipWarningCode and mode arguments are ignored and the
            // table answers alone.
            if (reasonCode == DVCallReasonCode.DVCRC_InviteFailed)
            {
                // Each matched status returns a new Cause with Code fixed to DVCRC_InviteFailed
                // and the received status in ResultCode. Statuses with no case, including the
                // default 0, fall through to the table lookup below.
                switch (sipResultCode)
                {
                    // [401, 486, 404, 604] SIP results differentiation
                    // New SIP warning (399) got, to detect more detailed reasons of error. If the warning exists - need to interpret it additionally .
                    // Otherwise – response with SIP code 400.
                    case 401:
                    // 401 and 486 share this body, so both start from the busy text; the caller
                    // can still tell them apart by ResultCode.
                    case 486:
                        // The busy text stays unless a recognised warning replaces it. Example:
                        // 486 with warning 399 and "Conference is locked" gives the locked text.
                        // 486 with warning 399 and any other message keeps the busy text, and so
                        // does 486 with warning 0 and the locked message.
                        string text = Assets.Properties.Resources.SipResultCode_BusyHere_Text; // BusyHere - by default.
                        // The warning text is consulted only when the warning code is exactly 399.
                        // In this branch the message alone never changes the result.
                        if (sipWarningCode == 399)
                        {
                            // Plain string equality is used, so the match is exact and
                            // case-sensitive, and a null sipMessage matches neither known message.
                            if (sipMessage == WellKnownSipWarningMessages.ConferenceIsLocked)
                            {
                                // For both 401 and 486, the locked text wins whenever the 399
                                // warning carries exactly this message.
                                text = Assets.Properties.Resources.SipResultCode_ConferenceIsLocked_Text;
                            }
                            else if (sipMessage == WellKnownSipWarningMessages.NoFreeResources)
                            {
                                // The no-free-resources case uses the data-sharing variant of the
                                // text whatever the mode argument is, since this branch does not
                                // read mode.
                                text = Assets.Properties.Resources.SipResultCode_ConferenceNoFreeResources_DataSharing_Text;
                            }
                        }
                        // Severity here is always the warning caption, unlike the table's
                        // DVCRC_InviteFailed entry, which uses the abnormal-termination caption.
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = text,
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    // 403 does not check sipWarningCode at all; only the message text and the
                    // phone mode pick the wording.
                    case 403:
                        // This default stays when the message is not the presentation one and the
                        // mode is anything other than ShareAndView, which includes the
                        // VideoAndShare default.
                        string txt = Assets.Properties.Resources.SipResultCode_CallRejectedIncorrectPIN_Text; // If sipResultCode is 403 and there is no warning messages - means attempt to connect to OCS with incorrect PIN.
                        // The message test comes first, so a presentation-not-allowed rejection
                        // shows that text even in ShareAndView mode.
                        if (sipMessage == WellKnownSipWarningMessages.PresentationNotAllowed)
                        {
                            txt = Assets.Properties.Resources.SipResultCode_CallRejectedPresentationNotAllowed_Text;
                        }
                        else if (mode == PhoneMode.ShareAndView) // Phone mode.
                        {
                            // Reached only when the message did not match. Example: 403 with a
                            // null message in ShareAndView mode gives the data-sharing PIN text,
                            // while the same call with the default mode gives the plain PIN text.
                            txt = Assets.Properties.Resources.SipResultCode_CallRejectedIncorrectPIN_DataSharing_Text;
                        }
                        // Same shape as the 401/486 result: warning caption, invite-failed Code
                        // and the 403 status in ResultCode.
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = txt,
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    // 408 borrows the message of the separate DVCRC_InviteTimeout table entry, but
                    // Code stays DVCRC_InviteFailed. Checks based on Code therefore will not see
                    // it as an invite timeout.
                    case 408:
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = Assets.Properties.Resources.DVCRC_InviteTimeout_Text, // RequestTimeout or InviteTimeout
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    // 404 and 604 share one wrong-room-ID result, and ResultCode keeps which of
                    // the two arrived.
                    case 404:
                    case 604:
                    {
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = Assets.Properties.Resources.SipResultCode_WrongRoomId_Text, // NotFound or DoesNotExistAnywhere
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    }
                    // A 420 answer gets its own bad-extension message; no warning or mode input is
                    // read.
                    case 420:
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = Assets.Properties.Resources.SipResultCode_BadExtension_Text,
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    // 600 and 603 both produce the same call-rejected result, with ResultCode
                    // telling them apart.
                    case 600:
                    case 603: // Decline
                    {
                        return new Cause(true)
                        {
                            Severity = Assets.Properties.Resources.Warning_Caption_Text,
                            Message = Assets.Properties.Resources.SipResultCode_CallRejected_Text,
                            Code = (int)DVCallReasonCode.DVCRC_InviteFailed,
                            ResultCode = sipResultCode
                        };
                    }
                    // Any other status, such as 500, leaves the switch without returning and is
                    // resolved through the table below, like a non-invite code.
                    default:
                        break;
                }
            }

            // Unlisted enum values, including numbers cast to DVCallReasonCode that name no
            // member, take the Unknown entry instead of raising KeyNotFoundException.
            if (!_descr.ContainsKey(reasonCode))
            {
                // The fallback's Code is the Unknown entry's own value, so the caller cannot
                // recover which reasonCode was passed in.
                return _descr[DVCallReasonCode.DVCRC_Unknown];
            }

            // The returned object is the shared table instance, and its ResultCode is left at 0.
            // Example: DVCRC_InviteFailed with status 500 yields the abnormal-termination caption,
            // the generic invite-failed text and ResultCode 0, so the 500 is not carried.
            return _descr[reasonCode];
        }

        /// <summary>
        /// Dictionary with cause text for <see cref="DVCallReasonCode"/> values.
        /// </summary>
        private static IReadOnlyDictionary<DVCallReasonCode, ICause> _descr = new Dictionary<DVCallReasonCode, ICause>()
        {
            { DVCallReasonCode.DVCRC_Success, new Cause(false) { Severity = "", Message = Assets.Properties.Resources.DVCRC_Success_Text, Code = (int)DVCallReasonCode.DVCRC_Success} },
            { DVCallReasonCode.DVCRC_StillActive, new Cause(true) { Severity = Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_StillActive_Text, Code = (int)DVCallReasonCode.DVCRC_StillActive} },
            { DVCallReasonCode.DVCRC_InviteRejected, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_InviteRejected_Text, Code = (int)DVCallReasonCode.DVCRC_InviteRejected} },
            { DVCallReasonCode.DVCRC_InviteTimeout, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_InviteTimeout_Text, Code = (int)DVCallReasonCode.DVCRC_InviteTimeout} },
            { DVCallReasonCode.DVCRC_InviteFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_InviteFailed_Text, Code = (int)DVCallReasonCode.DVCRC_InviteFailed} },
            { DVCallReasonCode.DVCRC_NoConnection, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoConnection_Text, Code = (int)DVCallReasonCode.DVCRC_NoConnection} },
            { DVCallReasonCode.DVCRC_InsufficientBandwidth, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_InsufficientBandwidth_Text, Code = (int)DVCallReasonCode.DVCRC_InsufficientBandwidth} },
            { DVCallReasonCode.DVCRC_CallToSelfRefused, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_CallToSelfRefused_Text, Code = (int)DVCallReasonCode.DVCRC_CallToSelfRefused} },
            { DVCallReasonCode.DVCRC_DNSLookupFailed, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_DNSLookupFailed_Text, Code = (int)DVCallReasonCode.DVCRC_DNSLookupFailed} },
            { DVCallReasonCode.DVCRC_TransferReferTimeout, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferReferTimeout_Text, Code = (int)DVCallReasonCode.DVCRC_TransferReferTimeout} },
            { DVCallReasonCode.DVCRC_TransferReferFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferReferFailed_Text, Code = (int)DVCallReasonCode.DVCRC_TransferReferFailed} },
            { DVCallReasonCode.DVCRC_TransferReferDeclined, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferReferDeclined_Text, Code = (int)DVCallReasonCode.DVCRC_TransferReferDeclined} },
            { DVCallReasonCode.DVCRC_TransferBusy, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferBusy_Text, Code = (int)DVCallReasonCode.DVCRC_TransferBusy} },
            { DVCallReasonCode.DVCRC_TransferNoAnswer, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferNoAnswer_Text, Code = (int)DVCallReasonCode.DVCRC_TransferNoAnswer} },
            { DVCallReasonCode.DVCRC_TransferHoldFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferHoldFailed_Text, Code = (int)DVCallReasonCode.DVCRC_TransferHoldFailed} },
            { DVCallReasonCode.DVCRC_TransferResumeFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_TransferResumeFailed_Text, Code = (int)DVCallReasonCode.DVCRC_TransferResumeFailed} },
            { DVCallReasonCode.DVCRC_NoMediaFlow, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_NoMediaFlow_Text, Code = (int)DVCallReasonCode.DVCRC_NoMediaFlow} },
            { DVCallReasonCode.DVCRC_AudioDeviceFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_AudioDeviceFailed_Text, Code = (int)DVCallReasonCode.DVCRC_AudioDeviceFailed} },
            { DVCallReasonCode.DVCRC_ProxyIsNotSecure, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ProxyIsNotSecure_Text, Code = (int)DVCallReasonCode.DVCRC_ProxyIsNotSecure} },
            { DVCallReasonCode.DVCRC_SecureConnectionDisabled, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_SecureConnectionDisabled_Text, Code = (int)DVCallReasonCode.DVCRC_SecureConnectionDisabled} },
            { DVCallReasonCode.DVCRC_SetupFailed, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_SetupFailed_Text, Code = (int)DVCallReasonCode.DVCRC_SetupFailed} },
            { DVCallReasonCode.DVCRC_InvalidTransportType, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_InvalidTransportType_Text, Code = (int)DVCallReasonCode.DVCRC_InvalidTransportType} },
            { DVCallReasonCode.DVCRC_HardwareEncoderLost, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_HardwareEncoderLost_Text, Code = (int)DVCallReasonCode.DVCRC_HardwareEncoderLost} },
            { DVCallReasonCode.DVCRC_ICEProbingFailed, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ICEProbingFailed_Text, Code = (int)DVCallReasonCode.DVCRC_ICEProbingFailed} },
            { DVCallReasonCode.DVCRC_BandwidthManagementRestricted, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_BandwidthManagementRestricted_Text, Code = (int)DVCallReasonCode.DVCRC_BandwidthManagementRestricted} },
            { DVCallReasonCode.DVCRC_SingleParticipantTerminatedByTimeout, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_SingleParticipantTerminatedByTimeout_Text, Code = (int)DVCallReasonCode.DVCRC_SingleParticipantTerminatedByTimeout} },
            { DVCallReasonCode.DVCRC_ParticipantTerminatedByHost, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ParticipantTerminatedByHost_Text, Code = (int)DVCallReasonCode.DVCRC_ParticipantTerminatedByHost} },
            { DVCallReasonCode.DVCRC_ConferenceTerminatedByHost, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ConferenceTerminatedByHost_Text, Code = (int)DVCallReasonCode.DVCRC_ConferenceTerminatedByHost} },
            { DVCallReasonCode.DVCRC_ConferenceHostHasNotArrived, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ConferenceHostHasNotArrived_Text, Code = (int)DVCallReasonCode.DVCRC_ConferenceHostHasNotArrived} },
            { DVCallReasonCode.DVCRC_ConferenceHostLeftConference, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ConferenceHostLeftConference_Text, Code = (int)DVCallReasonCode.DVCRC_ConferenceHostLeftConference} },
            { DVCallReasonCode.DVCRC_ConferenceHostMessageTimeout, new Cause(true) { Severity =  Assets.Properties.Resources.AbnormalCallTermination_Caption_Text, Message = Assets.Properties.Resources.DVCRC_ConferenceHostMessageTimeout_Text, Code = (int)DVCallReasonCode.DVCRC_ConferenceHostMessageTimeout} },
            { DVCallReasonCode.DVCRC_Unknown, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVCRC_Unknown_Text, Code = 33} },
        };
    }
}

/*
 * Lists the reason codes the media engine reports for conference connection attempts. The codes
 * fall into numeric bands: 0 to 24 for success and errors in the connection steps, 200 to 220 for
 * conference results, and 400 to 413 for system status and invalid device or call identifiers.
 * TypeIdentifier links the enum to the engine's same-named COM type.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVConferenceConnectionReasonCode")]
    public enum DVConferenceConnectionReasonCode
    {
        /// <summary>
        /// Zero is success, 1 is the generic error, and specific errors follow from 2 upward.
        /// </summary>
        DVCCRC_Success = 0,
        DVCCRC_Err = 1,
        DVCCRC_Err_IncomingInviteAcceptFailed = 2,
        DVCCRC_Err_AddUserFailed = 3,
        DVCCRC_Err_ConferenceInfoSubscriptionFailed = 4,
        DVCCRC_Err_OutgoingCallFailed = 5,
        DVCCRC_Err_CallLocalHoldFailedDuringDualTransfer = 6,
        DVCCRC_Err_ObtainingConferenceProvisioningDataFailed = 7,
        DVCCRC_Err_ParticipantInvitationFailedDuringDualTransfer = 8,
        DVCCRC_Err_HWNotInitOrFailedDuringMakingConferenceCall = 9,
        DVCCRC_Err_Unauthorized = 10,
        DVCCRC_Err_IncomingInviteCanceled = 11,
        DVCCRC_Err_SystemRequestFailed = 12,
        DVCCRC_Err_GetCSTAFeaturesFailed = 13,
        DVCCRC_Err_MakeConnectionFailed = 14,
        DVCCRC_Err_MonitorStartFailed = 15,
        DVCCRC_Err_MonitorStopFailed = 16,
        DVCCRC_Err_CreatingCSTASessionForCallFailed = 17,
        DVCCRC_Err_CallAnswerFailed = 18,
        DVCCRC_Err_UnexpectedResponse = 19,
        DVCCRC_Err_ConnectingToConferenceFailed = 20,
        /// <summary>
        /// ForceDisconnect sits inside the error band but has no Err_ prefix, and neither do values
        /// 23 and 24.
        /// </summary>
        DVCCRC_ForceDisconnect = 21,
        DVCCRC_Err_InvalidCallState = 22,
        DVCCRC_ConferenceDoesntExist = 23,
        DVCCRC_Forbidden = 24,
        /// <summary>
        /// The 200 band starts here. The numbering skips 204, so these values are not a contiguous
        /// range and cannot be iterated or used as an index by arithmetic.
        /// </summary>
        DVCCRC_AnonymousUsersNotAllowed = 200,
        DVCCRC_ConferenceExistsAlready = 201,
        DVCCRC_EntitySettingsTooLarge = 202,
        DVCCRC_FederatedUsersNotAllowed = 203,
        DVCCRC_InvalidAdmissionPolicy = 205,
        DVCCRC_InvalidEncryptionKeyUsed = 206,
        DVCCRC_InvalidConferenceId = 207,
        DVCCRC_InvalidExpiryTime = 208,
        DVCCRC_InvalidPasscode = 209,
        DVCCRC_InvalidRole = 210,
        DVCCRC_InvalidUserEntity = 211,
        DVCCRC_MaxMeetingSizeExceeded = 212,
        DVCCRC_McuTypeNotAvailable = 213,
        DVCCRC_MaxConferencesExceeded = 214,
        DVCCRC_NotificationDataTooLarge = 215,
        DVCCRC_OrganizerRoamingDataTooLarge = 216,
        DVCCRC_InvalidVersion = 217,
        DVCCRC_ActiveMediaDeletionForbidden = 218,
        DVCCRC_OtherFailure = 219,
        DVCCRC_PstnBridgeNotEnabled = 220,
        /// <summary>
        /// The 400 band starts here: 400 to 405 name system status conditions, and 406 onward name
        /// unsupported services, privilege violations and invalid device, call or monitor
        /// identifiers.
        /// </summary>
        DVCCRC_SystemStatusIsDisabled = 400,
        DVCCRC_SystemStatusIsPartiallyDisabled = 401,
        DVCCRC_SystemStatusIsInitializing = 402,
        DVCCRC_SystemStatusIsMessagesLost = 403,
        DVCCRC_SystemStatusIsOverloadImminent = 404,
        DVCCRC_SystemStatusIsOverloadReached = 405,
        DVCCRC_ServiceNotSupported = 406,
        DVCCRC_InvalidDeviceId = 407,
        DVCCRC_InvalidDeviceState = 408,
        DVCCRC_PrivilegeViolationSpecifiedDevice = 409,
        DVCCRC_InvalidMonitorCrossRefId = 410,
        DVCCRC_InvalidCallId = 411,
        DVCCRC_InvalidCalledDeviceId = 412,
        DVCCRC_InvalidCallingDeviceId = 413
    }
}

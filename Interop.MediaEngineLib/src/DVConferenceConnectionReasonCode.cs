/*
 * Conference connection outcomes in three bands: client-side codes 0–24, service responses from
 * 200 and system or device errors from 400. Within each band, values count up by one from the
 * band's first explicit value, so member order fixes the numbers.
 */
namespace MediaEngineLib
{
	public enum DVConferenceConnectionReasonCode
	{
		DVCCRC_Success,
		DVCCRC_Err,
		DVCCRC_Err_IncomingInviteAcceptFailed,
		DVCCRC_Err_AddUserFailed,
		DVCCRC_Err_ConferenceInfoSubscriptionFailed,
		DVCCRC_Err_OutgoingCallFailed,
		DVCCRC_Err_CallLocalHoldFailedDuringDualTransfer,
		DVCCRC_Err_ObtainingConferenceProvisioningDataFailed,
		DVCCRC_Err_ParticipantInvitationFailedDuringDualTransfer,
		DVCCRC_Err_HWNotInitOrFailedDuringMakingConferenceCall,
		DVCCRC_Err_Unauthorized,
		DVCCRC_Err_IncomingInviteCanceled,
		DVCCRC_Err_SystemRequestFailed,
		DVCCRC_Err_GetCSTAFeaturesFailed,
		DVCCRC_Err_MakeConnectionFailed,
		DVCCRC_Err_MonitorStartFailed,
		DVCCRC_Err_MonitorStopFailed,
		DVCCRC_Err_CreatingCSTASessionForCallFailed,
		DVCCRC_Err_CallAnswerFailed,
		DVCCRC_Err_UnexpectedResponse,
		DVCCRC_Err_ConnectingToConferenceFailed,
		DVCCRC_ForceDisconnect,
		DVCCRC_Err_InvalidCallState,
		DVCCRC_ConferenceDoesntExist,
		DVCCRC_Forbidden,
		/// <summary>
		/// Restarts numbering at 200, so ConferenceExistsAlready is 201 and
		/// FederatedUsersNotAllowed is 203.
		/// </summary>
		DVCCRC_AnonymousUsersNotAllowed = 200,
		DVCCRC_ConferenceExistsAlready,
		DVCCRC_EntitySettingsTooLarge,
		DVCCRC_FederatedUsersNotAllowed,
		/// <summary>
		/// Set explicitly to 205, which leaves 204 without a member. The members after it continue
		/// from 206 up to PstnBridgeNotEnabled=220.
		/// </summary>
		DVCCRC_InvalidAdmissionPolicy = 205,
		DVCCRC_InvalidEncryptionKeyUsed,
		DVCCRC_InvalidConferenceId,
		DVCCRC_InvalidExpiryTime,
		DVCCRC_InvalidPasscode,
		DVCCRC_InvalidRole,
		DVCCRC_InvalidUserEntity,
		DVCCRC_MaxMeetingSizeExceeded,
		DVCCRC_McuTypeNotAvailable,
		DVCCRC_MaxConferencesExceeded,
		DVCCRC_NotificationDataTooLarge,
		DVCCRC_OrganizerRoamingDataTooLarge,
		DVCCRC_InvalidVersion,
		DVCCRC_ActiveMediaDeletionForbidden,
		DVCCRC_OtherFailure,
		DVCCRC_PstnBridgeNotEnabled,
		/// <summary>
		/// Restarts at 400 and runs to InvalidCallingDeviceId=413. These numbers differ from
		/// same-named members of DVConferenceControlReasonCode: InvalidDeviceId is 407 here but 401
		/// there.
		/// </summary>
		DVCCRC_SystemStatusIsDisabled = 400,
		DVCCRC_SystemStatusIsPartiallyDisabled,
		DVCCRC_SystemStatusIsInitializing,
		DVCCRC_SystemStatusIsMessagesLost,
		DVCCRC_SystemStatusIsOverloadImminent,
		DVCCRC_SystemStatusIsOverloadReached,
		DVCCRC_ServiceNotSupported,
		DVCCRC_InvalidDeviceId,
		DVCCRC_InvalidDeviceState,
		DVCCRC_PrivilegeViolationSpecifiedDevice,
		DVCCRC_InvalidMonitorCrossRefId,
		DVCCRC_InvalidCallId,
		DVCCRC_InvalidCalledDeviceId,
		DVCCRC_InvalidCallingDeviceId
	}
}

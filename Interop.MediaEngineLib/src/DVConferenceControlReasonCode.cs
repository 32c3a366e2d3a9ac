/*
 * Conference control result codes in three bands, 0–3, 200–201 and 400–411, each counting up from
 * its explicit start. Same-named members do not share values with
 * DVConferenceConnectionReasonCode.
 */
namespace MediaEngineLib
{
	public enum DVConferenceControlReasonCode
	{
		DVCCLRC_Success,
		DVCCLRC_Err,
		DVCCLRC_Err_UnexpectedResponse,
		DVCCLRC_Err_Unauthorized,
		DVCCLRC_OtherFailure = 200,
		DVCCLRC_ConferenceDoesntExist,
		DVCCLRC_InvalidDeviceState = 400,
		DVCCLRC_InvalidDeviceId,
		DVCCLRC_InvalidCallId,
		DVCCLRC_InvalidCalledDeviceId,
		DVCCLRC_InvalidCallingDeviceId,
		DVCCLRC_InvalidMonitorCrossRefId,
		DVCCLRC_ServiceNotSupported,
		DVCCLRC_PrivilegeViolationSpecifiedDevice,
		DVCCLRC_InvalidParameterValue,
		DVCCLRC_Err_ModifyVideoLayoutFailed,
		DVCCLRC_InvalidRoomNumber,
		DVCCLRC_InvalidPinCode
	}
}

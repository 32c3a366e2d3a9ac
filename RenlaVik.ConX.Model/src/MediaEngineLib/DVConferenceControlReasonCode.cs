/*
 * Lists the results of conference control requests reported by the engine, banded like the
 * connection reason codes: low values, then the 200s and 400s.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVConferenceControlReasonCode")]
    public enum DVConferenceControlReasonCode
    {
        DVCCLRC_Success = 0,
        DVCCLRC_Err = 1,
        DVCCLRC_Err_UnexpectedResponse = 2,
        DVCCLRC_Err_Unauthorized = 3,
        DVCCLRC_OtherFailure = 200,
        DVCCLRC_ConferenceDoesntExist = 201,
        /// <summary>
        /// This 400 band numbers its members differently from DVConferenceConnectionReasonCode, for
        /// example InvalidDeviceState is 400 here and 408 there, so values cannot be cast between
        /// the two enums.
        /// </summary>
        DVCCLRC_InvalidDeviceState = 400,
        DVCCLRC_InvalidDeviceId = 401,
        DVCCLRC_InvalidCallId = 402,
        DVCCLRC_InvalidCalledDeviceId = 403,
        DVCCLRC_InvalidCallingDeviceId = 404,
        DVCCLRC_InvalidMonitorCrossRefId = 405,
        DVCCLRC_ServiceNotSupported = 406,
        DVCCLRC_PrivilegeViolationSpecifiedDevice = 407,
        DVCCLRC_InvalidParameterValue = 408,
        DVCCLRC_Err_ModifyVideoLayoutFailed = 409,
        DVCCLRC_InvalidRoomNumber = 410,
        DVCCLRC_InvalidPinCode = 411
    }
}

/*
 * Outcome codes for participant and conference operations in three numbered blocks: general and
 * per-action errors from 0, conference and user results from 200, and device or call errors from
 * 400. The numeric value is what crosses COM, so reordering or inserting members changes what
 * existing values mean.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
   [ComVisible(true)]
   [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
   public enum DVParticipantReasonCode
   {
        /// <summary>
        /// Members in this block count up from 0 with no explicit values, so
        /// DVPRC_Err_SetLanguageFailed is 25, and inserting a member here shifts every later code
        /// in the block.
        /// </summary>
        DVPRC_Success,
        DVPRC_Err,
        DVPRC_Err_ParticipantInvitationFailed,
        DVPRC_Err_UnexpectedResponse,
        DVPRC_Err_CallLocalHoldFailedDuringTransfer,
        DVPRC_Err_Unauthorized,
        DVPRC_Err_HangupParticipantFailed,
        DVPRC_Err_HoldParticipantFailed,
        DVPRC_Err_ResumeParticipantFailed,
        DVPRC_Err_MuteParticipantFailed,
        DVPRC_Err_CallTransferFailed,
        DVPRC_Err_CallDualTransferFailed,
        DVPRC_Err_Declined,
        DVPRC_Err_ForceDisconnect,
        DVPRC_Err_HideSelfVideoFailed,
        DVPRC_Err_ShowSelfVideoFailed,
        DVPRC_Err_StartVideoBroadcastFailed,
        DVPRC_Err_StopVideoBroadcastFailed,
        DVPRC_Err_ModifyVideoLayoutFailed,
        DVPRC_Err_ModifyVideoLayoutPaneFailed,
        DVPRC_Err_MuteNotificationFailed,
        DVPRC_Err_ParticipantTaggingFailed,
        DVPRC_Err_ClickFailed,
        DVPRC_Err_ActiveSpeakerHighlightingFailed,
        DVPRC_Err_LocalRecordingNotificationFailed,
        DVPRC_Err_SetLanguageFailed,

        /// <summary>
        /// The explicit 200 restarts numbering, so DVPRC_UserExistsAlready is 201 and DVPRC_Pending
        /// is 213. Values 26 to 199 have no name, and Enum.IsDefined returns false for them.
        /// </summary>
        DVPRC_ConferenceDoesntExist = 200,
        DVPRC_UserExistsAlready,
        DVPRC_UserDoesntExist,
        DVPRC_UserBusy,
        DVPRC_UserNotAnswered,
        DVPRC_UserDeclined,
        DVPRC_UserUnknown,
        DVPRC_OtherFailure,
        DVPRC_ConferenceFull,
        DVPRC_AlreadyGranted,
        DVPRC_IllegalConferenceState,
        DVPRC_EndpointDoesntExist,
        DVPRC_MediaExistsAlready,
        DVPRC_Pending,

        /// <summary>
        /// The explicit 400 starts the last block, which ends with DVPRC_InvalidParameterValue at
        /// 409.
        /// </summary>
        DVPRC_ServiceNotSupported = 400,
        DVPRC_InvalidDeviceId,
        DVPRC_InvalidDeviceState,
        DVPRC_PrivilegeViolationSpecifiedDevice,
        DVPRC_InvalidMonitorCrossRefId,
        DVPRC_InvalidCallId,
        DVPRC_InvalidCalledDeviceId,
        DVPRC_InvalidCallingDeviceId,
        DVPRC_Busy,
        DVPRC_InvalidParameterValue
        }
}

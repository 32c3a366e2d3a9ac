/*
 * Lists the reasons the media engine gives for a call's outcome, linked by TypeIdentifier to the
 * engine's same-named COM type.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVCallReasonCode")]
    public enum DVCallReasonCode
    {
        /// <summary>
        /// The numbers are fixed by the engine, so each member must keep its exact value; inserting
        /// or renumbering members would break the mapping.
        /// </summary>
        DVCRC_Success = 0,
        DVCRC_StillActive = 1,
        DVCRC_InviteRejected = 2,
        DVCRC_InviteTimeout = 3,
        DVCRC_InviteFailed = 4,
        DVCRC_NoConnection = 5,
        DVCRC_InsufficientBandwidth = 6,
        DVCRC_CallToSelfRefused = 7,
        DVCRC_DNSLookupFailed = 8,
        /// <summary>
        /// Values 9 through 15 cover the steps of a call transfer, from the refer request through
        /// busy and no answer to failed hold or resume.
        /// </summary>
        DVCRC_TransferReferTimeout = 9,
        DVCRC_TransferReferFailed = 10,
        DVCRC_TransferReferDeclined = 11,
        DVCRC_TransferBusy = 12,
        DVCRC_TransferNoAnswer = 13,
        DVCRC_TransferHoldFailed = 14,
        DVCRC_TransferResumeFailed = 15,
        DVCRC_NoMediaFlow = 16,
        DVCRC_AudioDeviceFailed = 17,
        DVCRC_ProxyIsNotSecure = 18,
        DVCRC_SecureConnectionDisabled = 19,
        DVCRC_SetupFailed = 20,
        DVCRC_InvalidTransportType = 21,
        DVCRC_HardwareEncoderLost = 22,
        DVCRC_ICEProbingFailed = 23,
        DVCRC_BandwidthManagementRestricted = 24,
        DVCRC_DomainRestricted = 25,
        DVCRC_Redirected = 26,
        DVCRC_SingleParticipantTerminatedByTimeout = 27,
        DVCRC_ParticipantTerminatedByHost = 28,
        DVCRC_ConferenceTerminatedByHost = 29,
        DVCRC_ConferenceHostHasNotArrived = 30,
        DVCRC_ConferenceHostLeftConference = 31,
        DVCRC_ConferenceHostMessageTimeout = 32,
        /// <summary>
        /// Unknown is the highest value.
        /// </summary>
        DVCRC_Unknown = 33
    }
}

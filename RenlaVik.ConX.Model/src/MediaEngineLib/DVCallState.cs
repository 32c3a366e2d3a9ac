/*
 * Lists the call states the media engine reports, from idle through preparing, inviting, ringing
 * and accepting, then established, mode changes and transfer, to finished.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVCallState")]
    public enum DVCallState
    {
        DVCS_INVALID = 0,
        DVCS_IDLE = 1,
        DVCS_EARLY_CALL_PREPARING = 2,
        DVCS_CALL_PREPARING = 3,
        DVCS_CALL_INVITING = 4,
        DVCS_CALL_RINGING = 5,
        DVCS_EARLY_RECV_RINGING = 6,
        DVCS_RECV_RINGING = 7,
        DVCS_RECV_PREPARING = 8,
        DVCS_RECV_ACCEPTING = 9,
        DVCS_ESTABLISHED = 10,
        DVCS_MODE_PREPARING = 11,
        DVCS_MODE_OFFERING = 12,
        DVCS_MODE_REPLYING = 13,
        DVCS_TRANSFER_IN_PROGRESS = 14,
        DVCS_TRANSFER_OFFERED = 15,
        DVCS_TRANSFER_ACCEPTED = 16,
        DVCS_FINISHED = 17,
        /// <summary>
        /// DVCS_NUM_STATES equals the number of members above it, which are numbered 0 through 17,
        /// so its value is 18.
        /// </summary>
        DVCS_NUM_STATES = 18
    }
}

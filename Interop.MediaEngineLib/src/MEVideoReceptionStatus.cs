/*
 * Lists video reception states as 32-bit integer codes, with zero standing for good reception.
 */
namespace MediaEngineLib
{
    public enum MEVideoReceptionStatus : int
    {
        MEVRS_GoodReception = 0,
        MEVRS_NoVideoSession = 1,
        MEVRS_VideoCodecMismatch = 2,
        MEVRS_IncomingPacketsBlocked = 3,
        MEVRS_HighPacketLoss = 4,
        MEVRS_IntraFrameMissing = 5,
        MEVRS_Interference = 6,
    }
}

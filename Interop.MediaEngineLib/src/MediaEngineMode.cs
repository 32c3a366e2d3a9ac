/*
 * Enumerates three engine modes as 32-bit integers, with automatic remote mode as zero.
 */
namespace MediaEngineLib
{
    public enum MediaEngineMode : int
    {
        ME_AutomaticRemoteMode = 0,
        ME_ConstrainedLocalModeOnly = 1,
        ME_FullLocalModeOnly = 2,
    }
}

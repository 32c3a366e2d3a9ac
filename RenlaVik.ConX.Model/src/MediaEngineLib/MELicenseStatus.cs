/*
 * Lists license states as enum values numbered from 0: three valid states, two expired states,
 * then missing or invalid and failure.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.MELicenseStatus")]
    public enum MELicenseStatus
    {
        MEL_VALID_PERMANENT_LICENSE,
        MEL_VALID_TIMED_LICENSE,
        MEL_VALID_TRIAL_PERIOD,
        MEL_EXPIRED_TIMED_LICENSE,
        MEL_EXPIRED_TRIAL_PERIOD,
        MEL_MISSING_OR_INVALID_LICENSE,
        MEL_LICENSING_FAILURE
    }
}

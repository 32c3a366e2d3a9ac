/*
 * Lists the engine log levels, numbered implicitly from Fatal at 0 to Trace at 7, so reordering
 * the members would change their values.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVLogLevel")]
    public enum DVLogLevel
    {
        DVLL_Fatal,
        DVLL_Critical,
        DVLL_Error,
        DVLL_Warn,
        DVLL_Notice,
        DVLL_Info,
        DVLL_Debug,
        DVLL_Trace
    }
}

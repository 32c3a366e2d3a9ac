/*
 * Declares a managed-only delegate that matches OnStateChanged's two enum parameters.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IRecordingSessionEvents_OnStateChangedEventHandler([In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
}

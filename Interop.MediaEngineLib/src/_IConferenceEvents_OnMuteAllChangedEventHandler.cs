/*
 * Declares a delegate that mirrors _IConferenceEvents.OnMuteAllChanged, taking the conference, the
 * new mute value and a control reason code, the same argument list as the lock-changed delegate.
 */
namespace MediaEngineLib {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnMuteAllChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] bool newMuteValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
}

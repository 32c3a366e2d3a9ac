/*
 * Declares a delegate that mirrors _IConferenceEvents.OnConferenceLockChanged: conference, new
 * lock value as bool, and a DVConferenceControlReasonCode. Its argument list is the same as the
 * mute-all delegate's.
 */
namespace MediaEngineLib {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnConferenceLockChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] bool newLockValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
}

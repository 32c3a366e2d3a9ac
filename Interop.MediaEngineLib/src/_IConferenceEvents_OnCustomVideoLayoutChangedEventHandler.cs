/*
 * Declares a delegate, hidden from COM, that mirrors
 * _IConferenceEvents.OnCustomVideoLayoutChanged, taking the conference and a control reason code
 * but no layout object.
 */
namespace MediaEngineLib {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnCustomVideoLayoutChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVConferenceControlReasonCode ReasonCode);
}

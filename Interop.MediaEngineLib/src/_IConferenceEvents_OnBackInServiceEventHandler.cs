/*
 * Declares a delegate taking only the conference, matching _IConferenceEvents.OnBackInService;
 * ComVisible false hides it from COM.
 */
namespace MediaEngineLib {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnBackInServiceEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference);
}

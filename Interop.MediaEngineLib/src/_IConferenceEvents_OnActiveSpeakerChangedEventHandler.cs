/*
 * Declares a delegate with the same three arguments as _IConferenceEvents.OnActiveSpeakerChanged:
 * the conference, then the new speaker, then the previous one, each marshaled as a COM interface.
 */
namespace MediaEngineLib {
    
    
    /// <summary>
    /// ComVisible false keeps this delegate out of what COM sees.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnActiveSpeakerChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant ActiveSpeaker, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant prevActiveSpeaker);
}

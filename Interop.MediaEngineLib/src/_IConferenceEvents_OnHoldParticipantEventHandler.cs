/*
 * Declares a delegate with the argument list of _IConferenceEvents.OnHoldParticipant: conference,
 * participant, then a participant reason code.
 */
namespace MediaEngineLib {
    
    
    /// <summary>
    /// OnResumeParticipant has the same argument list, so a method that matches this delegate also
    /// matches that event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnHoldParticipantEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
}

/*
 * Declares a delegate that matches _IConferenceEvents.OnActiveSpeakerHighlightingSettingChanged
 * argument for argument: conference, participant, bool setting and participant reason code.
 */
namespace MediaEngineLib {
    
    
    /// <summary>
    /// Its argument list is identical to that of OnParticipantTaggingSettingChanged in
    /// _IConferenceEvents, so a method that fits one also fits the other.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Conference pConference, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [System.Runtime.InteropServices.InAttribute()] bool newValue, [System.Runtime.InteropServices.InAttribute()] MediaEngineLib.DVParticipantReasonCode ReasonCode);
}

/*
 * Declares the call model's enums and the IAvConversation contract, through which callers drive an
 * audio/video conversation. It offers commands such as Initialize, Accept, Reject, Leave, Escalate
 * and the data-sharing calls, read-only state properties, settable mute switches and video
 * targets, and change events. The enums type the values these members carry, and
 * ConversationStatusCode's numbers are SIP response codes. The data-sharing methods take ITarget
 * values like those built by Targets, and the LowLevel members expose MediaEngineLib call,
 * conference and media-control objects directly.
 */
using System;
using System.Collections.Generic;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Unknown comes first, so it is the value (0) of a ConversationState field never assigned.
    /// </summary>
    public enum ConversationState
    {
        Unknown,
        InitializationPending,           // Waiting to initialize
        AcceptPending,                   // Waiting to accept
        Initializing,                    // Initializing call
        Accepting,                       // Accepting call
        Connecting,                      // Connecting call
        Established,                     // Call now established
        Escalating,                      // Adding audio or video to a call
        ActiveConference,                // Ready to add a conference
        Terminating,                     // Leaving the call
        Finished                         // No Connections for call
    }

    /// <summary>
    /// Unknown is first here as well, so an unset ConversationStateEx reads Unknown.
    /// </summary>
    public enum ConversationStateEx
    {
        Unknown,
        AcceptingEx,
        ConnectingEx,
        EstablishedEx,
        EstablishedOnHoldEx,
        EndedEx
    }

    /// <summary>
    /// Explicit values fix the integers these members convert to, so reordering the members would
    /// not change them; Inactive (0) is the default.
    /// </summary>
    public enum DataSharingState
    {
        Inactive = 0,
        Active = 1,
        Starting = 2,
        Stopping = 3
    }

    public enum DataSharingType
    {
        Unknown = 0,
        Incoming = 1,
        Outgoing = 2
    }

    /// <summary>
    /// Only Unknown has an explicit value and the rest count up from it, so Excluded is 5.
    /// </summary>
    public enum CameraStatus
    {
        Unknown = 0,
        Unavailable,
        Active,
        InUseByAnotherProcess,
        Inoperable,
        Excluded
    }

    /// <summary>
    /// The numbers are SIP response codes, and since 0 is not among them, a default
    /// ConversationStatusCode matches no named member.
    /// </summary>
    public enum ConversationStatusCode
    {
        Forbidden = 403,
        BusyHere = 486,
        BusyEverywhere = 600,
        Decline = 603
    }

    /// <summary>
    /// Members are numbered by position, so Unknown is 6 and Grid is 7; inserting a member before
    /// Grid would change the value of any stored or cast Grid.
    /// </summary>
    public enum ConversationVideoLayouts
    {
        Auto,
        OneParty,
        OnePartyWithPriview,
        FourParty,
        OnePartyWithThreeBelow,
        OnePartyPlusFive,
        Unknown,
        Grid
    }

    public interface IAvConversation : IDisposable
    {
        /// <summary>
        /// Every event is a plain EventHandler, so any detail beyond sender and EventArgs must come
        /// from the EventArgs' runtime type or from members of the sender.
        /// </summary>
        event EventHandler LowLevelStateChangedEvent;
        event EventHandler StateChangedEvent;
        event EventHandler StateExChangedEvent;

        event EventHandler HoldStateChangedEvent;
        event EventHandler OutgoingDataSharingStateChangedEvent;
        event EventHandler IncomingDataSharingStateChangedEvent;
        event EventHandler DataSharingTargetChangedEvent;

        event EventHandler CameraStatusChangedEvent;

        event EventHandler CallDurationChangedEvent;

        event EventHandler CalledIntoConferenceEvent;

        event EventHandler ParticipantCreatedEvent;
        event EventHandler ParticipantRemovedEvent;

        event EventHandler ParticipantConnectedToConferenceEvent;
        event EventHandler ParticipantLeaveConferenceEvent;

        event EventHandler ActiveSpeakerChangedEvent;

        event EventHandler InVideoStateChangedEvent;

        event EventHandler OutVideoStateChangedEvent;

        event EventHandler OutTextStateChangedEvent;

        event EventHandler InTextStateChangedEvent;

        event EventHandler MicStateChangedEvent;

        event EventHandler MuteAllChangedEvent;
        event EventHandler LockChangedEvent;

        event EventHandler MicUnmuteParticipantByHostEvent;
        event EventHandler MicMuteParticipantByHostEvent;

        event EventHandler IncomingMsgEvent;         // Event for Incoming Msg
        event EventHandler EditMsgEvent;             // Event for Msg Edit Event From ISIP

        event EventHandler PendingUserActionEvent;
        event EventHandler UserActionCompleteEvent;

        event EventHandler PresenterChangedEvent;

        event EventHandler StatsReportUpdatedEvent;
        
        void Initialize();
        void Accept(bool asAudioOnly);
        /// <summary>
        /// The code is one of the SIP responses listed in ConversationStatusCode.
        /// </summary>
        void Reject(ConversationStatusCode code);
        void Leave();

        void Escalate();

        /// <summary>
        /// Start and Continue come in pairs split by target kind: Targets.Monitors yields
        /// TargetType.Monitor targets, and Targets.Applications yields AppTarget instances.
        /// </summary>
        void StartMonitorDataSharing(ITarget t);
        void StartApplicationDataSharing(ITarget t);

        void ContinueMonitorDataSharing(ITarget t);
        void ContinueApplicationDataSharing(ITarget t);

        void StopDataSharing();

        void ReleasePreview();

        /// <summary>
        /// Takes the MediaEngineLib layout type directly, not the ConversationVideoLayouts enum
        /// declared above.
        /// </summary>
        void SetVideoLayoutMode(MediaEngineLib.DVConferenceVideoLayoutMode mode);

        IList<IAvParticipant> FetchAllParticipants();

        void MuteAll();

        void UnmuteAll();

        void SetVideoMode(bool outVideo, bool inVideo);

        int SendMsg(string textMeassage);

        IAvMediaStatsReport QueryMediaStatsReport();

        void ConferenceSetParticipantLanguage(string uri, string name, string language);

        void SetSpeakerHighlightSetting(bool isOn);

        bool ParticipantTaggingSetting { get; set; }

        /// <summary>
        /// Has the same MediaEngineLib type as LowLevelConference below.
        /// </summary>
        MediaEngineLib.Conference Conference { get; }

        // Remote Participant's DisplayName. If not available, the SIP URI of the remote participant is returned.
        string RemoteDisplayName { get; }    
        
        bool IsAllMuted { get; }

        bool CanMuteAll { get; }

        bool CanUnmuteAll { get; }

        bool CanMuteOtherParticipant { get; }

        bool CanUnmuteOtherParticipant { get; }

        TimeSpan CallDuration { get; }

        bool CanEscalate { get; }

        string TargetUri { get; }

        ConversationState State { get; }

        ConversationStateEx StateEx { get; }

        bool IsOnHold { get; }

        bool IsLocked { get; }

        bool IsSTTEnabled { get; }

        DataSharingState IncomingDataSharingState { get; }

        DataSharingState OutgoingDataSharingState { get; }

        ITarget DataSharingTarget { get; }

        IList<IAvParticipant> ConnectedParticipants { get; }

        IAvParticipant SelfParticipant { get; }

        /// <summary>
        /// The three video targets are settable, so callers assign the IAvD3DTexture instances,
        /// each exposing a D3DImage VideoSource.
        /// </summary>
        IAvD3DTexture MainVideoTarget { get; set; }

        IAvD3DTexture PreviewVideoTarget { get; set; }

        IAvD3DTexture DataSharingVideoTarget { get; set; }

        MediaEngineLib.Call LowLevelCall { get; }

        MediaEngineLib.Conference LowLevelConference { get; }

        MediaEngineLib.MediaControls LowLevelMediaControles { get; }

        bool SpeakerMute { get; set; }

        bool MicMute { get; set; }

        bool CamMute { get; set; }

        bool StartCallsWithVideoMuteOn { get; set; }

        /// <summary>
        /// These reason codes sit beside the IncomingDataSharingState and OutgoingDataSharingState
        /// properties above.
        /// </summary>
        MediaEngineLib.DVPresentationReasonCode IncomingDataSharingCode { get; }

        MediaEngineLib.DVPresentationReasonCode OutgoingDataSharingCode { get; }

        int ResultCode { get; }

        int SipInviteWarningCode { get; }

        string SipInviteWarningMessage { get; }

        CameraStatus CameraStatus { get; }

        PhoneMode ConversationPhoneMode { get; }

        bool IsAudioOnly { get; }

        bool HasVideo { get; }

        bool HasInVideo { get; }

        bool HasOutVideo { get; }

        bool HasInText { get; }

        bool HasOutText { get; }

        string GuestPin { get; }

        string SelfViewVideoTargetKey { get; }
    }
}

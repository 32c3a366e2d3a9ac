/*
 * Wraps one engine call, and any conference it joins, as a conversation for the UI. It drives the
 * call through invite, answer, refuse, hang-up, video re-offers, presentations and mutes, and
 * turns the engine's reports into its own state and events. Engine callbacks only capture their
 * arguments and queue work on the dispatcher. There, OnCallState maps engine states onto
 * ConversationState, derives ConversationStateEx and the media flags, and raises events only on
 * real changes. A one-second timer started at first establishment reports duration and statistics.
 * Release, reached on Finished or Dispose, stops the timer and drops every engine subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MediaEngineLib;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// One call, and the conference behind it when the call leads into one. The engine reports on
    /// its own threads; every report is passed to the dispatcher, so all events of a conversation
    /// are raised on the dispatcher's thread, in the engine's order. Once the call has finished
    /// the conversation lets go of the engine's events.
    /// </summary>
    public class AvConversation : IAvConversation
    {
        #region Constructors

        /// <summary>
        /// An outgoing call, placed by Initialize.
        /// </summary>
        public AvConversation(System.Windows.Threading.Dispatcher disp, ILogger logger, Endpoint endpoint, Call call,
            string userName, string uri, bool autoEscalation, bool audioOnly)
            : this(disp, logger, endpoint, call, null, userName, ConversationState.InitializationPending)
        {
            // Kept for the log line in Initialize and for TargetUri. An incoming call reads it
            // from the call info instead.
            _targetUri = uri;
            _isAudioOnly = audioOnly;
            // An audio-only call neither offers nor accepts video. With audioOnly true,
            // AcceptVideo below is false whatever autoEscalation says.
            if (audioOnly)
            {
                _call.OfferVideo = false;
            }
            // Auto escalation lets the far end add video to the call without asking.
            _call.AcceptVideo = autoEscalation && !audioOnly;
        }

        /// <summary>
        /// An incoming call, or an invitation into a conference, waiting for Accept or Reject.
        /// </summary>
        public AvConversation(System.Windows.Threading.Dispatcher disp, ILogger logger, Endpoint endpoint, Call call,
            Conference conference, string acceptAsUserWithName)
            : this(disp, logger, endpoint, call, conference, acceptAsUserWithName, ConversationState.AcceptPending)
        {
            // Without call info the target URI stays null, and GetSafely_RemouteSipUrl is reached
            // only when CallInfo exists.
            _targetUri = call.CallInfo == null ? null : call.CallInfo.GetSafely_RemouteSipUrl();
        }

        /// <summary>
        /// Both public constructors chain here, so the call is already subscribed when their own
        /// bodies adjust its video flags.
        /// </summary>
        private AvConversation(System.Windows.Threading.Dispatcher disp, ILogger logger, Endpoint endpoint, Call call,
            Conference conference, string userName, ConversationState initialState)
        {
            // Every engine report and every event of this class passes through this wrapper around
            // the WPF dispatcher handed in.
            _disp = new Dispatcher(disp);
            _logger = logger;
            _endpoint = endpoint;
            _call = call;
            _userName = userName;
            _state = initialState;
            // A presentation-only SIP compatibility mode makes the conversation ShareAndView, and
            // any other mode gives VideoAndShare. The mode is read once here.
            _conversationPhoneMode = endpoint.Networking.SIPCompatibilityMode == DVSIPCompatibilityMode.DVCM_PresentationOnly
                ? PhoneMode.ShareAndView : PhoneMode.VideoAndShare;
            // A call ID of 7 gives "Conversation_7". The key is readonly, so it keeps the first
            // call's ID even if Accept later swaps the call.
            _selfViewVideoTargetKey = "Conversation_" + call.CallID;

            // Call events are hooked before any action is taken, so the first reports caused by
            // Invite or Answer are heard.
            SubscribeCall(true);
            _endpoint.OnCalledIntoConference += Endpoint_OnCalledIntoConference;
            _endpoint.OnAudioInputMute += Endpoint_OnAudioInputMute;
            _endpoint.OnAudioOutputMute += Endpoint_OnAudioOutputMute;
            // A null conference is accepted here. Such a conversation can still gain one through
            // Endpoint_OnCalledIntoConference.
            AttachConference(conference);
            // Usually the call has no text manager yet. In that case the lookup is retried on
            // every call state and before each message is sent.
            AttachTextManager();
        }

        #endregion

        #region Actions

        public void Initialize()
        {
            _logger.Info($"AvConversation.Initialize() - {_targetUri}");
            // The user name goes into the endpoint's SIP settings before the invite is sent. A
            // null or empty name leaves those settings unchanged.
            ApplyUserName();
            _call.Invite();
        }

        public void Accept(bool asAudioOnly)
        {
            _logger.Info($"AvConversation.Accept(asAudioOnly: {asAudioOnly})");
            // With a conference this flag is only recorded. The video flags are set on the call
            // only in the branch without a conference.
            _isAudioOnly = asAudioOnly;
            ApplyUserName();

            if (_conference != null)
            {
                // Accepting the conference invitation may hand back a different call from the one
                // this conversation was built on, or null.
                var call = _conference.Accept();
                if (call != null && call.CallID != _call.CallID)
                {
                    // Unsubscribe before replacing _call, because SubscribeCall always acts on the
                    // current field. Reversing the order would leave the handlers on the old call
                    // and none on the new one.
                    SubscribeCall(false);
                    _call = call;
                    SubscribeCall(true);
                }
            }
            else
            {
                // Both video flags follow the choice, so an audio-only answer neither offers nor
                // accepts video.
                _call.AcceptVideo = !asAudioOnly;
                _call.OfferVideo = !asAudioOnly;
                _call.Answer();
            }
        }

        public void Reject(ConversationStatusCode code)
        {
            _logger.Info($"AvConversation.Reject({code})");

            if (_conference != null)
            {
                // When there is a conference, the conference is rejected and the status code is
                // not passed on.
                _conference.Reject();
            }
            else
            {
                // The status code reaches the engine as its integer value.
                _call.Refuse((int)code);
            }
        }

        public void Leave()
        {
            _logger.Info("AvConversation.Leave()");
            // Terminating is queued before the hang-up, so on the dispatcher it comes ahead of the
            // Finished report that follows. If the call has already finished, SetState ignores it.
            // StateEx is not changed by Terminating.
            _disp.BeginInvoke(() => SetState(ConversationState.Terminating, DVCallReasonCode.DVCRC_Success));

            if (_conference != null)
            {
                _conference.Leave();
            }
            else
            {
                _call.Hangup();
            }
        }

        /// <summary>
        /// Adds video to an audio call.
        /// </summary>
        public void Escalate()
        {
            // Video is enabled in both directions and re-offered at once. The state moves through
            // Escalating as the engine reports the mode change.
            _isAudioOnly = false;
            _call.OfferVideo = true;
            _call.AcceptVideo = true;
            SetVideoMode(true, true);
        }

        public void SetVideoMode(bool outVideo, bool inVideo)
        {
            // Directions combine into one mode: out only gives SENDONLY, in only gives RECVONLY,
            // both give SENDRECV, and neither gives INACTIVE.
            var mode = outVideo && inVideo ? DVMediaMode.DVMM_SENDRECV
                : outVideo ? DVMediaMode.DVMM_SENDONLY
                : inVideo ? DVMediaMode.DVMM_RECVONLY
                : DVMediaMode.DVMM_INACTIVE;

            _call.AllowedVideoMode = mode;
            // The new mode takes effect only through the re-invite. Media flags and events update
            // when the engine reports back.
            _call.Reinvite();
        }

        public void StartMonitorDataSharing(ITarget t)
        {
            // The target is stored before the engine starts, so the state events that follow can
            // carry it. It is cleared when outgoing sharing reports Inactive.
            _dataSharingTarget = t;
            // Monitors are addressed by a 32-bit id, while windows, below, use a 64-bit one.
            _call.OutgoingPresentation.StartMonitorPresentation(t.Id.ToInt32());
        }

        public void StartApplicationDataSharing(ITarget t)
        {
            _dataSharingTarget = t;
            _call.OutgoingPresentation.StartWindowPresentation(t.Id.ToInt64());
        }

        public void ContinueMonitorDataSharing(ITarget t)
        {
            // The engine switches source first. The stored target then changes at once, and its
            // change event is raised later on the dispatcher.
            _call.OutgoingPresentation.ContinueMonitorPresentation(t.Id.ToInt32());
            ChangeDataSharingTarget(t);
        }

        public void ContinueApplicationDataSharing(ITarget t)
        {
            _call.OutgoingPresentation.ContinueWindowPresentation(t.Id.ToInt64());
            ChangeDataSharingTarget(t);
        }

        public void StopDataSharing()
        {
            // Only the engine is asked here. The state and the stored target change when the
            // engine reports Inactive.
            _call.OutgoingPresentation.StopPresentation();
        }

        public void ReleasePreview()
        {
            // Clearing the property also clears the endpoint's preview target.
            PreviewVideoTarget = null;
        }

        public void SetVideoLayoutMode(DVConferenceVideoLayoutMode mode)
        {
            _conference?.SetVideoLayoutMode(mode);
        }

        public IList<IAvParticipant> FetchAllParticipants()
        {
            // Without a conference the result is an empty list, never null.
            if (_conference == null)
            {
                return new List<IAvParticipant>();
            }

            // New wrappers are built on every call, so two fetches give different objects for the
            // same participant.
            return _conference.Participants.Cast<Participant>()
                .Select(p => (IAvParticipant)new AvParticipant(_disp, _conference, p))
                .ToList();
        }

        public void MuteAll()
        {
            _conference?.MuteAll();
        }

        public void UnmuteAll()
        {
            _conference?.UnmuteAll();
        }

        public int SendMsg(string textMeassage)
        {
            AttachTextManager();
            // The returned value is whatever the text manager's SendMsg reports.
            return _textManager.SendMsg(textMeassage);
        }

        public IAvMediaStatsReport QueryMediaStatsReport()
        {
            // Null while the call has no call info, so callers may receive no report.
            var info = _call.CallInfo;
            return info == null ? null : new AvMediaStatsReport(info);
        }

        /// <summary>
        /// Sets the speaking and translation language of the participant with the given URI, or
        /// failing that with the given display name.
        /// </summary>
        public void ConferenceSetParticipantLanguage(string uri, string name, string language)
        {
            // A URI match wins. The display name is tried only when no participant has that URI,
            // and if neither matches nothing changes. The list is fetched afresh for each try.
            var participant = FetchAllParticipants().FirstOrDefault(p => p.URI == uri)
                ?? FetchAllParticipants().FirstOrDefault(p => p.DisplayName == name);

            // The same language is passed for speaking and translation, and the third argument is
            // null.
            participant?.SetLanguage(language, language, null);
        }

        /// <summary>
        /// Asks the conference to highlight the active speaker in this participant's video.
        /// </summary>
        public void SetSpeakerHighlightSetting(bool isOn)
        {
            // Does nothing without a conference or when no participant reports itself as self.
            SelfParticipant?.EnableActiveSpeakerHighlighting(isOn);
        }

        /// <summary>
        /// Names shown over the participants' video in the conference.
        /// </summary>
        public bool ParticipantTaggingSetting
        {
            get { return _participantTagging; }
            set
            {
                // The stored value changes even when there is no self participant to send it to. A
                // later tagging report about self overwrites it on the dispatcher.
                SelfParticipant?.EnableTagging(value);
                _participantTagging = value;
            }
        }

        #endregion

        #region Properties

        public string RemoteDisplayName
        {
            get { return _call.GetRemoteDisplayName(); }
        }

        public bool IsAllMuted
        {
            // This and the conference flags below are false whenever there is no conference.
            get { return _conference != null && _conference.IsMuteAll; }
        }

        public bool CanMuteAll
        {
            get { return _conference != null && _conference.CanMuteAll; }
        }

        public bool CanUnmuteAll
        {
            get { return _conference != null && _conference.CanUnmuteAll; }
        }

        public bool CanMuteOtherParticipant
        {
            get { return _conference != null && _conference.CanMuteOtherParticipant; }
        }

        public bool CanUnmuteOtherParticipant
        {
            get { return _conference != null && _conference.CanUnmuteOtherParticipant; }
        }

        public TimeSpan CallDuration
        {
            // Measured from the first ESTABLISHED report, so a call established 90 seconds ago
            // gives 00:01:30, and before that the value is zero.
            get { return _establishedAt.HasValue ? DateTime.UtcNow - _establishedAt.Value : TimeSpan.Zero; }
        }

        public bool CanEscalate
        {
            // True only while IsActive() holds and the call carries no video.
            get { return this.IsActive() && !HasVideo; }
        }

        public string TargetUri
        {
            get { return _targetUri; }
        }

        public ConversationState State
        {
            get { return _state; }
        }

        public ConversationStateEx StateEx
        {
            get { return _stateEx; }
        }

        public bool IsOnHold
        {
            get { return _isOnHold; }
        }

        public bool IsLocked
        {
            get { return _conference != null && _conference.IsLocked; }
        }

        public bool IsSTTEnabled
        {
            get { return _conference != null && _conference.IsSTTEnabled; }
        }

        public DataSharingState IncomingDataSharingState
        {
            get { return _incomingDataSharingState; }
        }

        public DataSharingState OutgoingDataSharingState
        {
            get { return _outgoingDataSharingState; }
        }

        public ITarget DataSharingTarget
        {
            get { return _dataSharingTarget; }
        }

        public IList<IAvParticipant> ConnectedParticipants
        {
            // Each read filters a freshly fetched wrapper list.
            get { return FetchAllParticipants().Where(p => p.IsConnected).ToList(); }
        }

        public IAvParticipant SelfParticipant
        {
            // Null without a conference or when no participant is self. Each read fetches the
            // whole list.
            get { return FetchAllParticipants().FirstOrDefault(p => p.IsSelf); }
        }

        public IAvD3DTexture MainVideoTarget
        {
            get { return _mainVideoTarget; }
            set
            {
                _mainVideoTarget = value;
                // The engine receives the texture's low-level target, and setting null detaches
                // video from the call.
                _call.VideoTarget = value == null ? null : value.LowLevelTarget;
            }
        }

        public IAvD3DTexture PreviewVideoTarget
        {
            get { return _previewVideoTarget; }
            set
            {
                _previewVideoTarget = value;
                // The preview is set on the endpoint's media controls, not on the call.
                _endpoint.MediaControls.PreviewVideoTarget = value == null ? null : value.LowLevelTarget;
            }
        }

        public IAvD3DTexture DataSharingVideoTarget
        {
            get { return _dataSharingVideoTarget; }
            set
            {
                _dataSharingVideoTarget = value;
                // Set on the call's incoming presentation. As with the main target, null detaches
                // it.
                _call.IncomingPresentation.VideoTarget = value == null ? null : value.LowLevelTarget;
            }
        }

        public Call LowLevelCall
        {
            get { return _call; }
        }

        public Conference LowLevelConference
        {
            get { return _conference; }
        }

        /// <summary>
        /// The conference, for the conference's own controls (see ConferenceExtension).
        /// </summary>
        public Conference Conference
        {
            get { return _conference; }
        }

        public MediaControls LowLevelMediaControles
        {
            get { return _endpoint.MediaControls; }
        }

        public bool SpeakerMute
        {
            get { return _speakerMute; }
            set
            {
                _speakerMute = value;
                // No equality check, so every set reaches the endpoint. Engine output-mute reports
                // later update only the field, with no event.
                _endpoint.MediaControls.AudioOutputMute = value;
            }
        }

        public bool MicMute
        {
            get { return _micMute; }
            set
            {
                // Setting the current value again does nothing, so the endpoint and the conference
                // are not told twice.
                if (_micMute == value)
                {
                    return;
                }
                _micMute = value;
                _endpoint.MediaControls.AudioInputMute = value;
                // The conference learns of the mute from this participant.
                SelfParticipant?.LowLevelParticipant.AudioMuteNotification(value);
                // The event is queued rather than raised here, so it always arrives on the
                // dispatcher. The engine's own mute report then finds _micMute already equal and
                // stays silent.
                _disp.BeginInvoke(() => MicStateChangedEvent?.Invoke(this, new MicStateChangedEventArgs { IsMicMuted = value }));
            }
        }

        public bool CamMute
        {
            get { return _camMute; }
            set
            {
                // Unlike MicMute, every set is sent on, and no event is raised.
                _camMute = value;
                _endpoint.MediaControls.VideoInputMute = value;
                SelfParticipant?.LowLevelParticipant.VideoMuteNotification(value);
            }
        }

        public bool StartCallsWithVideoMuteOn
        {
            get { return _endpoint.MediaControls.StartCallsWithVideoMuteOn; }
            set { _endpoint.MediaControls.StartCallsWithVideoMuteOn = value; }
        }

        public DVPresentationReasonCode IncomingDataSharingCode
        {
            get { return _incomingDataSharingCode; }
        }

        public DVPresentationReasonCode OutgoingDataSharingCode
        {
            get { return _outgoingDataSharingCode; }
        }

        public int ResultCode
        {
            get { return _resultCode; }
        }

        public int SipInviteWarningCode
        {
            get { return _sipInviteWarningCode; }
        }

        public string SipInviteWarningMessage
        {
            get { return _sipInviteWarningMessage; }
        }

        public CameraStatus CameraStatus
        {
            get { return _cameraStatus; }
        }

        public PhoneMode ConversationPhoneMode
        {
            get { return _conversationPhoneMode; }
        }

        public bool IsAudioOnly
        {
            get { return _isAudioOnly; }
        }

        public bool HasVideo
        {
            get { return _call.HasVideo; }
        }

        public bool HasInVideo
        {
            // These properties read the call's mode now. The change events instead use the modes
            // captured when the engine reported.
            get { return HasMode(_call.VideoMode, DVMediaMode.DVMM_RECVONLY); }
        }

        public bool HasOutVideo
        {
            get { return HasMode(_call.VideoMode, DVMediaMode.DVMM_SENDONLY); }
        }

        public bool HasInText
        {
            get { return HasMode(_call.TextMode, DVMediaMode.DVMM_RECVONLY); }
        }

        public bool HasOutText
        {
            get { return HasMode(_call.TextMode, DVMediaMode.DVMM_SENDONLY); }
        }

        public string GuestPin
        {
            get { return _conference == null ? null : _conference.GuestPin; }
        }

        public string SelfViewVideoTargetKey
        {
            get { return _selfViewVideoTargetKey; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised for every engine call state, before any higher-level change it leads to.
        /// </summary>
        public event EventHandler LowLevelStateChangedEvent;
        /// <summary>
        /// Raised only when ConversationState really changes, and never after Finished.
        /// </summary>
        public event EventHandler StateChangedEvent;
        public event EventHandler StateExChangedEvent;
        public event EventHandler HoldStateChangedEvent;
        public event EventHandler OutgoingDataSharingStateChangedEvent;
        public event EventHandler IncomingDataSharingStateChangedEvent;
        public event EventHandler DataSharingTargetChangedEvent;
        public event EventHandler CameraStatusChangedEvent;
        /// <summary>
        /// Raised once a second from the first establishment until release.
        /// </summary>
        public event EventHandler CallDurationChangedEvent;
        public event EventHandler CalledIntoConferenceEvent;
        public event EventHandler ParticipantCreatedEvent;
        public event EventHandler ParticipantRemovedEvent;
        public event EventHandler ParticipantConnectedToConferenceEvent;
        public event EventHandler ParticipantLeaveConferenceEvent;
        public event EventHandler ActiveSpeakerChangedEvent;
        public event EventHandler InVideoStateChangedEvent;
        public event EventHandler OutVideoStateChangedEvent;
        public event EventHandler OutTextStateChangedEvent;
        public event EventHandler InTextStateChangedEvent;
        public event EventHandler MicStateChangedEvent;
        public event EventHandler MuteAllChangedEvent;
        public event EventHandler LockChangedEvent;
        public event EventHandler MicUnmuteParticipantByHostEvent;
        public event EventHandler MicMuteParticipantByHostEvent;
        public event EventHandler IncomingMsgEvent;
        public event EventHandler EditMsgEvent;
        public event EventHandler PendingUserActionEvent;
        public event EventHandler UserActionCompleteEvent;
        public event EventHandler PresenterChangedEvent;
        /// <summary>
        /// The report is built only while this event has subscribers.
        /// </summary>
        public event EventHandler StatsReportUpdatedEvent;

        #endregion

        #region Dispose

        public void Dispose()
        {
            // Dispose can be called any number of times. Release has its own guard because a
            // finished call has already released.
            if (!_disposed)
            {
                Release();
                _disposed = true;
            }
        }

        /// <summary>
        /// Stops the timer and lets go of every engine event.
        /// </summary>
        private void Release()
        {
            if (_released)
            {
                return;
            }
            // Set first, so work already queued on the dispatcher sees it and drops out instead of
            // raising events after release.
            _released = true;

            // The timer stops before the unsubscriptions, so no new tick is queued.
            StopTimer();
            // Subscribers to this object's own events stay attached. Only the engine's events are
            // dropped.
            SubscribeCall(false);
            SubscribeConference(false);
            SubscribeTextManager(false);
            _endpoint.OnCalledIntoConference -= Endpoint_OnCalledIntoConference;
            _endpoint.OnAudioInputMute -= Endpoint_OnAudioInputMute;
            _endpoint.OnAudioOutputMute -= Endpoint_OnAudioOutputMute;
        }

        #endregion

        #region Engine subscriptions

        /// <summary>
        /// Acts on whatever _call holds now. Code that replaces the call must turn this off before
        /// the swap and on after it.
        /// </summary>
        private void SubscribeCall(bool on)
        {
            if (on)
            {
                _call.OnCallState += Call_OnCallState;
                _call.OnUpdatedInfo += Call_OnUpdatedInfo;
                _call.OnIncomingPresentationState += Call_OnIncomingPresentationState;
                _call.OnOutgoingPresentationState += Call_OnOutgoingPresentationState;
            }
            else
            {
                _call.OnCallState -= Call_OnCallState;
                _call.OnUpdatedInfo -= Call_OnUpdatedInfo;
                _call.OnIncomingPresentationState -= Call_OnIncomingPresentationState;
                _call.OnOutgoingPresentationState -= Call_OnOutgoingPresentationState;
            }
        }

        private void AttachConference(Conference conference)
        {
            // Only the first non-null conference is attached and later ones are ignored, so the
            // conference never changes once set.
            if (conference == null || _conference != null)
            {
                return;
            }
            _conference = conference;
            SubscribeConference(true);
        }

        private void SubscribeConference(bool on)
        {
            if (_conference == null)
            {
                return;
            }

            // Participant creation and removal are events of the participant collection, not of
            // the conference.
            var participants = _conference.Participants;
            if (on)
            {
                _conference.OnNewConferenceConnectionState += Conference_OnNewConferenceConnectionState;
                _conference.OnParticipantStateChanged += Conference_OnParticipantStateChanged;
                _conference.OnParticipantLeaveConference += Conference_OnParticipantLeaveConference;
                _conference.OnActiveSpeakerChanged += Conference_OnActiveSpeakerChanged;
                _conference.OnPresenterChanged += Conference_OnPresenterChanged;
                _conference.OnConferenceLockChanged += Conference_OnConferenceLockChanged;
                _conference.OnMuteAllChanged += Conference_OnMuteAllChanged;
                _conference.OnMuteParticipant += Conference_OnMuteParticipant;
                _conference.OnUnmuteParticipantMicrophone += Conference_OnUnmuteParticipantMicrophone;
                _conference.OnParticipantTaggingSettingChanged += Conference_OnParticipantTaggingSettingChanged;
                _conference.OnPendingUserAction += Conference_OnPendingUserAction;
                _conference.OnUserActionComplete += Conference_OnUserActionComplete;
                participants.OnParticipantCreated += Participants_OnParticipantCreated;
                participants.OnParticipantRemoved += Participants_OnParticipantRemoved;
            }
            else
            {
                _conference.OnNewConferenceConnectionState -= Conference_OnNewConferenceConnectionState;
                _conference.OnParticipantStateChanged -= Conference_OnParticipantStateChanged;
                _conference.OnParticipantLeaveConference -= Conference_OnParticipantLeaveConference;
                _conference.OnActiveSpeakerChanged -= Conference_OnActiveSpeakerChanged;
                _conference.OnPresenterChanged -= Conference_OnPresenterChanged;
                _conference.OnConferenceLockChanged -= Conference_OnConferenceLockChanged;
                _conference.OnMuteAllChanged -= Conference_OnMuteAllChanged;
                _conference.OnMuteParticipant -= Conference_OnMuteParticipant;
                _conference.OnUnmuteParticipantMicrophone -= Conference_OnUnmuteParticipantMicrophone;
                _conference.OnParticipantTaggingSettingChanged -= Conference_OnParticipantTaggingSettingChanged;
                _conference.OnPendingUserAction -= Conference_OnPendingUserAction;
                _conference.OnUserActionComplete -= Conference_OnUserActionComplete;
                participants.OnParticipantCreated -= Participants_OnParticipantCreated;
                participants.OnParticipantRemoved -= Participants_OnParticipantRemoved;
            }
        }

        /// <summary>
        /// The call's text manager may appear only once the call is set up, so it is looked for
        /// again on every call state.
        /// </summary>
        private void AttachTextManager()
        {
            // Nothing is attached after release. Once found, the manager is kept, because the
            // check is on null.
            if (_textManager == null && !_released)
            {
                _textManager = _call.TextManager;
                SubscribeTextManager(true);
            }
        }

        private void SubscribeTextManager(bool on)
        {
            if (_textManager == null)
            {
                return;
            }

            if (on)
            {
                _textManager.OnIncomingMsg += TextManager_OnIncomingMsg;
                _textManager.OnIncomingMsgEdited += TextManager_OnIncomingMsgEdited;
            }
            else
            {
                _textManager.OnIncomingMsg -= TextManager_OnIncomingMsg;
                _textManager.OnIncomingMsgEdited -= TextManager_OnIncomingMsgEdited;
            }
        }

        #endregion

        #region Engine callbacks (engine threads)

        private void Call_OnCallState(Call pCall, DVCallState nState, DVCallMode nMode, DVCallMode nNextMode, DVCallReasonCode reasonCode, int sipResultCode)
        {
            // Runs on an engine thread. It only logs, captures and queues, and touches no field of
            // this object.
            _logger.Trace($"AvConversation.OnCallState() - State = {nState}, Mode = {nMode}, Reason = {reasonCode}, SIP = {sipResultCode}");
            // The media are read here, in the engine's order: a re-offer's new media come with its
            // answer, whenever the dispatcher gets to the offer.
            DVMediaMode video = pCall.VideoMode, text = pCall.TextMode;
            _disp.BeginInvoke(() => OnCallState(nState, nMode, reasonCode, sipResultCode, video, text));
        }

        private void Call_OnUpdatedInfo(Call pCall, CallInfo info)
        {
            // Uses the same capture as call states, so the media flags also follow the engine's
            // order of reports.
            DVMediaMode video = pCall.VideoMode, text = pCall.TextMode;
            _disp.BeginInvoke(() => OnUpdatedInfo(info, video, text));
        }

        private void Call_OnIncomingPresentationState(Call pCall, DVPresentationState state, DVPresentationReasonCode code)
        {
            _disp.BeginInvoke(() =>
            {
                // The field is updated before the event, so handlers reading
                // IncomingDataSharingState see the new value.
                _incomingDataSharingState = ToDataSharingState(state);
                _incomingDataSharingCode = code;
                IncomingDataSharingStateChangedEvent?.Invoke(this, new DataSharingStateChangedEventArgs
                {
                    Type = DataSharingType.Incoming,
                    State = _incomingDataSharingState,
                    Code = code
                });
            });
        }

        private void Call_OnOutgoingPresentationState(Call pCall, DVPresentationState state, DVPresentationReasonCode code)
        {
            _disp.BeginInvoke(() =>
            {
                _outgoingDataSharingState = ToDataSharingState(state);
                _outgoingDataSharingCode = code;
                // The target is taken before an Inactive report clears it, so the stop event still
                // names what was shared.
                var target = _dataSharingTarget;
                if (_outgoingDataSharingState == DataSharingState.Inactive)
                {
                    _dataSharingTarget = null;
                }
                OutgoingDataSharingStateChangedEvent?.Invoke(this, new DataSharingStateChangedEventArgs
                {
                    Target = target,
                    Type = DataSharingType.Outgoing,
                    State = _outgoingDataSharingState,
                    Code = code
                });
            });
        }

        private void Endpoint_OnCalledIntoConference(Conference pConference, Call pCall)
        {
            // The endpoint reports for every call. Only reports about this conversation's call,
            // compared by ID, are queued.
            if (pCall == null || pCall.CallID != _call.CallID)
            {
                return;
            }

            _disp.BeginInvoke(() =>
            {
                // The call may finish while this is queued, and a released conversation attaches
                // nothing.
                if (_released)
                {
                    return;
                }
                AttachConference(pConference);
                CalledIntoConferenceEvent?.Invoke(this, EventArgs.Empty);
                // An Active connection report sent before this conversation subscribed would not
                // have been heard, so the current state is checked here.
                if (pConference.ConnectionState == DVConferenceConnectionState.DVCCS_Active)
                {
                    OnConferenceActive();
                }
            });
        }

        private void Endpoint_OnAudioInputMute(bool bMuted)
        {
            _disp.BeginInvoke(() =>
            {
                // Only a real change raises the event, so the echo of a mute set through MicMute
                // stays silent.
                if (_micMute != bMuted && !_released)
                {
                    _micMute = bMuted;
                    MicStateChangedEvent?.Invoke(this, new MicStateChangedEventArgs { IsMicMuted = bMuted });
                }
            });
        }

        private void Endpoint_OnAudioOutputMute(bool bMuted)
        {
            // Output mute reports only refresh the field, and no event is raised.
            _disp.BeginInvoke(() => _speakerMute = bMuted);
        }

        private void Conference_OnNewConferenceConnectionState(Conference pConference, DVConferenceConnectionState newState, DVConferenceConnectionReasonCode reasonCode)
        {
            _disp.BeginInvoke(() =>
            {
                // Other connection states, including the conference ending, change nothing here.
                if (newState == DVConferenceConnectionState.DVCCS_Active)
                {
                    OnConferenceActive();
                }
            });
        }

        private void Conference_OnParticipantStateChanged(Conference pConference, Participant pParticipant, DVParticipantState newState, DVParticipantReasonCode reasonCode)
        {
            _disp.BeginInvoke(() =>
            {
                // Only Connected counts, and OnParticipantConnected keeps each participant from
                // being announced twice.
                if (newState == DVParticipantState.DVPS_Connected)
                {
                    OnParticipantConnected(pParticipant);
                }
            });
        }

        private void Conference_OnParticipantLeaveConference(Conference pConference, Participant pParticipant)
        {
            _disp.BeginInvoke(() =>
            {
                // Remove is true only for a participant announced as connected, so the leave event
                // comes once and only after a connect.
                if (_connectedParticipantIds.Remove(pParticipant.ID))
                {
                    ParticipantLeaveConferenceEvent?.Invoke(this, new ParticipantLeaveConferenceEventArgs { Participant = Wrap(pParticipant) });
                }
            });
        }

        private void Conference_OnActiveSpeakerChanged(Conference pConference, Participant activeSpeaker, Participant prevActiveSpeaker)
        {
            // Either speaker may be null, and Wrap passes null through.
            _disp.BeginInvoke(() => ActiveSpeakerChangedEvent?.Invoke(this, new ActiveSpeakerChangedEventArgs
            {
                ActiveSpeaker = Wrap(activeSpeaker),
                PrevActiveSpeaker = Wrap(prevActiveSpeaker)
            }));
        }

        private void Conference_OnPresenterChanged(Conference pConference, Participant presenter, Participant prevPresenter)
        {
            _disp.BeginInvoke(() => PresenterChangedEvent?.Invoke(this, new PresenterChangedEventArgs
            {
                Presenter = Wrap(presenter),
                PrevPresenter = Wrap(prevPresenter)
            }));
        }

        private void Conference_OnConferenceLockChanged(Conference pConference, bool newLockValue, DVConferenceControlReasonCode reasonCode)
        {
            _disp.BeginInvoke(() => LockChangedEvent?.Invoke(this, new ConversationLockChangedEventArgs { NewValue = newLockValue }));
        }

        private void Conference_OnMuteAllChanged(Conference pConference, bool newMuteValue, DVConferenceControlReasonCode reasonCode)
        {
            _disp.BeginInvoke(() => MuteAllChangedEvent?.Invoke(this, new ConversationMuteAllChangedEventArgs { NewValue = newMuteValue }));
        }

        private void Conference_OnMuteParticipant(Conference pConference, Participant pParticipant, bool mutedViaFocus, bool isSelfMute, bool isRemoteMute, DVParticipantReasonCode reasonCode)
        {
            // Only a mute of this participant by someone else is reported. Self-mutes and mutes of
            // other participants are dropped.
            if (pParticipant == null || !pParticipant.IsSelf || !isRemoteMute)
            {
                return;
            }
            _disp.BeginInvoke(() => MicMuteParticipantByHostEvent?.Invoke(this, EventArgs.Empty));
        }

        private void Conference_OnUnmuteParticipantMicrophone(Conference pConference, Participant pParticipant)
        {
            // Unlike the mute report, this one is not filtered by participant.
            _disp.BeginInvoke(() => MicUnmuteParticipantByHostEvent?.Invoke(this, EventArgs.Empty));
        }

        private void Conference_OnParticipantTaggingSettingChanged(Conference pConference, Participant pParticipant, bool newValue, DVParticipantReasonCode reasonCode)
        {
            // Only the self participant's setting is mirrored, and no event is raised.
            if (pParticipant != null && pParticipant.IsSelf)
            {
                _disp.BeginInvoke(() => _participantTagging = newValue);
            }
        }

        private void Conference_OnPendingUserAction(Conference pConference)
        {
            _disp.BeginInvoke(() => PendingUserActionEvent?.Invoke(this, EventArgs.Empty));
        }

        private void Conference_OnUserActionComplete(Conference pConference, DVConferenceControlReasonCode code, string data)
        {
            // Any code other than Success counts as failure. The data string is passed on
            // unchanged.
            _disp.BeginInvoke(() => UserActionCompleteEvent?.Invoke(this, new UserActionCompletedEventArgs
            {
                IsSucceeded = code == DVConferenceControlReasonCode.DVCCLRC_Success,
                Data = data
            }));
        }

        private void Participants_OnParticipantCreated(Conference pConference, Participant pParticipant, DVParticipantState state, DVParticipantReasonCode reasonCode)
        {
            _disp.BeginInvoke(() =>
            {
                // Creation is announced before connection. A participant created already connected
                // gets both events, in that order.
                ParticipantCreatedEvent?.Invoke(this, new ParticipantCreatedEventArgs { Participant = Wrap(pParticipant) });
                if (state == DVParticipantState.DVPS_Connected)
                {
                    OnParticipantConnected(pParticipant);
                }
            });
        }

        private void Participants_OnParticipantRemoved(Conference pConference, Participant pParticipant)
        {
            // Removal leaves the connected-ID set alone; only a leave report clears an entry.
            _disp.BeginInvoke(() => ParticipantRemovedEvent?.Invoke(this, new ParticipantRemovedEventArgs { Participant = Wrap(pParticipant) }));
        }

        private void TextManager_OnIncomingMsg(string sender, int messageID, string message)
        {
            _disp.BeginInvoke(() => IncomingMsgEvent?.Invoke(this, new TextMessageReceivedEventArgs
            {
                Source = sender,
                ID = messageID,
                Text = message
            }));
        }

        private void TextManager_OnIncomingMsgEdited(int messageID, string message)
        {
            _disp.BeginInvoke(() => EditMsgEvent?.Invoke(this, new TextMessageEditEventArgs { ID = messageID, Text = message }));
        }

        #endregion

        #region State (dispatcher thread)

        private void OnCallState(DVCallState nState, DVCallMode nMode, DVCallReasonCode reasonCode, int sipResultCode, DVMediaMode video, DVMediaMode text)
        {
            // Reports still queued after release are ignored.
            if (_released)
            {
                return;
            }

            // Stored before any event, so StateChangedEvent carries this report's SIP result code.
            _resultCode = sipResultCode;
            // Raised for every report, even one that changes nothing else.
            LowLevelStateChangedEvent?.Invoke(this, new LowLevelCallStateChangedEventArgs
            {
                State = nState,
                Mode = nMode,
                Code = reasonCode,
                SipResultCode = sipResultCode
            });

            AttachTextManager();

            // Local and remote hold both count. The hold event is raised only when the flag flips.
            var isOnHold = nMode == DVCallMode.DVCM_LOCAL_HOLD || nMode == DVCallMode.DVCM_REMOTE_HOLD;
            if (isOnHold != _isOnHold)
            {
                _isOnHold = isOnHold;
                HoldStateChangedEvent?.Invoke(this, new HoldStateChangedEventArgs { IsOnHold = isOnHold });
            }

            // Engine states not listed leave the conversation state as it was.
            switch (nState)
            {
                case DVCallState.DVCS_EARLY_CALL_PREPARING:
                case DVCallState.DVCS_CALL_PREPARING:
                    SetState(ConversationState.Initializing, reasonCode);
                    break;

                case DVCallState.DVCS_CALL_INVITING:
                case DVCallState.DVCS_CALL_RINGING:
                case DVCallState.DVCS_RECV_ACCEPTING:
                    SetState(ConversationState.Connecting, reasonCode);
                    break;

                case DVCallState.DVCS_EARLY_RECV_RINGING:
                case DVCallState.DVCS_RECV_RINGING:
                    SetState(ConversationState.AcceptPending, reasonCode);
                    break;

                case DVCallState.DVCS_RECV_PREPARING:
                    SetState(ConversationState.Accepting, reasonCode);
                    break;

                case DVCallState.DVCS_ESTABLISHED:
                    // Only the first ESTABLISHED starts the clock and the timer. Later ones, after
                    // a re-offer, keep them running.
                    if (!_establishedAt.HasValue)
                    {
                        _establishedAt = DateTime.UtcNow;
                        StartTimer();
                    }
                    // Established is always set first, so returning to an active conference after
                    // a re-offer raises Established and then ActiveConference.
                    SetState(ConversationState.Established, reasonCode);
                    // A conference that went active before the call was established is caught
                    // here, because OnConferenceActive ignores earlier states.
                    if (_conference != null && _conference.ConnectionState == DVConferenceConnectionState.DVCCS_Active)
                    {
                        SetState(ConversationState.ActiveConference, reasonCode);
                    }
                    break;

                case DVCallState.DVCS_MODE_PREPARING:
                case DVCallState.DVCS_MODE_OFFERING:
                case DVCallState.DVCS_MODE_REPLYING:
                    SetState(ConversationState.Escalating, reasonCode);
                    break;

                case DVCallState.DVCS_FINISHED:
                    SetState(ConversationState.Finished, reasonCode);
                    break;
            }

            // StateEx and the media flags are derived after the state. A Finished state is already
            // set by then, so the final report raises no media events.
            UpdateStateEx();
            UpdateMediaStates(video, text);

            if (_state == ConversationState.Finished)
            {
                // A finished call lets go of the engine in the same dispatcher step.
                Release();
            }
        }

        private void OnConferenceActive()
        {
            // Only an established or escalating call is promoted. An earlier state waits for
            // ESTABLISHED, which checks the conference itself.
            if (_state == ConversationState.Established || _state == ConversationState.Escalating)
            {
                SetState(ConversationState.ActiveConference, DVCallReasonCode.DVCRC_Success);
                UpdateStateEx();
            }
        }

        private void SetState(ConversationState state, DVCallReasonCode reasonCode)
        {
            // Finished is final: nothing replaces it, not even Terminating. Repeating the current
            // state raises nothing.
            if (_state == state || _state == ConversationState.Finished)
            {
                return;
            }

            _state = state;
            StateChangedEvent?.Invoke(this, new ConversationStateChangedEventArgs
            {
                State = state,
                Code = reasonCode,
                ResultCode = _resultCode,
                InviteWarningCode = _sipInviteWarningCode,
                InviteWarningMessage = _sipInviteWarningMessage
            });
        }

        private void UpdateStateEx()
        {
            ConversationStateEx stateEx;
            // For example, Escalating while on hold gives EstablishedOnHoldEx. Terminating returns
            // early and keeps the last StateEx.
            switch (_state)
            {
                case ConversationState.AcceptPending:
                case ConversationState.Accepting:
                    stateEx = ConversationStateEx.AcceptingEx;
                    break;
                case ConversationState.InitializationPending:
                case ConversationState.Initializing:
                case ConversationState.Connecting:
                    stateEx = ConversationStateEx.ConnectingEx;
                    break;
                case ConversationState.Established:
                case ConversationState.Escalating:
                case ConversationState.ActiveConference:
                    stateEx = _isOnHold ? ConversationStateEx.EstablishedOnHoldEx : ConversationStateEx.EstablishedEx;
                    break;
                case ConversationState.Finished:
                    stateEx = ConversationStateEx.EndedEx;
                    break;
                case ConversationState.Terminating:
                    return;
                default:
                    stateEx = ConversationStateEx.Unknown;
                    break;
            }

            // Raised only on a real change.
            if (stateEx != _stateEx)
            {
                _stateEx = stateEx;
                StateExChangedEvent?.Invoke(this, new ConversationStateExChangedEventArgs { StateEx = stateEx });
            }
        }

        /// <summary>
        /// Raises the video and text events for what changed since the media last reported.
        /// </summary>
        private void UpdateMediaStates(DVMediaMode video, DVMediaMode text)
        {
            // Once finished, media changes are no longer reported.
            if (_state == ConversationState.Finished)
            {
                return;
            }

            // The flags start false, so a first SENDRECV video report raises both the in and out
            // video events, and a later INACTIVE raises both again with false.
            var hasInVideo = HasMode(video, DVMediaMode.DVMM_RECVONLY);
            var hasOutVideo = HasMode(video, DVMediaMode.DVMM_SENDONLY);
            var hasInText = HasMode(text, DVMediaMode.DVMM_RECVONLY);
            var hasOutText = HasMode(text, DVMediaMode.DVMM_SENDONLY);

            if (hasInVideo != _hasInVideo)
            {
                _hasInVideo = hasInVideo;
                InVideoStateChangedEvent?.Invoke(this, new ConversationVideoStateChangedEventArgs { HasVideo = hasInVideo });
            }
            if (hasOutVideo != _hasOutVideo)
            {
                _hasOutVideo = hasOutVideo;
                OutVideoStateChangedEvent?.Invoke(this, new ConversationVideoStateChangedEventArgs { HasVideo = hasOutVideo });
            }
            if (hasInText != _hasInText)
            {
                _hasInText = hasInText;
                InTextStateChangedEvent?.Invoke(this, new ConversationTextStateChangedEventArgs { HasText = hasInText });
            }
            if (hasOutText != _hasOutText)
            {
                _hasOutText = hasOutText;
                OutTextStateChangedEvent?.Invoke(this, new ConversationTextStateChangedEventArgs { HasText = hasOutText });
            }
        }

        private void OnUpdatedInfo(CallInfo info, DVMediaMode video, DVMediaMode text)
        {
            // Reports without info, or arriving after release, are ignored.
            if (_released || info == null)
            {
                return;
            }

            // Compared with the last status, so the camera event fires only on change.
            var status = ToCameraStatus(info.MediaInfo.VideoCaptureDeviceStatus);
            if (status != _cameraStatus)
            {
                _cameraStatus = status;
                CameraStatusChangedEvent?.Invoke(this, new CameraStatusChangedEventArgs { Status = status });
            }
            // Info updates also refresh the media flags, using the modes captured when the info
            // was reported.
            UpdateMediaStates(video, text);
        }

        private void OnParticipantConnected(Participant participant)
        {
            // Add is false for an ID already connected, so connect reports from both creation and
            // state change raise a single event.
            if (_connectedParticipantIds.Add(participant.ID))
            {
                ParticipantConnectedToConferenceEvent?.Invoke(this, new ParticipantConnectedToConferenceEventArgs { Participant = Wrap(participant) });
            }
        }

        private void ChangeDataSharingTarget(ITarget target)
        {
            // The field changes at once on the calling thread; only the event waits for the
            // dispatcher.
            var prev = _dataSharingTarget;
            _dataSharingTarget = target;
            _disp.BeginInvoke(() => DataSharingTargetChangedEvent?.Invoke(this, new DataSharingTargetChangedEventArgs
            {
                PrevTarget = prev,
                NewTarget = target
            }));
        }

        private void ApplyUserName()
        {
            // A null or empty name leaves the endpoint's SIP settings as they were.
            if (!string.IsNullOrEmpty(_userName))
            {
                _endpoint.Networking.SetSIPSettings(_userName);
            }
        }

        #endregion

        #region Call timer

        /// <summary>
        /// While the call is up, each second reports the duration and, to those who listen, the
        /// media statistics.
        /// </summary>
        private void StartTimer()
        {
            // The first tick comes after one period, then one each period. The timer thread only
            // queues OnTimer, so all the work runs on the dispatcher.
            _timer = new Timer(state => _disp.BeginInvoke(OnTimer), null, TimerPeriodMs, TimerPeriodMs);
        }

        private void StopTimer()
        {
            // A tick already queued may still run after this, and OnTimer drops it once released.
            _timer?.Dispose();
            _timer = null;
        }

        private void OnTimer()
        {
            if (_released)
            {
                return;
            }

            // Duration is reported on every tick, whether or not anyone listens for statistics.
            CallDurationChangedEvent?.Invoke(this, new CallDurationChangedEventArgs { Time = CallDuration });

            // The delegate is read once, so the null check and the invocation see the same
            // subscribers.
            var statsReportUpdated = StatsReportUpdatedEvent;
            if (statsReportUpdated != null)
            {
                // Only the statistics part is guarded. A failure while building or handling the
                // report is logged and the timer keeps running.
                try
                {
                    // The report is handed on to the UI thread's subscribers, which read it after
                    // this returns; its reader disposes it.
                    statsReportUpdated(this, new StatsReportUpdatedEventArgs { StatsReport = QueryMediaStatsReport() });
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }
            }
        }

        #endregion

        #region Helpers

        private IAvParticipant Wrap(Participant participant)
        {
            // Null gives null; otherwise a new wrapper bound to the current conference is made on
            // every call.
            return participant == null ? null : new AvParticipant(_disp, _conference, participant);
        }

        private static bool HasMode(DVMediaMode mode, DVMediaMode direction)
        {
            // SENDRECV counts for both directions. For SENDONLY, HasMode(mode, SENDONLY) is true
            // and HasMode(mode, RECVONLY) is false.
            return mode == DVMediaMode.DVMM_SENDRECV || mode == direction;
        }

        private static DataSharingState ToDataSharingState(DVPresentationState state)
        {
            switch (state)
            {
                case DVPresentationState.DVPS_ACTIVE:
                    return DataSharingState.Active;
                case DVPresentationState.DVPS_STARTING:
                    return DataSharingState.Starting;
                case DVPresentationState.DVPS_STOPPING:
                    return DataSharingState.Stopping;
                // Any unlisted presentation state counts as Inactive, which for outgoing sharing
                // also clears the target.
                default:
                    return DataSharingState.Inactive;
            }
        }

        private static CameraStatus ToCameraStatus(VideoDeviceStatus status)
        {
            switch (status)
            {
                case VideoDeviceStatus.DVVDS_Unavailable:
                    return CameraStatus.Unavailable;
                case VideoDeviceStatus.DVVDS_Inoperable:
                    return CameraStatus.Inoperable;
                // A camera ready to use and one already in use by the engine both count as Active.
                case VideoDeviceStatus.DVVDS_ReadyToUse:
                case VideoDeviceStatus.DVVDS_InUseByMediaEngine:
                    return CameraStatus.Active;
                case VideoDeviceStatus.DVVDS_InUseByAnotherProcess:
                    return CameraStatus.InUseByAnotherProcess;
                case VideoDeviceStatus.DVVDS_Excluded:
                    return CameraStatus.Excluded;
                // Statuses not listed map to Unknown.
                default:
                    return CameraStatus.Unknown;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Both the first delay and the interval of the call timer.
        /// </summary>
        private const int TimerPeriodMs = 1000;

        private readonly Dispatcher _disp;
        private readonly ILogger _logger;
        private readonly Endpoint _endpoint;
        /// <summary>
        /// Not readonly, because accepting a conference may swap the call.
        /// </summary>
        private Call _call;
        /// <summary>
        /// Set at most once, by AttachConference.
        /// </summary>
        private Conference _conference;
        /// <summary>
        /// Null until the call exposes one; see AttachTextManager.
        /// </summary>
        private TextManager _textManager;
        private readonly string _userName;
        private string _targetUri;
        private readonly string _selfViewVideoTargetKey;
        private readonly PhoneMode _conversationPhoneMode;
        private bool _isAudioOnly;

        /// <summary>
        /// Starts as InitializationPending or AcceptPending depending on the constructor. Finished
        /// is terminal.
        /// </summary>
        private ConversationState _state;
        private ConversationStateEx _stateEx;
        private bool _isOnHold;
        private int _resultCode;
        private int _sipInviteWarningCode;
        private string _sipInviteWarningMessage;
        /// <summary>
        /// Null until the first ESTABLISHED. CallDuration and the timer start depend on it.
        /// </summary>
        private DateTime? _establishedAt;
        private Timer _timer;

        private bool _micMute;
        private bool _camMute;
        private bool _speakerMute;
        private bool _participantTagging;
        /// <summary>
        /// The last reported media directions, which UpdateMediaStates compares against so that
        /// only changes raise events.
        /// </summary>
        private bool _hasInVideo;
        private bool _hasOutVideo;
        private bool _hasInText;
        private bool _hasOutText;
        private CameraStatus _cameraStatus;

        private DataSharingState _incomingDataSharingState;
        private DataSharingState _outgoingDataSharingState;
        private DVPresentationReasonCode _incomingDataSharingCode;
        private DVPresentationReasonCode _outgoingDataSharingCode;
        private ITarget _dataSharingTarget;

        private IAvD3DTexture _mainVideoTarget;
        private IAvD3DTexture _previewVideoTarget;
        private IAvD3DTexture _dataSharingVideoTarget;

        /// <summary>
        /// IDs announced as connected and not yet reported as leaving. The set guards the connect
        /// and leave events against duplicates.
        /// </summary>
        private readonly HashSet<string> _connectedParticipantIds = new HashSet<string>();

        /// <summary>
        /// _released ends engine traffic and is set on Finished or Dispose. _disposed only guards
        /// Dispose.
        /// </summary>
        private bool _released;
        private bool _disposed;

        #endregion
    }
}

// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: a conference, its participants and video layouts.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using MediaEngineLib;

    /// <summary>
    /// A conference that a call was moved into by the conference's server (see
    /// StandInRemoteParty.CallIntoConference). This end acts as its host: it may mute all, lock
    /// the conference and change the video layout. Leave, or the end of the call, finishes it.
    /// </summary>
    public sealed class StandInConference : Conference
    {
        private static readonly string[] Layouts = { "AUTO", "1x1", "1x1+PIP", "2x2", "1+3", "1+5", "GRID" };

        private readonly StandInCall _call;
        private readonly StandInParticipants _participants;
        private readonly EngineEvent<_IConferenceEvents_OnNewConferenceConnectionStateEventHandler> _onConnectionState;
        private readonly EngineEvent<_IConferenceEvents_OnParticipantStateChangedEventHandler> _onParticipantStateChanged;
        private readonly EngineEvent<_IConferenceEvents_OnParticipantLeaveConferenceEventHandler> _onParticipantLeave;
        private readonly EngineEvent<_IConferenceEvents_OnConferenceLockChangedEventHandler> _onLockChanged;
        private readonly EngineEvent<_IConferenceEvents_OnMuteAllChangedEventHandler> _onMuteAllChanged;
        private readonly EngineEvent<_IConferenceEvents_OnVideoLayoutModeChangedEventHandler> _onVideoLayoutModeChanged;
        private readonly EngineEvent<_IConferenceEvents_OnVideoLayoutsUpdatedEventHandler> _onVideoLayoutsUpdated;
        private readonly EngineEvent<_IConferenceEvents_OnConferenceEndedEventHandler> _onConferenceEnded;
        private readonly EngineEvent<_IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler> _onUnmuteMicrophone;
        private DVConferenceConnectionState _connectionState = DVConferenceConnectionState.DVCCS_Connecting;
        private bool _locked, _muteAll;

        internal StandInConference(StandInCall call, string id, string guestPin)
        {
            _call = call;
            ID = id;
            GuestPin = guestPin ?? string.Empty;
            var events = call.Engine.Events;
            _onConnectionState = new EngineEvent<_IConferenceEvents_OnNewConferenceConnectionStateEventHandler>(events);
            _onParticipantStateChanged = new EngineEvent<_IConferenceEvents_OnParticipantStateChangedEventHandler>(events);
            _onParticipantLeave = new EngineEvent<_IConferenceEvents_OnParticipantLeaveConferenceEventHandler>(events);
            _onLockChanged = new EngineEvent<_IConferenceEvents_OnConferenceLockChangedEventHandler>(events);
            _onMuteAllChanged = new EngineEvent<_IConferenceEvents_OnMuteAllChangedEventHandler>(events);
            _onVideoLayoutModeChanged = new EngineEvent<_IConferenceEvents_OnVideoLayoutModeChangedEventHandler>(events);
            _onVideoLayoutsUpdated = new EngineEvent<_IConferenceEvents_OnVideoLayoutsUpdatedEventHandler>(events);
            _onConferenceEnded = new EngineEvent<_IConferenceEvents_OnConferenceEndedEventHandler>(events);
            _onUnmuteMicrophone = new EngineEvent<_IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler>(events);
            MuteParticipant = new EngineEvent<_IConferenceEvents_OnMuteParticipantEventHandler>(events);
            UnmuteParticipant = new EngineEvent<_IConferenceEvents_OnUnmuteParticipantEventHandler>(events);
            ParticipantSetting = new EngineEvent<_IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler>(events);
            HighlightingSetting = new EngineEvent<_IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler>(events);
            ClickComplete = new EngineEvent<_IConferenceEvents_OnParticipantClickCompleteEventHandler>(events);
            VideoLayoutChanged = new EngineEvent<_IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler>(events);
            AudioMuteNotificationComplete = new EngineEvent<_IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler>(events);
            VideoMuteNotificationComplete = new EngineEvent<_IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler>(events);
            LocalRecordingNotificationComplete = new EngineEvent<_IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler>(events);
            SpeakingLanguageChanged = new EngineEvent<_IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler>(events);
            TranslationLanguageChanged = new EngineEvent<_IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler>(events);
            TranscriptionLanguageChanged = new EngineEvent<_IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler>(events);
            SetLanguageComplete = new EngineEvent<_IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler>(events);
            _participants = new StandInParticipants(this);
        }

        internal StandInCall Call { get { return _call; } }
        internal object Sync { get { return _call.Engine.Sync; } }
        internal EngineEvent<_IConferenceEvents_OnMuteParticipantEventHandler> MuteParticipant { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnUnmuteParticipantEventHandler> UnmuteParticipant { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler> ParticipantSetting { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler> HighlightingSetting { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantClickCompleteEventHandler> ClickComplete { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler> VideoLayoutChanged { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler> AudioMuteNotificationComplete { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler> VideoMuteNotificationComplete { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler> LocalRecordingNotificationComplete { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler> SpeakingLanguageChanged { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler> TranslationLanguageChanged { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler> TranscriptionLanguageChanged { get; private set; }
        internal EngineEvent<_IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler> SetLanguageComplete { get; private set; }
        internal StandInParticipants StandInParticipants { get { return _participants; } }

        public Participants Participants { get { return _participants; } }
        public string ID { get; private set; }
        public string GuestPin { get; private set; }
        public DVConferenceConnectionState ConnectionState { get { lock (Sync) return _connectionState; } }
        private bool Active { get { return _connectionState == DVConferenceConnectionState.DVCCS_Active; } }
        public bool CanMuteAll { get { lock (Sync) return Active && !_muteAll; } }
        public bool CanUnmuteAll { get { lock (Sync) return Active && _muteAll; } }
        public bool CanMuteOtherParticipant { get { lock (Sync) return Active; } }
        public bool CanUnmuteOtherParticipant { get { lock (Sync) return Active; } }
        public bool IsLocked { get { lock (Sync) return _locked; } }
        public bool IsSTTEnabled { get { return false; } }
        public bool IsMuteAll { get { lock (Sync) return _muteAll; } }
        public VideoLayouts VideoLayouts { get { return new StandInVideoLayouts(Layouts); } }

        // Called under the engine's lock: the conference's server has taken the call in, with this
        // end and the call's far end as its first participants.
        internal void Connect(string selfUri, string selfName)
        {
            _call.Conference = this;
            _call.Engine.StandInEndpoint.RaiseCalledIntoConference(this, _call);
            Move(DVConferenceConnectionState.DVCCS_Connecting);
            _participants.Join(selfUri, selfName, true);
            _participants.Join(_call.Info.RemoteURL, _call.Info.RemoteDisplayName, false);
            Move(DVConferenceConnectionState.DVCCS_Active);
            _onVideoLayoutsUpdated.Raise(h => h(this));
        }

        private void Move(DVConferenceConnectionState state)
        {
            _connectionState = state;
            _onConnectionState.Raise(h => h(this, state, DVConferenceConnectionReasonCode.DVCCRC_Success));
        }

        // Called under the engine's lock.
        internal void RaiseParticipantState(StandInParticipant participant, DVParticipantState state)
        {
            _onParticipantStateChanged.Raise(h => h(this, participant, state, DVParticipantReasonCode.DVPRC_Success));
        }

        // Called under the engine's lock.
        internal void RaiseParticipantLeave(StandInParticipant participant)
        {
            _onParticipantLeave.Raise(h => h(this, participant));
        }

        // Called under the engine's lock: the conference's call has finished.
        internal void CallEnded()
        {
            if (_connectionState != DVConferenceConnectionState.DVCCS_Finished)
            {
                Move(DVConferenceConnectionState.DVCCS_Finished);
            }
        }

        // Called under the engine's lock, for the host or for another host elsewhere.
        internal void SetLock(bool locked)
        {
            if (!Active)
            {
                throw EngineError.Of(DVIConferenceHRESULT.DVICEHR_IllegalConferenceState, "The conference is " + _connectionState + ".");
            }
            _locked = locked;
            _onLockChanged.Raise(h => h(this, locked, DVConferenceControlReasonCode.DVCCLRC_Success));
        }

        public void ModifyLock(bool lockValue)
        {
            lock (Sync)
            {
                SetLock(lockValue);
            }
        }

        public void MuteAll()
        {
            SetMuteAll(true);
        }

        public void UnmuteAll()
        {
            SetMuteAll(false);
        }

        private void SetMuteAll(bool mute)
        {
            lock (Sync)
            {
                if (!Active)
                {
                    throw EngineError.Of(DVIConferenceHRESULT.DVICEHR_IllegalConferenceState, "The conference is " + _connectionState + ".");
                }
                _muteAll = mute;
                _onMuteAllChanged.Raise(h => h(this, mute, DVConferenceControlReasonCode.DVCCLRC_Success));
                foreach (var participant in _participants.Connected.Where(p => !p.IsSelf))
                {
                    participant.SetMute(mute, true);
                }
            }
        }

        // Called under the engine's lock, for the host elsewhere: it mutes this end (a remote mute),
        // or asks it to unmute its microphone (OnUnmuteParticipantMicrophone; this end decides).
        internal void HostMutesSelf(bool mute)
        {
            var self = _participants.Connected.Single(p => p.IsSelf);
            if (mute)
            {
                self.SetMute(true, true);
            }
            else
            {
                _onUnmuteMicrophone.Raise(h => h(this, self));
            }
        }

        public void SetVideoLayoutMode(DVConferenceVideoLayoutMode VideoLayoutMode)
        {
            lock (Sync)
            {
                _onVideoLayoutModeChanged.Raise(h => h(this, null, VideoLayoutMode, DVConferenceControlReasonCode.DVCCLRC_Success));
            }
        }

        /// <summary>This end leaves: the conference is finished for it, and its call too.</summary>
        public void Leave()
        {
            lock (Sync)
            {
                if (_connectionState == DVConferenceConnectionState.DVCCS_Finished)
                {
                    return;
                }
                Move(DVConferenceConnectionState.DVCCS_Finished);
                _call.Finish(DVCallReasonCode.DVCRC_Success, 0);
            }
        }

        // Called under the engine's lock, for the far end: the host has ended the conference.
        internal void End()
        {
            _onConferenceEnded.Raise(h => h(this));
            _call.Finish(DVCallReasonCode.DVCRC_ConferenceTerminatedByHost, 0);
        }

        public void SetIgnoreFailureResponses(bool ignoreFailure) { throw new NotSupportedException(); }
        public Call CreateCall() { throw new NotSupportedException(); }
        public Call Initialize() { throw new NotSupportedException(); }
        public Call Accept() { throw new NotSupportedException(); }
        public void Reject() { throw new NotSupportedException(); }
        public void Remove() { throw new NotSupportedException(); }

        public event _IConferenceEvents_OnNewConferenceConnectionStateEventHandler OnNewConferenceConnectionState { add { _onConnectionState.Add(value); } remove { _onConnectionState.Remove(value); } }
        public event _IConferenceEvents_OnParticipantStateChangedEventHandler OnParticipantStateChanged { add { _onParticipantStateChanged.Add(value); } remove { _onParticipantStateChanged.Remove(value); } }
        public event _IConferenceEvents_OnParticipantLeaveConferenceEventHandler OnParticipantLeaveConference { add { _onParticipantLeave.Add(value); } remove { _onParticipantLeave.Remove(value); } }
        public event _IConferenceEvents_OnConferenceLockChangedEventHandler OnConferenceLockChanged { add { _onLockChanged.Add(value); } remove { _onLockChanged.Remove(value); } }
        public event _IConferenceEvents_OnMuteAllChangedEventHandler OnMuteAllChanged { add { _onMuteAllChanged.Add(value); } remove { _onMuteAllChanged.Remove(value); } }
        public event _IConferenceEvents_OnVideoLayoutModeChangedEventHandler OnVideoLayoutModeChanged { add { _onVideoLayoutModeChanged.Add(value); } remove { _onVideoLayoutModeChanged.Remove(value); } }
        public event _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler OnVideoLayoutsUpdated { add { _onVideoLayoutsUpdated.Add(value); } remove { _onVideoLayoutsUpdated.Remove(value); } }
        public event _IConferenceEvents_OnConferenceEndedEventHandler OnConferenceEnded { add { _onConferenceEnded.Add(value); } remove { _onConferenceEnded.Remove(value); } }
        public event _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler OnUnmuteParticipantMicrophone { add { _onUnmuteMicrophone.Add(value); } remove { _onUnmuteMicrophone.Remove(value); } }
        public event _IConferenceEvents_OnMuteParticipantEventHandler OnMuteParticipant { add { MuteParticipant.Add(value); } remove { MuteParticipant.Remove(value); } }
        public event _IConferenceEvents_OnUnmuteParticipantEventHandler OnUnmuteParticipant { add { UnmuteParticipant.Add(value); } remove { UnmuteParticipant.Remove(value); } }
        public event _IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler OnParticipantTaggingSettingChanged { add { ParticipantSetting.Add(value); } remove { ParticipantSetting.Remove(value); } }
        public event _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler OnActiveSpeakerHighlightingSettingChanged { add { HighlightingSetting.Add(value); } remove { HighlightingSetting.Remove(value); } }
        public event _IConferenceEvents_OnParticipantClickCompleteEventHandler OnParticipantClickComplete { add { ClickComplete.Add(value); } remove { ClickComplete.Remove(value); } }
        public event _IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler OnParticipantVideoLayoutChanged { add { VideoLayoutChanged.Add(value); } remove { VideoLayoutChanged.Remove(value); } }
        public event _IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler OnParticipantAudioMuteNotificationComplete { add { AudioMuteNotificationComplete.Add(value); } remove { AudioMuteNotificationComplete.Remove(value); } }
        public event _IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler OnParticipantVideoMuteNotificationComplete { add { VideoMuteNotificationComplete.Add(value); } remove { VideoMuteNotificationComplete.Remove(value); } }
        public event _IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler OnParticipantLocalRecordingNotificationComplete { add { LocalRecordingNotificationComplete.Add(value); } remove { LocalRecordingNotificationComplete.Remove(value); } }
        public event _IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler OnParticipantSpeakingLanguageChanged { add { SpeakingLanguageChanged.Add(value); } remove { SpeakingLanguageChanged.Remove(value); } }
        public event _IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler OnParticipantTranslationLanguageChanged { add { TranslationLanguageChanged.Add(value); } remove { TranslationLanguageChanged.Remove(value); } }
        public event _IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler OnParticipantTranscriptionLanguageChanged { add { TranscriptionLanguageChanged.Add(value); } remove { TranscriptionLanguageChanged.Remove(value); } }
        public event _IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler OnSetParticipantLanguageComplete { add { SetLanguageComplete.Add(value); } remove { SetLanguageComplete.Remove(value); } }

        // What the stand-in does not simulate (user actions, speakers, video broadcast, service
        // state, holds, media modes, recording, presenters): never raised.
        public event _IConferenceEvents_OnPendingUserActionEventHandler OnPendingUserAction;
        public event _IConferenceEvents_OnUserActionCompleteEventHandler OnUserActionComplete;
        public event _IConferenceEvents_OnActiveSpeakerChangedEventHandler OnActiveSpeakerChanged;
        public event _IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler OnParticipantVideoBroadcastStateChanged;
        public event _IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler OnParticipantSelfVideoVisibilityChanged;
        public event _IConferenceEvents_OnCustomVideoLayoutChangedEventHandler OnCustomVideoLayoutChanged;
        public event _IConferenceEvents_OnPartiallyInServiceEventHandler OnPartiallyInService;
        public event _IConferenceEvents_OnBackInServiceEventHandler OnBackInService;
        public event _IConferenceEvents_OnHoldParticipantEventHandler OnHoldParticipant;
        public event _IConferenceEvents_OnResumeParticipantEventHandler OnResumeParticipant;
        public event _IConferenceEvents_OnParticipantAudioModeChangedEventHandler OnParticipantAudioModeChanged;
        public event _IConferenceEvents_OnParticipantVideoModeChangedEventHandler OnParticipantVideoModeChanged;
        public event _IConferenceEvents_OnParticipantPresentationModeChangedEventHandler OnParticipantPresentationModeChanged;
        public event _IConferenceEvents_OnParticipantTextModeChangedEventHandler OnParticipantTextModeChanged;
        public event _IConferenceEvents_OnRecordingStateChangedEventHandler OnRecordingStateChanged;
        public event _IConferenceEvents_OnPresenterChangedEventHandler OnPresenterChanged;
    }

    /// <summary>
    /// A conference's participants. A participant joins as created (connecting) then connected,
    /// and leaves as disconnected, left and removed.
    /// </summary>
    public sealed class StandInParticipants : Participants
    {
        private readonly StandInConference _conference;
        private readonly List<StandInParticipant> _participants = new List<StandInParticipant>();
        private readonly EngineEvent<_IParticipantsEvents_OnParticipantCreatedEventHandler> _onCreated;
        private readonly EngineEvent<_IParticipantsEvents_OnParticipantRemovedEventHandler> _onRemoved;

        internal StandInParticipants(StandInConference conference)
        {
            _conference = conference;
            _onCreated = new EngineEvent<_IParticipantsEvents_OnParticipantCreatedEventHandler>(conference.Call.Engine.Events);
            _onRemoved = new EngineEvent<_IParticipantsEvents_OnParticipantRemovedEventHandler>(conference.Call.Engine.Events);
        }

        // Called under the engine's lock.
        internal IEnumerable<StandInParticipant> Connected
        {
            get { return _participants.Where(p => p.State == DVParticipantState.DVPS_Connected).ToList(); }
        }

        public IEnumerator GetEnumerator()
        {
            lock (_conference.Sync)
            {
                return _participants.ToList<Participant>().GetEnumerator();
            }
        }

        // Called under the engine's lock.
        internal StandInParticipant Join(string uri, string displayName, bool self)
        {
            var participant = new StandInParticipant(_conference, uri, displayName, self);
            _participants.Add(participant);
            _onCreated.Raise(h => h(_conference, participant, DVParticipantState.DVPS_Connecting, DVParticipantReasonCode.DVPRC_Success));
            participant.Move(DVParticipantState.DVPS_Connected);
            return participant;
        }

        // Called under the engine's lock.
        internal void Leave(StandInParticipant participant)
        {
            if (!_participants.Remove(participant))
            {
                throw EngineError.Of(DVIConferenceHRESULT.DVICEHR_ItemNotFoundInCollection, "The participant is not in the conference.");
            }
            participant.Move(DVParticipantState.DVPS_Disconnected);
            _conference.RaiseParticipantLeave(participant);
            _onRemoved.Raise(h => h(_conference, participant));
        }

        public void AddSelf() { throw new NotSupportedException(); }
        public void AddSelfDialOut() { throw new NotSupportedException(); }
        public void AddByTransfer(Call Call) { throw new NotSupportedException(); }
        public void AddByDualTransfer(Call Call) { throw new NotSupportedException(); }
        public void AddParticipant(string URI, object DisplayName) { throw new NotSupportedException(); }
        public void AddNonAVParticipant(string URI, object DisplayName) { throw new NotSupportedException(); }
        public void AddDialInParticipant(string URI, object DisplayName) { throw new NotSupportedException(); }

        public event _IParticipantsEvents_OnParticipantCreatedEventHandler OnParticipantCreated { add { _onCreated.Add(value); } remove { _onCreated.Remove(value); } }
        public event _IParticipantsEvents_OnParticipantRemovedEventHandler OnParticipantRemoved { add { _onRemoved.Add(value); } remove { _onRemoved.Remove(value); } }
    }

    /// <summary>
    /// One participant of a conference. What this end asks of it (mute, tagging, highlighting,
    /// layouts, a click, languages, notifications) is done and reported by the conference's
    /// events.
    /// </summary>
    public sealed class StandInParticipant : Participant
    {
        private readonly StandInConference _conference;
        private DVParticipantState _state = DVParticipantState.DVPS_Connecting;
        private bool _audioMute;
        private string _speaking, _translate, _transcription;

        internal StandInParticipant(StandInConference conference, string uri, string displayName, bool self)
        {
            _conference = conference;
            ID = Guid.NewGuid().ToString();
            URI = uri;
            DisplayName = displayName ?? string.Empty;
            IsSelf = self;
            CallID = conference.Call.CallID;
        }

        private object Sync { get { return _conference.Sync; } }

        public string ID { get; private set; }
        public string URI { get; private set; }
        public string CallID { get; private set; }
        public string DisplayName { get; private set; }
        public bool IsSelf { get; private set; }
        public DVParticipantState State { get { lock (Sync) return _state; } }
        public int AllowedActions { get { return (int)(IsSelf ? DVAllowedParticipantAction.DVAPA_Mute | DVAllowedParticipantAction.DVAPA_Unmute : DVAllowedParticipantAction.DVAPA_Mute | DVAllowedParticipantAction.DVAPA_Unmute | DVAllowedParticipantAction.DVAPA_Hangup); } }
        public bool IsMaintenance { get { return false; } }
        public bool IsAudioMute { get { lock (Sync) return _audioMute; } }

        public bool IsActionAllowed(DVAllowedParticipantAction ac) { return (AllowedActions & (int)ac) != 0; }

        // Called under the engine's lock.
        internal void Move(DVParticipantState state)
        {
            _state = state;
            _conference.RaiseParticipantState(this, state);
        }

        // Called under the engine's lock; a mute through the conference (mute all) is a remote one.
        internal void SetMute(bool mute, bool viaFocus)
        {
            _audioMute = mute;
            if (mute)
            {
                _conference.MuteParticipant.Raise(h => h(_conference, this, viaFocus, IsSelf && !viaFocus, !IsSelf || viaFocus, DVParticipantReasonCode.DVPRC_Success));
            }
            else
            {
                _conference.UnmuteParticipant.Raise(h => h(_conference, this, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        private void Connected()
        {
            if (_state != DVParticipantState.DVPS_Connected)
            {
                throw EngineError.Of(DVIConferenceHRESULT.DVICEHR_IllegalParticipantState, "The participant is " + _state + ".");
            }
        }

        public void Mute()
        {
            lock (Sync)
            {
                Connected();
                SetMute(true, false);
            }
        }

        public void Unmute()
        {
            lock (Sync)
            {
                Connected();
                SetMute(false, false);
            }
        }

        public void EnableTagging(bool EnableTagging)
        {
            lock (Sync)
            {
                Connected();
                _conference.ParticipantSetting.Raise(h => h(_conference, this, EnableTagging, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void EnableActiveSpeakerHighlighting(bool enableHighlighting)
        {
            lock (Sync)
            {
                Connected();
                _conference.HighlightingSetting.Raise(h => h(_conference, this, enableHighlighting, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void Click(int xPosition, int yPosition, int windowWidth, int windowHeight)
        {
            lock (Sync)
            {
                Connected();
                _conference.ClickComplete.Raise(h => h(_conference, this, xPosition, yPosition, windowWidth, windowHeight, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void ModifyVideoLayout(string layout)
        {
            lock (Sync)
            {
                Connected();
                _conference.VideoLayoutChanged.Raise(h => h(_conference, this, layout, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void ModifyVideoLayoutPane(int pane, string layout)
        {
            ModifyVideoLayout(layout);
        }

        public void AudioMuteNotification(bool audio_mute)
        {
            lock (Sync)
            {
                _conference.AudioMuteNotificationComplete.Raise(h => h(_conference, this, audio_mute, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void VideoMuteNotification(bool video_mute)
        {
            lock (Sync)
            {
                _conference.VideoMuteNotificationComplete.Raise(h => h(_conference, this, video_mute, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void LocalRecordingNotification(bool is_active)
        {
            lock (Sync)
            {
                _conference.LocalRecordingNotificationComplete.Raise(h => h(_conference, this, is_active, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        /// <summary>Sets the languages given (a left-out one stays), reporting each change, then completion.</summary>
        public void SetLanguage(object speaking, object translate, object transcription)
        {
            lock (Sync)
            {
                Connected();
                if (EngineError.Given(speaking))
                {
                    string before = _speaking, after = speaking as string;
                    _speaking = after;
                    _conference.SpeakingLanguageChanged.Raise(h => h(_conference, this, before, after));
                }
                if (EngineError.Given(translate))
                {
                    string before = _translate, after = translate as string;
                    _translate = after;
                    _conference.TranslationLanguageChanged.Raise(h => h(_conference, this, before, after));
                }
                if (EngineError.Given(transcription))
                {
                    string before = _transcription, after = transcription as string;
                    _transcription = after;
                    _conference.TranscriptionLanguageChanged.Raise(h => h(_conference, this, before, after));
                }
                _conference.SetLanguageComplete.Raise(h => h(_conference, this, DVParticipantReasonCode.DVPRC_Success));
            }
        }

        public void Hold() { throw new NotSupportedException(); }
        public void Resume() { throw new NotSupportedException(); }
        public void Hangup() { throw new NotSupportedException(); }
        public void Remove() { throw new NotSupportedException(); }
        public void HideSelfVideo() { throw new NotSupportedException(); }
        public void ShowSelfVideo() { throw new NotSupportedException(); }
        public void StartVideoBroadcast() { throw new NotSupportedException(); }
        public void StopVideoBroadcast() { throw new NotSupportedException(); }
    }

    /// <summary>The video layouts a conference offers, by name.</summary>
    public sealed class StandInVideoLayouts : VideoLayouts
    {
        private readonly string[] _names;

        internal StandInVideoLayouts(string[] names)
        {
            _names = names;
        }

        public IEnumerator GetEnumerator()
        {
            return _names.GetEnumerator();
        }
    }
}

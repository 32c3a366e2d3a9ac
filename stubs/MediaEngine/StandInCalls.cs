// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: the calls, a call and what it tells about itself.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using MediaEngineLib;

    /// <summary>
    /// The endpoint's calls. New calls are allowed while the engine runs and the network is up;
    /// CreateNewCall otherwise fails with the DVICallsHRESULT of the reason.
    /// </summary>
    public sealed class StandInCalls : Calls
    {
        private readonly StandInMediaEngine _engine;
        private readonly List<StandInCall> _calls = new List<StandInCall>();
        private readonly EngineEvent<_ICallsEvents_OnCallCreatedEventHandler> _onCallCreated;
        private readonly EngineEvent<_ICallsEvents_OnCallRemovedEventHandler> _onCallRemoved;
        private bool _allowed;
        private DVNewCallAllowedReasonCode _reasonCode = DVNewCallAllowedReasonCode.DVNCA_NetworkDown;

        internal StandInCalls(StandInMediaEngine engine)
        {
            _engine = engine;
            _onCallCreated = new EngineEvent<_ICallsEvents_OnCallCreatedEventHandler>(engine.Events);
            _onCallRemoved = new EngineEvent<_ICallsEvents_OnCallRemovedEventHandler>(engine.Events);
        }

        public bool IsNewCallAllowed { get { lock (_engine.Sync) return _allowed; } }

        public DVNewCallAllowedReasonCode ReasonCode { get { lock (_engine.Sync) return _reasonCode; } }

        public IEnumerator GetEnumerator()
        {
            lock (_engine.Sync)
            {
                return _calls.ToList<Call>().GetEnumerator();
            }
        }

        public Call CreateNewCall(string RemoteURL, object RemoteDisplayName)
        {
            lock (_engine.Sync)
            {
                if (!_allowed)
                {
                    throw EngineError.Of(Refusal(_reasonCode), "New calls are not allowed: " + _reasonCode + ".");
                }
                var name = EngineError.Given(RemoteDisplayName) ? RemoteDisplayName as string : null;
                return Add(new StandInCall(_engine, false, RemoteURL, name, true));
            }
        }

        private static DVICallsHRESULT Refusal(DVNewCallAllowedReasonCode reason)
        {
            switch (reason)
            {
                case DVNewCallAllowedReasonCode.DVNCA_FirewallTraversalNotConnected:
                    return DVICallsHRESULT.DVICSHR_FirewallTraversalNotConnected;
                case DVNewCallAllowedReasonCode.DVNCA_SIPRegistration_NotRegistered:
                    return DVICallsHRESULT.DVICSHR_SIPRegistration_NotRegistered;
                case DVNewCallAllowedReasonCode.DVNCA_SecureConnectionIsNotAllowed:
                    return DVICallsHRESULT.DVICSHR_SecureConnectionIsNotAllowed;
                default:
                    return DVICallsHRESULT.DVICSHR_NetworkDown;
            }
        }

        public Call CreateNewCallEx(string CallID, string RemoteURL, object RemoteDisplayName, object RemoteContact) { throw new NotSupportedException(); }

        public void RemoveTerminatedCalls() { throw new NotSupportedException(); }

        // Called under the engine's lock.
        internal StandInCall Add(StandInCall call)
        {
            _calls.Add(call);
            _onCallCreated.Raise(h => h(call));
            return call;
        }

        // Called under the engine's lock.
        internal void Remove(StandInCall call)
        {
            if (_calls.Remove(call))
            {
                _onCallRemoved.Raise(h => h(call));
            }
        }

        // Called under the engine's lock.
        internal void EndAll(DVCallReasonCode reason)
        {
            foreach (var call in _calls.ToList())
            {
                call.Finish(reason, 0);
            }
        }

        // Called under the engine's lock. The first report after Initialize is made even when the
        // value stays what it was before, so that the model learns it.
        internal void SetNewCallAllowed(bool allowed, DVNewCallAllowedReasonCode reason, bool report)
        {
            if (report || allowed != _allowed || reason != _reasonCode)
            {
                _allowed = allowed;
                _reasonCode = reason;
                _engine.StandInEndpoint.RaiseNewCallAllowedState(allowed, reason);
            }
        }

        public event _ICallsEvents_OnCallCreatedEventHandler OnCallCreated { add { _onCallCreated.Add(value); } remove { _onCallCreated.Remove(value); } }
        public event _ICallsEvents_OnCallRemovedEventHandler OnCallRemoved { add { _onCallRemoved.Add(value); } remove { _onCallRemoved.Remove(value); } }
    }

    /// <summary>
    /// One call and its states (DVCallState). Placed: Invite goes through preparing and inviting to
    /// established (the far end answers). Received: it rings until Answer (accepting, then
    /// established) or Refuse. Hold and Resume change the mode through a mode offer; Hangup, Remove,
    /// the far end, a lost network or Terminate finish it. Every change is reported by OnCallState.
    /// </summary>
    public sealed class StandInCall : Call
    {
        private readonly StandInMediaEngine _engine;
        private readonly EngineEvent<_ICallEvents_OnCallStateEventHandler> _onCallState;
        private readonly EngineEvent<_ICallEvents_OnUpdatedInfoEventHandler> _onUpdatedInfo;
        private readonly List<DTMFDigit> _tones = new List<DTMFDigit>();
        private DVCallState _state;
        private DVCallMode _mode = DVCallMode.DVCM_IDLE;
        private bool _offerVideo = true, _acceptVideo = true, _offerText = true;
        private readonly bool _remoteOffersVideo;
        private DVMediaMode _allowedVideoMode = DVMediaMode.DVMM_SENDRECV;
        // The video the last offer and answer agreed on; AllowedVideoMode only counts from the next one.
        private DVMediaMode _videoMode = DVMediaMode.DVMM_INACTIVE;
        private IVideoTarget _videoTarget;
        private DateTime _establishedAt;

        internal StandInCall(StandInMediaEngine engine, bool incoming, string remoteUrl, string remoteDisplayName, bool remoteOffersVideo)
        {
            _engine = engine;
            IsIncoming = incoming;
            _remoteOffersVideo = remoteOffersVideo;
            _state = incoming ? DVCallState.DVCS_RECV_RINGING : DVCallState.DVCS_IDLE;
            _onCallState = new EngineEvent<_ICallEvents_OnCallStateEventHandler>(engine.Events);
            _onUpdatedInfo = new EngineEvent<_ICallEvents_OnUpdatedInfoEventHandler>(engine.Events);
            IncomingPresentationState = new EngineEvent<_ICallEvents_OnIncomingPresentationStateEventHandler>(engine.Events);
            OutgoingPresentationState = new EngineEvent<_ICallEvents_OnOutgoingPresentationStateEventHandler>(engine.Events);
            CallID = Guid.NewGuid().ToString();
            Info = new StandInCallInfo(this, remoteUrl, remoteDisplayName);
            Text = new StandInTextManager(this);
            Incoming = new StandInIncomingPresentation(this);
            Outgoing = new StandInOutgoingPresentation(this);
            if (incoming)
            {
                Report(DVCallReasonCode.DVCRC_Success, 180);
            }
        }

        internal StandInMediaEngine Engine { get { return _engine; } }
        internal bool IsIncoming { get; private set; }
        internal StandInCallInfo Info { get; private set; }
        internal StandInTextManager Text { get; private set; }
        internal StandInIncomingPresentation Incoming { get; private set; }
        internal StandInOutgoingPresentation Outgoing { get; private set; }
        internal EngineEvent<_ICallEvents_OnIncomingPresentationStateEventHandler> IncomingPresentationState { get; private set; }
        internal EngineEvent<_ICallEvents_OnOutgoingPresentationStateEventHandler> OutgoingPresentationState { get; private set; }

        /// <summary>The conference the call was moved into, or null.</summary>
        internal StandInConference Conference { get; set; }

        internal bool IsEstablished { get { return _state == DVCallState.DVCS_ESTABLISHED; } }

        /// <summary>How long the call has been established (zero before).</summary>
        internal TimeSpan Duration { get { return _establishedAt == default(DateTime) ? TimeSpan.Zero : DateTime.Now - _establishedAt; } }

        /// <summary>For tests: the DTMF tones sent on this call, in order.</summary>
        public IList<DTMFDigit> TonesSent { get { lock (_engine.Sync) return _tones.ToList(); } }

        public string CallID { get; private set; }
        public DVCallState State { get { lock (_engine.Sync) return _state; } }
        public bool HasVideo { get { lock (_engine.Sync) return _videoMode != DVMediaMode.DVMM_INACTIVE; } }
        public DVMediaMode VideoMode { get { lock (_engine.Sync) return _videoMode; } }
        public DVMediaMode TextMode { get { lock (_engine.Sync) return _offerText ? DVMediaMode.DVMM_SENDRECV : DVMediaMode.DVMM_INACTIVE; } }
        public DVRemotePeerType RemotePeerType { get { lock (_engine.Sync) return Conference != null ? DVRemotePeerType.DV_REMOTE_PEER_C3C_CONFERENCE : DVRemotePeerType.DV_REMOTE_PEER_UNKNOWN; } }
        public SIPSubType SubType { get { return SIPSubType.SIP_STANDARD; } }
        public CallInfo CallInfo { get { return Info; } }
        public bool OfferVideo { get { lock (_engine.Sync) return _offerVideo; } set { lock (_engine.Sync) _offerVideo = value; } }
        public bool AcceptVideo { get { lock (_engine.Sync) return _acceptVideo; } set { lock (_engine.Sync) _acceptVideo = value; } }
        public bool OfferText { get { lock (_engine.Sync) return _offerText; } set { lock (_engine.Sync) _offerText = value; } }
        public DVMediaMode AllowedVideoMode { get { lock (_engine.Sync) return _allowedVideoMode; } set { lock (_engine.Sync) _allowedVideoMode = value; } }
        public IncomingPresentation IncomingPresentation { get { return Incoming; } }
        public OutgoingPresentation OutgoingPresentation { get { return Outgoing; } }
        public IVideoTarget VideoTarget { get { lock (_engine.Sync) return _videoTarget; } set { lock (_engine.Sync) _videoTarget = value; } }
        public TextManager TextManager { get { return Text; } }

        public void Invite()
        {
            lock (_engine.Sync)
            {
                Expect(!IsIncoming && _state == DVCallState.DVCS_IDLE);
                _engine.StandInEndpoint.RaiseOutgoingCall(this);
                Move(DVCallState.DVCS_CALL_PREPARING, DVCallMode.DVCM_IDLE, DVCallMode.DVCM_ACTIVE, 0);
                Move(DVCallState.DVCS_CALL_INVITING, DVCallMode.DVCM_IDLE, DVCallMode.DVCM_ACTIVE, 0);
                Establish(_offerVideo);
            }
        }

        public void Answer()
        {
            lock (_engine.Sync)
            {
                Expect(IsIncoming && _state == DVCallState.DVCS_RECV_RINGING);
                Move(DVCallState.DVCS_RECV_ACCEPTING, DVCallMode.DVCM_IDLE, DVCallMode.DVCM_ACTIVE, 0);
                Establish(_remoteOffersVideo && _acceptVideo);
            }
        }

        public void Refuse(int code)
        {
            lock (_engine.Sync)
            {
                Expect(IsIncoming && _state == DVCallState.DVCS_RECV_RINGING);
                Finish(DVCallReasonCode.DVCRC_Success, code);
            }
        }

        public void Hangup()
        {
            lock (_engine.Sync)
            {
                Finish(DVCallReasonCode.DVCRC_Success, 0);
            }
        }

        public void Hold()
        {
            lock (_engine.Sync)
            {
                Expect(IsEstablished && _mode == DVCallMode.DVCM_ACTIVE);
                Move(DVCallState.DVCS_MODE_OFFERING, DVCallMode.DVCM_ACTIVE, DVCallMode.DVCM_LOCAL_HOLD, 0);
                Move(DVCallState.DVCS_ESTABLISHED, DVCallMode.DVCM_LOCAL_HOLD, DVCallMode.DVCM_LOCAL_HOLD, 200);
            }
        }

        public void Resume()
        {
            lock (_engine.Sync)
            {
                Expect(IsEstablished && _mode == DVCallMode.DVCM_LOCAL_HOLD);
                Move(DVCallState.DVCS_MODE_OFFERING, DVCallMode.DVCM_LOCAL_HOLD, DVCallMode.DVCM_ACTIVE, 0);
                Move(DVCallState.DVCS_ESTABLISHED, DVCallMode.DVCM_ACTIVE, DVCallMode.DVCM_ACTIVE, 200);
            }
        }

        /// <summary>
        /// Offers the media again, as set now (OfferVideo: escalation to video). The new media
        /// comes with the answer: it takes effect on the engine's thread after the offer's
        /// notification has been delivered and before the answer's.
        /// </summary>
        public void Reinvite()
        {
            lock (_engine.Sync)
            {
                Expect(IsEstablished);
                var mode = _mode;
                var video = Negotiated(_offerVideo);
                Move(DVCallState.DVCS_MODE_OFFERING, mode, mode, 0);
                _engine.Events.Post(() => { lock (_engine.Sync) if (_state != DVCallState.DVCS_FINISHED) _videoMode = video; });
                Move(DVCallState.DVCS_ESTABLISHED, mode, mode, 200);
                _onUpdatedInfo.Raise(h => h(this, Info));
            }
        }

        public void SendDTMFTone(DTMFDigit digit)
        {
            lock (_engine.Sync)
            {
                Expect(IsEstablished);
                _tones.Add(digit);
            }
        }

        public void Remove()
        {
            lock (_engine.Sync)
            {
                Finish(DVCallReasonCode.DVCRC_Success, 0);
                _engine.StandInEndpoint.StandInCalls.Remove(this);
            }
        }

        public void Transfer(string targetURL, string targetDisplayName) { throw new NotSupportedException(); }
        public Call DualTransfer(string targetURL, string targetDisplayName, string theirTargetURL, string theirTargetDisplayName) { throw new NotSupportedException(); }
        public Call AcceptTransfer() { throw new NotSupportedException(); }
        public void RejectTransfer() { throw new NotSupportedException(); }
        public void Redirect(string targetURI, object permanent) { throw new NotSupportedException(); }

        private bool AllowsVideo
        {
            get { return _allowedVideoMode != DVMediaMode.DVMM_INACTIVE && _allowedVideoMode != DVMediaMode.DVMM_INVALID; }
        }

        // Called under the engine's lock: a call in another state refuses with DVICHR_WrongCallState.
        internal void Expect(bool rightState)
        {
            if (!rightState)
            {
                throw EngineError.Of(DVICallHRESULT.DVICHR_WrongCallState, "The call is " + _state + ".");
            }
        }

        private DVMediaMode Negotiated(bool video)
        {
            return video && AllowsVideo ? _allowedVideoMode : DVMediaMode.DVMM_INACTIVE;
        }

        private void Establish(bool video)
        {
            _videoMode = Negotiated(video);
            _establishedAt = DateTime.Now;
            Move(DVCallState.DVCS_ESTABLISHED, DVCallMode.DVCM_ACTIVE, DVCallMode.DVCM_ACTIVE, 200);
        }

        private void Move(DVCallState state, DVCallMode mode, DVCallMode nextMode, int sipCode)
        {
            _state = state;
            _mode = mode;
            var next = nextMode;
            _onCallState.Raise(h => h(this, state, mode, next, DVCallReasonCode.DVCRC_Success, sipCode));
        }

        private void Report(DVCallReasonCode reason, int sipCode)
        {
            var state = _state;
            var mode = _mode;
            _onCallState.Raise(h => h(this, state, mode, mode, reason, sipCode));
        }

        // Called under the engine's lock; a finished call stays finished.
        internal void Finish(DVCallReasonCode reason, int sipCode)
        {
            if (_state == DVCallState.DVCS_FINISHED)
            {
                return;
            }
            Incoming.End();
            Outgoing.End();
            _state = DVCallState.DVCS_FINISHED;
            _mode = DVCallMode.DVCM_IDLE;
            _videoMode = DVMediaMode.DVMM_INACTIVE;
            Report(reason, sipCode);
            if (Conference != null)
            {
                Conference.CallEnded();
            }
        }

        public event _ICallEvents_OnCallStateEventHandler OnCallState { add { _onCallState.Add(value); } remove { _onCallState.Remove(value); } }
        public event _ICallEvents_OnUpdatedInfoEventHandler OnUpdatedInfo { add { _onUpdatedInfo.Add(value); } remove { _onUpdatedInfo.Remove(value); } }
        public event _ICallEvents_OnIncomingPresentationStateEventHandler OnIncomingPresentationState { add { IncomingPresentationState.Add(value); } remove { IncomingPresentationState.Remove(value); } }
        public event _ICallEvents_OnOutgoingPresentationStateEventHandler OnOutgoingPresentationState { add { OutgoingPresentationState.Add(value); } remove { OutgoingPresentationState.Remove(value); } }

        // Transfers and far-end camera control are not simulated: never raised.
        public event _ICallEvents_OnTransferOfferedEventHandler OnTransferOffered;
        public event _ICallEvents_OnUpdatedFECCStateEventHandler OnUpdatedFECCState;
    }

    /// <summary>What a call tells about its far end and its media.</summary>
    public sealed class StandInCallInfo : CallInfo
    {
        private readonly StandInCall _call;
        private readonly StandInRTPInfo _rtp;
        private readonly StandInMediaInfo _media;

        internal StandInCallInfo(StandInCall call, string remoteUrl, string remoteDisplayName)
        {
            _call = call;
            RemoteURL = remoteUrl;
            RemoteDisplayName = remoteDisplayName ?? string.Empty;
            _rtp = new StandInRTPInfo(call);
            _media = new StandInMediaInfo(call);
        }

        public string RemoteDisplayName { get; private set; }
        public string RemoteURL { get; private set; }
        public string RemoteContact { get { return "<" + RemoteURL + ">"; } }

        public string LocalURL
        {
            get
            {
                var endpoint = _call.Engine.StandInEndpoint;
                return endpoint.StandInSIPRegistration.SIPAddressOfRecord ?? endpoint.StandInNetworking.contactURL;
            }
        }

        public CallSignalingInfo SignalingInfo { get { return new StandInSignalingInfo(); } }
        public CallRTPInfo RTPInfo { get { return _rtp; } }
        public CallMediaInfo MediaInfo { get { return _media; } }

        public void DeleteFromCallLog() { throw new NotSupportedException(); }
    }

    /// <summary>The far end's signaling: another engine like this one.</summary>
    public sealed class StandInSignalingInfo : CallSignalingInfo
    {
        public string RemoteSIPUserAgent { get { return "MediaEngineStandIn/" + typeof(StandInSignalingInfo).Assembly.GetName().Version; } }
    }

    /// <summary>
    /// The call's media as the simulated devices make it: 1280x720 video each way while the call
    /// has video (none sent while the camera is muted), 1920x1080 for a presentation.
    /// </summary>
    public sealed class StandInMediaInfo : CallMediaInfo
    {
        private readonly StandInCall _call;

        internal StandInMediaInfo(StandInCall call)
        {
            _call = call;
        }

        private bool Sending { get { return _call.HasVideo && !_call.Engine.StandInEndpoint.StandInMediaControls.VideoInputMute; } }

        public VideoDeviceStatus VideoCaptureDeviceStatus
        {
            get
            {
                var status = _call.Engine.StandInEndpoint.StandInMediaControls.CameraStatus;
                return status == VideoDeviceStatus.DVVDS_ReadyToUse && Sending && _call.IsEstablished ? VideoDeviceStatus.DVVDS_InUseByMediaEngine : status;
            }
        }

        public int VideoTransmitWidth { get { return Sending ? 1280 : 0; } }
        public int VideoTransmitHeight { get { return Sending ? 720 : 0; } }
        public int VideoPlaybackWidth { get { return _call.HasVideo ? 1280 : 0; } }
        public int VideoPlaybackHeight { get { return _call.HasVideo ? 720 : 0; } }
        public int PresentationVideoTransmitWidth { get { return _call.Outgoing.IsActive ? 1920 : 0; } }
        public int PresentationVideoTransmitHeight { get { return _call.Outgoing.IsActive ? 1080 : 0; } }
        public int PresentationVideoPlaybackWidth { get { return _call.Incoming.IsActive ? 1920 : 0; } }
        public int PresentationVideoPlaybackHeight { get { return _call.Incoming.IsActive ? 1080 : 0; } }
        public METxResolutionConstraint TransmitResolutionConstraint { get { return METxResolutionConstraint.ME_TXRES_None; } }
        public MERxResolutionConstraint ReceiveResolutionConstraint { get { return MERxResolutionConstraint.ME_RXRES_None; } }
    }

    /// <summary>
    /// The call's RTP streams, by name: "audio" while the call is established, "video" while it has
    /// video, "presentation" while a presentation runs either way; a stream not flowing is null.
    /// </summary>
    public sealed class StandInRTPInfo : CallRTPInfo
    {
        internal const string Audio = "audio", Video = "video", Presentation = "presentation";
        private readonly StandInCall _call;

        internal StandInRTPInfo(StandInCall call)
        {
            _call = call;
        }

        public CallRTPStreamInfo this[string name]
        {
            get
            {
                switch (name)
                {
                    case Audio:
                        return _call.IsEstablished ? new StandInRTPStreamInfo(_call, name, 50, 64000, 5004) : null;
                    case Video:
                        return _call.IsEstablished && _call.HasVideo ? new StandInRTPStreamInfo(_call, name, 30, 1500000, 5006) : null;
                    case Presentation:
                        return _call.IsEstablished && (_call.Incoming.IsActive || _call.Outgoing.IsActive) ? new StandInRTPStreamInfo(_call, name, 15, 800000, 5008) : null;
                    default:
                        throw new ArgumentException("No RTP stream is named " + name + ".", "name");
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new[] { Audio, Video, Presentation }.Select(n => this[n]).Where(s => s != null).ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// One RTP stream of an established call, counted from the time it was established: a steady
    /// packet rate and data rate, nothing lost (the simulated network loses nothing).
    /// </summary>
    public sealed class StandInRTPStreamInfo : CallRTPStreamInfo
    {
        private readonly StandInCall _call;
        private readonly string _name;
        private readonly int _packetsPerSecond, _bitsPerSecond, _port;

        internal StandInRTPStreamInfo(StandInCall call, string name, int packetsPerSecond, int bitsPerSecond, int port)
        {
            _call = call;
            _name = name;
            _packetsPerSecond = packetsPerSecond;
            _bitsPerSecond = bitsPerSecond;
            _port = port;
        }

        public int LocalRTCPPort { get { return _port + 1; } }
        public int RemoteRTCPPort { get { return _port + 1; } }

        /// <summary>The host of the far end's address.</summary>
        public string RemoteIP
        {
            get
            {
                var address = _call.Info.RemoteURL ?? string.Empty;
                var at = address.IndexOf('@');
                var host = at >= 0 ? address.Substring(at + 1) : address.Substring(address.IndexOf(':') + 1);
                return host.Split(':', ';', '>')[0];
            }
        }

        private string Codec { get { return _name == StandInRTPInfo.Audio ? "G.722" : "H.264"; } }
        private double FrameRate { get { return _name == StandInRTPInfo.Audio ? 0 : _packetsPerSecond; } }
        private int Packets { get { return (int)(_call.Duration.TotalSeconds * _packetsPerSecond); } }

        public CallRTPCurrentInfo CurrentSending { get { return new StandInRTPCurrentInfo(Codec, _bitsPerSecond, FrameRate); } }
        public CallRTPCurrentInfo CurrentReceiving { get { return new StandInRTPCurrentInfo(Codec, _bitsPerSecond, FrameRate); } }
        public CallRTPTotalInfo TotalSending { get { return new StandInRTPTotalInfo(Packets, FrameRate > 0 ? Packets : 0); } }
        public CallRTPTotalInfo TotalReceiving { get { return new StandInRTPTotalInfo(Packets, FrameRate > 0 ? Packets : 0); } }
    }

    /// <summary>The current figures of one direction of a stream.</summary>
    public sealed class StandInRTPCurrentInfo : CallRTPCurrentInfo
    {
        internal StandInRTPCurrentInfo(string codec, double payloadDataRate, double frameRate)
        {
            Codec = codec;
            PayloadDataRate = payloadDataRate;
            FrameRate = frameRate;
        }

        public string Codec { get; private set; }
        public double PayloadDataRate { get; private set; }
        public double PacketLossFraction { get { return 0; } }
        public double RestoredPacketsFraction { get { return 0; } }
        public double JitterBufferDelay { get { return 0; } }
        public double FrameRate { get; private set; }
    }

    /// <summary>The running totals of one direction of a stream.</summary>
    public sealed class StandInRTPTotalInfo : CallRTPTotalInfo
    {
        internal StandInRTPTotalInfo(int packets, int frames)
        {
            Packets = packets;
            Frames = frames;
        }

        public int Packets { get; private set; }
        public int LostPackets { get { return 0; } }
        public int DroppedPackets { get { return 0; } }
        public int Frames { get; private set; }
        public int SkippedFrames { get { return 0; } }
    }
}

// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: a call's text messages and presentations.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using MediaEngineLib;

    /// <summary>
    /// A call's text messages, sent and received, kept by id. Sending needs an established call.
    /// </summary>
    public sealed class StandInTextManager : TextManager
    {
        private sealed class Message
        {
            internal string Author, Time, Text;
        }

        private readonly StandInCall _call;
        private readonly List<Message> _messages = new List<Message>();
        private readonly EngineEvent<_ITextManagerEvents_OnIncomingMsgEventHandler> _onIncomingMsg;
        private readonly EngineEvent<_ITextManagerEvents_OnIncomingMsgEditedEventHandler> _onIncomingMsgEdited;

        internal StandInTextManager(StandInCall call)
        {
            _call = call;
            _onIncomingMsg = new EngineEvent<_ITextManagerEvents_OnIncomingMsgEventHandler>(call.Engine.Events);
            _onIncomingMsgEdited = new EngineEvent<_ITextManagerEvents_OnIncomingMsgEditedEventHandler>(call.Engine.Events);
        }

        private object Sync { get { return _call.Engine.Sync; } }

        // Called under the engine's lock; the id is the message's place in the list.
        private int Keep(string author, string text)
        {
            _messages.Add(new Message { Author = author, Time = DateTime.Now.ToString("s", CultureInfo.InvariantCulture), Text = text });
            return _messages.Count - 1;
        }

        private Message Get(int messageId)
        {
            if (messageId < 0 || messageId >= _messages.Count)
            {
                throw new ArgumentOutOfRangeException("messageId", messageId, "No message has this id.");
            }
            return _messages[messageId];
        }

        public int SendMsg(string text)
        {
            lock (Sync)
            {
                _call.Expect(_call.IsEstablished);
                var endpoint = _call.Engine.StandInEndpoint;
                return Keep(endpoint.StandInNetworking.SIPDisplayName ?? _call.Info.LocalURL, text);
            }
        }

        public void EditMsg(int messageId, string newText)
        {
            lock (Sync)
            {
                Get(messageId).Text = newText;
            }
        }

        public string GetMsgAuthor(int messageId) { lock (Sync) return Get(messageId).Author; }
        public string GetMsgTime(int messageId) { lock (Sync) return Get(messageId).Time; }
        public string GetMsgText(int messageId) { lock (Sync) return Get(messageId).Text; }

        // Called under the engine's lock, for the far end.
        internal int Receive(string text)
        {
            var info = _call.Info;
            var sender = string.IsNullOrEmpty(info.RemoteDisplayName) ? info.RemoteURL : info.RemoteDisplayName;
            var id = Keep(sender, text);
            _onIncomingMsg.Raise(h => h(sender, id, text));
            return id;
        }

        // Called under the engine's lock, for the far end.
        internal void ReceiveEdit(int messageId, string text)
        {
            Get(messageId).Text = text;
            _onIncomingMsgEdited.Raise(h => h(messageId, text));
        }

        public event _ITextManagerEvents_OnIncomingMsgEventHandler OnIncomingMsg { add { _onIncomingMsg.Add(value); } remove { _onIncomingMsg.Remove(value); } }
        public event _ITextManagerEvents_OnIncomingMsgEditedEventHandler OnIncomingMsgEdited { add { _onIncomingMsgEdited.Add(value); } remove { _onIncomingMsgEdited.Remove(value); } }

        // The text history is not saved by the stand-in: never raised.
        public event _ITextManagerEvents_OnHistorySaveEventHandler OnHistorySave;
    }

    /// <summary>
    /// The presentation the far end shows on a call: started and stopped by the far end (see
    /// StandInRemoteParty); StopPresentation stops receiving it. Reported by the call's
    /// OnIncomingPresentationState.
    /// </summary>
    public sealed class StandInIncomingPresentation : IncomingPresentation
    {
        private readonly StandInCall _call;
        private DVPresentationState _state = DVPresentationState.DVPS_INACTIVE;

        internal StandInIncomingPresentation(StandInCall call)
        {
            _call = call;
        }

        internal bool IsActive { get { return _state == DVPresentationState.DVPS_ACTIVE; } }

        private void Move(DVPresentationState state, DVPresentationReasonCode reason)
        {
            _state = state;
            _call.IncomingPresentationState.Raise(h => h(_call, state, reason));
        }

        // Called under the engine's lock, for the far end: it takes the floor from a local one.
        internal void Start()
        {
            _call.Expect(_call.IsEstablished);
            _call.Outgoing.End();
            Move(DVPresentationState.DVPS_STARTING, DVPresentationReasonCode.DVPR_Success);
            Move(DVPresentationState.DVPS_ACTIVE, DVPresentationReasonCode.DVPR_Success);
        }

        // Called under the engine's lock.
        internal void End()
        {
            if (_state != DVPresentationState.DVPS_INACTIVE)
            {
                Move(DVPresentationState.DVPS_STOPPING, DVPresentationReasonCode.DVPR_Success);
                Move(DVPresentationState.DVPS_INACTIVE, DVPresentationReasonCode.DVPR_Success);
            }
        }

        public void StopPresentation()
        {
            lock (_call.Engine.Sync)
            {
                End();
            }
        }

        public IVideoTarget VideoTarget { get; set; }
    }

    /// <summary>
    /// The presentation this end shows on a call: a monitor, a window or an area of a window.
    /// Starting needs an established call and fails with DVPR_ActivePresentationExists while the
    /// far end presents. Reported by the call's OnOutgoingPresentationState.
    /// </summary>
    public sealed class StandInOutgoingPresentation : OutgoingPresentation
    {
        private readonly StandInCall _call;
        private readonly HashSet<long> _maskedWindows = new HashSet<long>();
        private DVPresentationState _state = DVPresentationState.DVPS_INACTIVE;

        internal StandInOutgoingPresentation(StandInCall call)
        {
            _call = call;
        }

        internal bool IsActive { get { return _state == DVPresentationState.DVPS_ACTIVE; } }

        /// <summary>For tests: what is shown ("monitor 1", "window 42", "area of window 42"), or null.</summary>
        public string Source { get; private set; }

        private void Move(DVPresentationState state, DVPresentationReasonCode reason)
        {
            _state = state;
            _call.OutgoingPresentationState.Raise(h => h(_call, state, reason));
        }

        private void Start(string source)
        {
            lock (_call.Engine.Sync)
            {
                _call.Expect(_call.IsEstablished);
                if (_call.Incoming.IsActive)
                {
                    _call.OutgoingPresentationState.Raise(h => h(_call, DVPresentationState.DVPS_INACTIVE, DVPresentationReasonCode.DVPR_ActivePresentationExists));
                    return;
                }
                Source = source;
                if (_state != DVPresentationState.DVPS_ACTIVE)
                {
                    Move(DVPresentationState.DVPS_STARTING, DVPresentationReasonCode.DVPR_Success);
                    Move(DVPresentationState.DVPS_ACTIVE, DVPresentationReasonCode.DVPR_Success);
                }
            }
        }

        private void Continue(string source)
        {
            lock (_call.Engine.Sync)
            {
                _call.Expect(IsActive);
                Source = source;
            }
        }

        // Called under the engine's lock.
        internal void End()
        {
            if (_state != DVPresentationState.DVPS_INACTIVE)
            {
                Source = null;
                Move(DVPresentationState.DVPS_STOPPING, DVPresentationReasonCode.DVPR_Success);
                Move(DVPresentationState.DVPS_INACTIVE, DVPresentationReasonCode.DVPR_Success);
            }
        }

        public void StartMonitorPresentation(int nMonitor) { Start("monitor " + nMonitor); }
        public void StartWindowPresentation(long hWnd) { Start("window " + hWnd); }
        public void StartAreaPresentation(long hWnd, int nLeftTopX, int nLeftTopY, int nAreaWidth, int nAreaHeight) { Start("area of window " + hWnd); }
        public void ContinueMonitorPresentation(int nMonitor) { Continue("monitor " + nMonitor); }
        public void ContinueWindowPresentation(long hWnd) { Continue("window " + hWnd); }
        public void ContinueAreaPresentation(long hWnd, int nLeftTopX, int nLeftTopY, int nAreaWidth, int nAreaHeight) { Continue("area of window " + hWnd); }

        public void StopPresentation()
        {
            lock (_call.Engine.Sync)
            {
                End();
            }
        }

        /// <summary>Any window can be shown: there is no other process's window to refuse here.</summary>
        public bool CanBeShared(long hWnd) { return hWnd != 0; }

        public void AddMaskedWindow(long hWnd) { lock (_maskedWindows) _maskedWindows.Add(hWnd); }
        public void RemoveMaskedWindow(long hWnd) { lock (_maskedWindows) _maskedWindows.Remove(hWnd); }
        public bool IsWindowMasked(long hWnd) { lock (_maskedWindows) return _maskedWindows.Contains(hWnd); }
    }
}

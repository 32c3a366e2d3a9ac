/*
 * Wraps an engine Participant for the UI: most properties read through to the engine object on
 * every get, while the mute flag is cached and updated from conference events. Adding the first
 * PropertyChanged handler hooks three conference events, and removing the last handler unhooks
 * them. The event handlers filter by participant ID and post the change to the dispatcher with
 * BeginInvoke. Equality and hashing go by Id, and ordering goes by display name.
 */
using System;
using System.ComponentModel;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// One conference participant. While PropertyChanged has handlers the wrapper follows the
    /// conference's events about this participant and raises PropertyChanged on the dispatcher;
    /// Dispose stops that. Participants sort by display name.
    /// </summary>
    public class AvParticipant : IAvParticipant
    {
        /// <summary>
        /// Every PropertyChanged that a conference event triggers is posted through this dispatcher
        /// with BeginInvoke.
        /// </summary>
        private readonly Dispatcher _disp;
        /// <summary>
        /// Nulled on Dispose; a null conference makes Subscribe return without touching any event.
        /// </summary>
        private Conference _conference;
        private Participant _participant;
        /// <summary>
        /// Backing delegate for the custom event accessors; its changes between null and non-null
        /// decide when the conference events are hooked or unhooked.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Read from IsAudioMute only at construction; after that it changes only through the
        /// IsMuted setter, which the mute and unmute handlers call while handlers are attached.
        /// </summary>
        private bool _isMuted;
        private bool _disposed;

        public AvParticipant(Dispatcher disp, Conference conference, Participant participant)
        {
            _disp = disp;
            _conference = conference;
            _participant = participant;
            _isMuted = participant.IsAudioMute;
        }

        public string Id
        {
            get { return _participant.ID; }
        }

        public string DisplayName
        {
            get
            {
                // A null or empty engine name falls back to what CallExtension.GetDisplayName
                // gives for the URI.
                var name = _participant.DisplayName;
                return string.IsNullOrEmpty(name) ? CallExtension.GetDisplayName(_participant.URI) : name;
            }
        }

        public string URI
        {
            get { return _participant.URI; }
        }

        public string CallId
        {
            get { return _participant.CallID; }
        }

        public bool IsSelf
        {
            get { return _participant.IsSelf; }
        }

        public bool IsConnected
        {
            get { return _participant.State == DVParticipantState.DVPS_Connected; }
        }

        public bool IsMuted
        {
            get { return _isMuted; }
            // Notifies only on a real change, and IsMuteEnabled is re-announced with it because
            // that property checks the opposite action; setting this does not call the engine,
            // Mute and Unmute do.
            set
            {
                if (_isMuted != value)
                {
                    _isMuted = value;
                    OnPropertyChanged(nameof(IsMuted));
                    OnPropertyChanged(nameof(IsMuteEnabled));
                }
            }
        }

        public bool IsMuteEnabled
        {
            get
            {
                // Checks the action that would reverse the current state: with _isMuted true, the
                // DVAPA_Unmute bit must be set in AllowedActions, otherwise the result is false.
                var action = _isMuted ? DVAllowedParticipantAction.DVAPA_Unmute : DVAllowedParticipantAction.DVAPA_Mute;
                return (_participant.AllowedActions & (int)action) != 0;
            }
        }

        public Participant LowLevelParticipant
        {
            get { return _participant; }
        }

        public bool IsMaintenance
        {
            get { return _participant.IsMaintenance; }
        }

        /// <summary>
        /// The engine mutes here; the cached IsMuted follows only when the conference reports the
        /// mute and handlers are attached.
        /// </summary>
        public void Mute()
        {
            _participant.Mute();
        }

        public void Unmute()
        {
            _participant.Unmute();
        }

        public void Click(int x, int y, int width, int height)
        {
            _participant.Click(x, y, width, height);
        }

        public void ModifyVideoLayout(string layout)
        {
            _participant.ModifyVideoLayout(layout);
        }

        public void ModifyVideoLayoutPane(int pane, string layout)
        {
            _participant.ModifyVideoLayoutPane(pane, layout);
        }

        public void EnableTagging(bool isEnabled)
        {
            _participant.EnableTagging(isEnabled);
        }

        public void EnableActiveSpeakerHighlighting(bool isEnabled)
        {
            _participant.EnableActiveSpeakerHighlighting(isEnabled);
        }

        public void SetLanguage(object speaking, object translate, object transcription)
        {
            _participant.SetLanguage(speaking, translate, transcription);
        }

        public int CompareTo(object obj)
        {
            // A null or non-participant argument returns 1, so this participant sorts after it;
            // names compare case-insensitively in the current culture.
            var other = obj as IAvParticipant;
            return other == null ? 1 : string.Compare(DisplayName, other.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        // The conversation hands out a new wrapper each time it is asked, so two wrappers of one
        // participant are equal: callers look participants up with Contains and IndexOf.
        public override bool Equals(object obj)
        {
            var other = obj as IAvParticipant;
            return other != null && string.Equals(other.Id, Id);
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, a null Id hashing like an empty string, so
        /// equal wrappers share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return (Id ?? string.Empty).GetHashCode();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The first handler hooks the conference before it is added; later handlers only
                // join the delegate, and after Dispose nothing is hooked.
                if (_propertyChanged == null && !_disposed)
                {
                    Subscribe(true);
                }
                _propertyChanged += value;
            }
            remove
            {
                // Removing the last handler unhooks the conference, so a wrapper nobody observes
                // holds no conference subscriptions.
                _propertyChanged -= value;
                if (_propertyChanged == null && !_disposed)
                {
                    Subscribe(false);
                }
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                // Must run before _conference is cleared below, otherwise Subscribe(false) would
                // return early and the three handlers would stay attached.
                if (_propertyChanged != null)
                {
                    Subscribe(false);
                }
                _propertyChanged = null;
                _conference = null;
                _disposed = true;
            }
        }

        private void Subscribe(bool on)
        {
            if (_conference == null)
            {
                return;
            }

            if (on)
            {
                _conference.OnMuteParticipant += Conference_OnMuteParticipant;
                _conference.OnUnmuteParticipant += Conference_OnUnmuteParticipant;
                _conference.OnParticipantStateChanged += Conference_OnParticipantStateChanged;
            }
            else
            {
                _conference.OnMuteParticipant -= Conference_OnMuteParticipant;
                _conference.OnUnmuteParticipant -= Conference_OnUnmuteParticipant;
                _conference.OnParticipantStateChanged -= Conference_OnParticipantStateChanged;
            }
        }

        /// <summary>
        /// Compares IDs rather than references, so any Participant object with the same ID counts;
        /// after Dispose every event is ignored.
        /// </summary>
        private bool IsThis(Participant p)
        {
            return p != null && !_disposed && p.ID == _participant.ID;
        }

        private void Conference_OnMuteParticipant(Conference conf, Participant p, bool mutedViaFocus, bool isSelfMute, bool isRemoteMute, DVParticipantReasonCode code)
        {
            if (IsThis(p))
            {
                // Posted rather than run inline, so the setter and its notifications run on the
                // dispatcher's thread.
                _disp.BeginInvoke(() => IsMuted = true);
            }
        }

        private void Conference_OnUnmuteParticipant(Conference conf, Participant p, DVParticipantReasonCode code)
        {
            if (IsThis(p))
            {
                _disp.BeginInvoke(() => IsMuted = false);
            }
        }

        private void Conference_OnParticipantStateChanged(Conference conf, Participant p, DVParticipantState state, DVParticipantReasonCode code)
        {
            if (IsThis(p))
            {
                // Each of these properties reads engine state that a state change may move, so all
                // three are re-announced together.
                _disp.BeginInvoke(() =>
                {
                    OnPropertyChanged(nameof(IsConnected));
                    OnPropertyChanged(nameof(DisplayName));
                    OnPropertyChanged(nameof(IsMuteEnabled));
                });
            }
        }

        private void OnPropertyChanged(string name)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}

// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: what the far end does, for tests to call.
namespace MediaEngineStandIn
{
    using System;
    using MediaEngineLib;

    /// <summary>
    /// For tests: the far end of the engine's calls, and the conference server. Each method does
    /// what the network would bring to the engine, and the engine reports it through its events
    /// as it reports its own changes. Nothing in the program calls these.
    /// </summary>
    public sealed class StandInRemoteParty
    {
        private readonly StandInMediaEngine _engine;

        internal StandInRemoteParty(StandInMediaEngine engine)
        {
            _engine = engine;
        }

        private static StandInCall Own(Call call)
        {
            var own = call as StandInCall;
            if (own == null)
            {
                throw new ArgumentException("Not a call of the stand-in engine.", "call");
            }
            return own;
        }

        private static StandInConference Own(Conference conference)
        {
            var own = conference as StandInConference;
            if (own == null)
            {
                throw new ArgumentException("Not a conference of the stand-in engine.", "conference");
            }
            return own;
        }

        /// <summary>
        /// Someone calls this end: a new call ringing (DVCS_RECV_RINGING), raised by the calls'
        /// OnCallCreated and the endpoint's OnIncomingCall (with no conference). Needs a running
        /// engine with the network up.
        /// </summary>
        public Call IncomingCall(string remoteUri, string remoteDisplayName = null, bool withVideo = true)
        {
            lock (_engine.Sync)
            {
                if (!_engine.IsInitialized || !_engine.IsNetworkAvailable)
                {
                    throw new InvalidOperationException("The engine cannot be reached: it is not running or its network is down.");
                }
                var call = _engine.StandInEndpoint.StandInCalls.Add(new StandInCall(_engine, true, remoteUri, remoteDisplayName, withVideo));
                _engine.StandInEndpoint.RaiseIncomingCall(call);
                return call;
            }
        }

        /// <summary>The far end hangs up: the call finishes (DVCS_FINISHED, DVCRC_Success).</summary>
        public void Hangup(Call call)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Finish(DVCallReasonCode.DVCRC_Success, 200);
            }
        }

        /// <summary>The far end sends a text message on an established call (OnIncomingMsg); returns its id.</summary>
        public int SendMessage(Call call, string text)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Expect(own.IsEstablished);
                return own.Text.Receive(text);
            }
        }

        /// <summary>The far end edits a message it sent (OnIncomingMsgEdited).</summary>
        public void EditMessage(Call call, int messageId, string text)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Text.ReceiveEdit(messageId, text);
            }
        }

        /// <summary>
        /// The far end starts presenting on an established call (OnIncomingPresentationState:
        /// starting, active); a presentation of this end stops first.
        /// </summary>
        public void StartPresentation(Call call)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Incoming.Start();
            }
        }

        /// <summary>The far end stops presenting (OnIncomingPresentationState: stopping, inactive).</summary>
        public void StopPresentation(Call call)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Incoming.End();
            }
        }

        /// <summary>
        /// The far end of an established call is a conference server and takes the call into the
        /// conference <paramref name="conferenceId"/>: the endpoint's OnCalledIntoConference, then
        /// the conference connecting and active, with two participants, this end (IsSelf) and the
        /// call's far end, each created and connected.
        /// </summary>
        public Conference CallIntoConference(Call call, string conferenceId, string guestPin = null)
        {
            var own = Own(call);
            lock (_engine.Sync)
            {
                own.Expect(own.IsEstablished && own.Conference == null);
                var conference = new StandInConference(own, conferenceId, guestPin);
                conference.Connect(own.Info.LocalURL, _engine.StandInEndpoint.StandInNetworking.SIPDisplayName);
                return conference;
            }
        }

        /// <summary>
        /// Someone joins the conference: the participants' OnParticipantCreated (connecting), then
        /// the conference's OnParticipantStateChanged (connected).
        /// </summary>
        public Participant JoinConference(Conference conference, string uri, string displayName)
        {
            var own = Own(conference);
            lock (_engine.Sync)
            {
                return own.StandInParticipants.Join(uri, displayName, false);
            }
        }

        /// <summary>
        /// A participant leaves the conference: OnParticipantStateChanged (disconnected),
        /// OnParticipantLeaveConference, then the participants' OnParticipantRemoved.
        /// </summary>
        public void LeaveConference(Conference conference, Participant participant)
        {
            var own = Own(conference);
            lock (_engine.Sync)
            {
                own.StandInParticipants.Leave(participant as StandInParticipant);
            }
        }

        /// <summary>The conference's host (elsewhere) locks or unlocks it (OnConferenceLockChanged).</summary>
        public void LockConference(Conference conference, bool locked)
        {
            var own = Own(conference);
            lock (_engine.Sync)
            {
                own.SetLock(locked);
            }
        }

        /// <summary>
        /// The conference's host (elsewhere) mutes this end (OnMuteParticipant, a remote mute of
        /// the participant IsSelf), or asks it to unmute (OnUnmuteParticipantMicrophone).
        /// </summary>
        public void HostMutesSelf(Conference conference, bool mute)
        {
            var own = Own(conference);
            lock (_engine.Sync)
            {
                own.HostMutesSelf(mute);
            }
        }

        /// <summary>
        /// The conference's host ends it: OnConferenceEnded, then the call finishes with
        /// DVCRC_ConferenceTerminatedByHost and the conference with it.
        /// </summary>
        public void EndConference(Conference conference)
        {
            var own = Own(conference);
            lock (_engine.Sync)
            {
                own.End();
            }
        }
    }
}

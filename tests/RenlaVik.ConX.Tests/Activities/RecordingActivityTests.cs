using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The recording requests, published as the recording buttons publish them, which wait for the
    /// engine's answer, and the end of a call releasing such a wait.
    /// </summary>
    public class RecordingActivityTests : ActivityTestBase
    {
        [Fact]
        public void A_recording_starts_pauses_continues_and_stops()
        {
            Activate();
            Dial();

            var session = Request<TurnRecordingRequest, TurnRecordingComplite>(true).Data as IAvRecordingSession;
            Assert.True(session.IsActive);
            Assert.Equal(RecordingSessionState.Paused, State(Request<PauseRecordingRequest, PauseRecordingComplite>(session)));
            Assert.Equal(RecordingSessionState.Recording, State(Request<ContinueRecordingRequest, ContinueRecordingComplite>(session)));
            Assert.Equal(RecordingSessionState.Stopped, State(Request<StopRecordingRequest, StopRecordingComplite>(session)));
            Assert.False(session.IsActive);
        }

        [Fact]
        public void A_call_that_ends_releases_the_request_waiting_on_it()
        {
            Activate();
            var call = Dial();
            // A session never started: stopping it is never reported, so the request waits.
            var idle = Services.AvPhone.RecordingManager.CreateSession(call);
            ICompliteParams done = null;
            Action<ICompliteParams> stopped = p => done = p;
            StopRecordingComplite.SubscribeTo(stopped);
            StopRecordingRequest.PublishRequest(idle);
            Until(() => Services.Logger.ToString().Contains("StopRecordingStateChangedEventKey"));

            Remote.Hangup(call.LowLevelCall);
            // Released by the end of the call, long before the activity's own timeout.
            Until(() => done != null);
            Assert.Null(done.Exception);
            Assert.Null(done.Data);
            StopRecordingComplite.UnsubscribeFrom(stopped);
        }

        private static RecordingSessionState State(ICompliteParams done)
        {
            Assert.Null(done.Exception);
            return ((RecordingStateChangedEventArgs)done.Data).State;
        }
    }
}

using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// A recording request waits for the engine's answer; the end of the call releases that wait.
    /// (The recording toolbar's own test covers start, pause, continue and stop.)
    /// </summary>
    public class RecordingActivityTests : ActivityTestBase
    {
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
    }
}

using MediaEngineLib;
using RenlaVik.ConX.Model.Causes;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class CauseTests
    {
        [Fact]
        public void A_call_failure_maps_to_its_own_cause()
        {
            var byHost = CallReasonCodes.GetCause(DVCallReasonCode.DVCRC_ConferenceTerminatedByHost);
            Assert.True(byHost.IsFailure);
            Assert.Equal((int)DVCallReasonCode.DVCRC_ConferenceTerminatedByHost, byHost.Code);

            // A SIP answer the table does not know keeps the generic invite failure.
            var invite = CallReasonCodes.GetCause(DVCallReasonCode.DVCRC_InviteFailed, 499);
            Assert.Equal((int)DVCallReasonCode.DVCRC_InviteFailed, invite.Code);

            var busy = CallReasonCodes.GetCause(DVCallReasonCode.DVCRC_InviteFailed, 486);
            Assert.Equal(486, busy.ResultCode);

            // A code without an entry falls back to the unknown cause.
            Assert.Equal((int)DVCallReasonCode.DVCRC_Unknown, CallReasonCodes.GetCause(DVCallReasonCode.DVCRC_Redirected).Code);
            Assert.False(CallReasonCodes.GetCause(DVCallReasonCode.DVCRC_Success).IsFailure);
        }
    }
}

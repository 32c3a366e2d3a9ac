using MediaEngineLib;
using RenlaVik.ConX.Assets.Properties;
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

        [Fact]
        public void A_registration_failure_maps_to_its_own_cause()
        {
            var auth = RegistrationReasonCodes.GetCause(DVSIPRegistrationReasonCode.DVSR_AuthenticationFailed);
            Assert.True(auth.IsFailure);
            Assert.Equal((int)DVSIPRegistrationReasonCode.DVSR_AuthenticationFailed, auth.Code);
            Assert.Equal(Resources.Registration_Error_AuthenticationFailed_Text, auth.Message);

            var unknown = RegistrationReasonCodes.GetCause(DVSIPRegistrationReasonCode.DVSR_UnknownReason);
            Assert.Equal("The registration failed for an unknown reason.", unknown.Message);
            Assert.False(RegistrationReasonCodes.GetCause(DVSIPRegistrationReasonCode.DVSR_Success).IsFailure);
        }
    }
}

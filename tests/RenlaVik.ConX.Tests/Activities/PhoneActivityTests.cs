using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The branch of the dial page's activation that its own tests (Dial), over a licensed engine,
    /// do not reach: a failed activation.
    /// </summary>
    public class PhoneActivityTests : ActivityTestBase
    {
        [Fact]
        public void A_failed_activation_reports_its_cause_and_enables_dialing_again()
        {
            Exception cause = null;
            Action<Exception> failed = e => cause = e;
            PhoneActivationFailed.SubscribeTo(failed);

            // The engine stand-in is not licensed here.
            Finish(new PhoneActivationActivity(Services, PhoneMode.VideoAndShare));

            Until(() => cause != null);
            Assert.IsAssignableFrom<LicenseException>(cause);
            Assert.NotEqual(PhoneState.Ready, Services.AvPhone.State);
            PhoneActivationFailed.UnsubscribeFrom(failed);
        }
    }
}

using System;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.Activities;
using RenlaVik.ConX.ViewModels;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    /// <summary>
    /// The call-quality feedback, sent from the feedback dialog through the activity service and
    /// CustomerSupportDesktop to Azurite (which .ci/run starts). The message feedback is sent from
    /// the support page (Settings).
    /// </summary>
    public class FeedbackTests : ActivityTestBase
    {
        [Fact]
        public void A_call_rating_goes_out_with_its_stars_the_logs_the_user_name_and_the_last_room()
        {
            Servers.Start();
            Activate();
            Servers.WriteEngineLog(Services.AvPhone);
            // No feedback name is stored: the user name stands for it.
            Services.GlobalConfig.Update("UserName", "Bo");
            Services.GlobalConfig.Update("CallTargets", new CallTargetsCollection { new CallTarget { Uri = "room7" } });
            // Not navigated to: its completion shows a dialog, whose options Mono cannot load.
            var dialog = new FeedbackDialogViewModel { WellKnownServices = Services, Rate = 3, Message = "echo " + Guid.NewGuid() };
            ICompliteParams sent = null;
            SendQualityFeedbackComplite.SubscribeTo(p => sent = p);
            var before = DateTime.Now;

            ((System.Windows.Input.ICommand)dialog.SendCommand).Execute(null);

            Until(() => sent != null);
            Assert.Equal(true, sent.Data);
            var row = Servers.Feedback(Resources.Feedback_CallQualitySubject_Text + ": ***\n\n" + dialog.Message, Services.AvPhone,
                Resources.ME_ZipLogFilesSuffix_Text, Resources.ME_ZipInmemoryLogFilesSuffix_Text, Resources.App_ZipLogFileSuffix_Text);
            Assert.Equal(new[] { "CallQuality", "Bo", "room7" }, new[] { row["topic"].StringValue, row["username"].StringValue, row["room"].StringValue });
            Assert.InRange((DateTime)Services.GlobalConfig.Get("TracePostTime"), before, DateTime.Now);
        }
    }
}

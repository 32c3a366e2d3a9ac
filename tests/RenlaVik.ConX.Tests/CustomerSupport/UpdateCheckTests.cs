using System.Net;
using System.Text;
using Org.OpenAPITools.Client;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    public class UpdateCheckTests
    {
        public UpdateCheckTests()
        {
            Configuration.Default.BasePath = Servers.UpdateServerUrl;
        }

        [Fact]
        public void TheLatestReleaseOfTheAppIsReportedWithItsInstaller()
        {
            Servers.AddRelease("app-latest", "6.2.0.9", "old.msi", Encoding.UTF8.GetBytes("old"));
            Servers.AddRelease("app-latest", "6.2.0.70", "ConX.msi", Encoding.UTF8.GetBytes("installer"), mandatory: true);

            var update = UpdateAppHelper.CheckForUpdates("app-latest", new ApplicationLogger()).Result;

            Assert.Equal("6.2.0.70", update.Version);
            Assert.True(update.MandatoryUpdate);
            Assert.True(update.IsAppCenter);
            using (var client = new WebClient())
                Assert.Equal("installer", client.DownloadString(update.InstallUrl));
        }

        [Fact]
        public void AnUnknownAppGivesNoUpdateAndLogsTheServersAnswer()
        {
            var logger = new ApplicationLogger();

            Assert.Null(UpdateAppHelper.CheckForUpdates("app-unknown", logger).Result);
            Assert.Contains("ApiException: Error calling ReleasesGetLatestPublicRelease", logger.ToString());
        }
    }
}

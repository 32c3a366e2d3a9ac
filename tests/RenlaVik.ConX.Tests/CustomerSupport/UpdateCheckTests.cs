using System;
using System.Net;
using System.Reflection;
using System.Text;
using RenlaVik.ConX.CustomerSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    public class UpdateCheckTests
    {
        private readonly Version _running;

        public UpdateCheckTests()
        {
            Servers.Start();
            // Read after Servers.Start, because only then is there an entry assembly to read; the
            // releases below are built from this version.
            _running = Assembly.GetEntryAssembly().GetName().Version;
        }

        private static bool Check(string appId, Reported reported, ApplicationLogger logger = null)
        {
            var support = new CustomerSupportDesktop();
            support.Configure(appId);
            // Blocking on Result keeps the test synchronous; the returned bool is true only when
            // the callback reported an update.
            return support.CheckForUpdatesAsync(null, (v, url, mandatory, appCenter) => reported.Set(v, url, mandatory, appCenter), logger).Result;
        }

        [Fact]
        public void ANewerReleaseIsReportedAndTheRunningVersionIsUpToDate()
        {
            string newer = new Version(_running.Major, _running.Minor, _running.Build, _running.Revision + 1).ToString();
            Servers.AddRelease("app-newer", _running.ToString(), "old.msi", Encoding.UTF8.GetBytes("old"));
            Servers.AddRelease("app-newer", newer, "ConX.msi", Encoding.UTF8.GetBytes("installer"), mandatory: true);
            Servers.AddRelease("app-same", _running.ToString(), "ConX.msi", Encoding.UTF8.GetBytes("same"));
            var reported = new Reported();

            Assert.True(Check("app-newer", reported));
            Assert.Equal(new object[] { newer, true, true }, new object[] { reported.Version, reported.Mandatory, reported.AppCenter });
            using (var client = new WebClient())
                Assert.Equal("installer", client.DownloadString(reported.Url));

            var same = new Reported();
            // A release equal to the running version is no update, so the check gives false and
            // the callback is never called.
            Assert.False(Check("app-same", same));
            Assert.Null(same.Version);
        }

        [Fact]
        public void AnUnknownAppIsNoUpdateAndItsErrorIsLogged()
        {
            var reported = new Reported();
            var logger = new ApplicationLogger();

            Assert.False(Check("app-unknown", reported, logger));
            Assert.Null(reported.Version);
            // An app id with no folder in the store makes the latest-release call fail; the check
            // logs the error and gives false instead of throwing.
            Assert.Contains("ApiException: Error calling ReleasesGetLatestPublicRelease", logger.ToString());
        }

        /// <summary>
        /// What the update-available callback was handed.
        /// </summary>
        private class Reported
        {
            public string Version, Url;
            public bool Mandatory, AppCenter;

            public void Set(string version, string url, bool mandatory, bool appCenter)
            {
                Version = version; Url = url; Mandatory = mandatory; AppCenter = appCenter;
            }
        }
    }
}

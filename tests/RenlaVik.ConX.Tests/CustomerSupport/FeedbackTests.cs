using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Azure.Cosmos.Table;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.Queue;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.CustomerSupport;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    /// <summary>
    /// Feedback sent through CustomerSupportDesktop lands in Azurite (which .ci/run starts): a
    /// table row, its files as blobs under "win/row key/", and a "row key|partition key" notice.
    /// </summary>
    public class FeedbackTests
    {
        private static readonly string Storage = ConfigurationManager.AppSettings["FeedbackStorageConnectionString"];
        private readonly IDictionary<string, object> _settings = new Dictionary<string, object>();
        private readonly IGlobalConfigService _config;
        private readonly IAvPhone _phone;

        public FeedbackTests()
        {
            Servers.Start();
            _config = new GlobalConfigService(Values<ISettings>.Of(_settings));
            string profile = "conx-feedback-" + Guid.NewGuid().ToString("N");
            // The engine keeps its logs under %TEMP%\profile.
            if (Environment.GetEnvironmentVariable("TEMP") == null)
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), profile));
            File.WriteAllText(Path.Combine(Path.GetTempPath(), profile, "engine.log"), "engine log");
            _phone = Values<IAvPhone>.Of(new Dictionary<string, object>
            {
                { "Profile", profile }, { "MEInstanceID", "instance-1" }, { "MEVersion", "6.2.0.64 (engine)" },
                { "InMemoryLogCompressed", new byte[] { 7 } }, { "Logger", new ApplicationLogger() }
            });
        }

        [Fact]
        public void AMessageWithLogsAndAFileIsUploaded()
        {
            string message = "no video " + Guid.NewGuid();
            var file = Values<IUploadedFileInfo>.Of(new Dictionary<string, object> { { "FileName", "screen.png" }, { "Data", new byte[] { 1, 2 } } });

            Assert.True(new CustomerSupportDesktop().PostFeedbackMessageAsync(message, "ann@example.org", "Ann", "42", _phone, true, _config,
                Resources.SupportSettingsTopic_VideoQuality_Text, new List<IUploadedFileInfo> { file }).Result);

            var row = Uploaded(message, "Attachments.zip", Resources.ME_ZipLogFilesSuffix_Text, Resources.ME_ZipInmemoryLogFilesSuffix_Text, Resources.App_ZipLogFileSuffix_Text);
            Assert.Equal("VideoQuality", row["topic"].StringValue);
            Assert.Equal("Ann", row["username"].StringValue);
            Assert.Equal("42", row["room"].StringValue);
            Assert.NotNull(_settings["TracePostTime"]);
        }

        [Fact]
        public void ACallRatingIsUploadedWithItsStarsAndTheLogs()
        {
            string message = "echo " + Guid.NewGuid();

            Assert.True(new CustomerSupportDesktop().PostQualityFeedbackAsync(message, "bo@example.org", "Bo", "7", 3, _phone, _config).Result);

            var row = Uploaded(Resources.Feedback_CallQualitySubject_Text + ": ***\n\n" + message,
                Resources.ME_ZipLogFilesSuffix_Text, Resources.ME_ZipInmemoryLogFilesSuffix_Text, Resources.App_ZipLogFileSuffix_Text);
            Assert.Equal("CallQuality", row["topic"].StringValue);
        }

        /// <summary>
        /// Waits for the row with this message, its notice, and blobs whose file names start with
        /// the given prefixes (one each); gives the row.
        /// </summary>
        private static DynamicTableEntity Uploaded(string message, params string[] files)
        {
            var table = Microsoft.Azure.Cosmos.Table.CloudStorageAccount.Parse(Storage).CreateCloudTableClient().GetTableReference("callqualityfeedback");
            var query = new TableQuery<DynamicTableEntity>().Where(TableQuery.GenerateFilterCondition("message", QueryComparisons.Equal, message));
            var row = Poll(() => table.ExistsAsync().Result ? table.ExecuteQuery(query).FirstOrDefault() : null);
            Assert.Equal("6.2.0.64", row.PartitionKey);
            Assert.Equal("instance-1", row["meinstanceid"].StringValue);

            var account = Microsoft.Azure.Storage.CloudStorageAccount.Parse(Storage);
            var queue = account.CreateCloudQueueClient().GetQueueReference("conx-feedback-queue");
            string notice = row.RowKey + "|" + row.PartitionKey;
            // Messages are taken off the queue as they are read, so earlier runs' notices go too.
            Poll(() => !queue.ExistsAsync().Result ? null : queue.GetMessages(32)
                .Select(m => { queue.DeleteMessage(m); return m.AsString; }).ToList().FirstOrDefault(m => m == notice));

            var names = account.CreateCloudBlobClient().GetContainerReference("conx-feedbacks")
                .ListBlobs("win/" + row.RowKey + "/", true, BlobListingDetails.Metadata).Cast<CloudBlockBlob>()
                .Select(b => b.Metadata["OriginalFileName"]).ToList();
            Assert.Equal(files.Length, names.Count);
            Assert.All(files, prefix => Assert.Single(names, n => n.StartsWith(prefix)));
            return row;
        }

        private static T Poll<T>(Func<T> get) where T : class
        {
            var watch = Stopwatch.StartNew();
            T value;
            while ((value = get()) == null && watch.Elapsed < TimeSpan.FromSeconds(20))
                Thread.Sleep(200);
            Assert.NotNull(value);
            return value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Azure.Cosmos.Table;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.Queue;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.CustomerSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    public class FeedbackUploadTests
    {
        private static readonly string Storage = ConfigurationManager.AppSettings["FeedbackStorageConnectionString"];

        [Fact]
        public void FeedbackWithFilesLandsAsRowBlobsAndQueueNotice()
        {
            Servers.Start();
            string message = "call dropped " + Guid.NewGuid();
            var files = new Dictionary<string, byte[]> { { "Attachments.zip", new byte[] { 1, 2, 3 } }, { "log.zip", new byte[] { 4 } } };

            AzureFeedbackUtils.SendFeedback(message, "ann@example.org", Resources.Feedback_CallQualitySubject_Text, "Ann", "42", "instance-1", "6.2.0.64 (engine)", files);

            var table = Microsoft.Azure.Cosmos.Table.CloudStorageAccount.Parse(Storage).CreateCloudTableClient().GetTableReference("callqualityfeedback");
            var query = new TableQuery<DynamicTableEntity>().Where(TableQuery.GenerateFilterCondition("message", QueryComparisons.Equal, message));
            DynamicTableEntity row = Poll(() => table.ExistsAsync().Result ? table.ExecuteQuery(query).FirstOrDefault() : null);
            Assert.Equal("6.2.0.64", row.PartitionKey);
            Assert.Equal("CallQuality", row["topic"].StringValue);
            Assert.Equal("Ann", row["username"].StringValue);
            Assert.Equal("instance-1", row["meinstanceid"].StringValue);

            var account = Microsoft.Azure.Storage.CloudStorageAccount.Parse(Storage);
            var queue = account.CreateCloudQueueClient().GetQueueReference("conx-feedback-queue");
            string notice = row.RowKey + "|" + row.PartitionKey;
            // Messages are taken off the queue as they are read, so earlier runs' notices go too.
            Poll(() => !queue.ExistsAsync().Result ? null : queue.GetMessages(32)
                .Select(m => { queue.DeleteMessage(m); return m.AsString; }).ToList().FirstOrDefault(m => m == notice));

            var blobs = account.CreateCloudBlobClient().GetContainerReference("conx-feedbacks")
                .ListBlobs("win/" + row.RowKey + "/", true, BlobListingDetails.Metadata).Cast<CloudBlockBlob>().ToList();
            Assert.Equal(new[] { "Attachments.zip", "log.zip" }, blobs.Select(b => b.Metadata["OriginalFileName"]).OrderBy(n => n));
            Assert.All(blobs, b => Assert.Equal(row.RowKey, b.Metadata["FeedbackRowKey"]));
            var attachments = blobs.Single(b => b.Metadata["OriginalFileName"] == "Attachments.zip");
            attachments.FetchAttributes();
            Assert.Equal(3, attachments.Properties.Length);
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

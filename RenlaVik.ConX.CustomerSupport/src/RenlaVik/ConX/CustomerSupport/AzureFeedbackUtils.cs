/*
 * Stores user feedback in Azure Storage: a table row records each submission, attachments go to
 * blobs under a per-submission directory, and a queue message carrying the row and partition keys
 * is posted last. The static constructor builds container, table and queue references once and
 * shares them across calls. SendFeedback creates the container and table if needed and inserts the
 * row. Only after the insert completes does it either upload the attachments and queue the message
 * once all uploads succeed, or queue the message at once when there are none. Errors are written
 * to the console, not returned.
 */
using RenlaVik.ConX.Assets.Properties;
using Microsoft.Azure.Cosmos.Table;
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.Queue;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace RenlaVik.ConX.CustomerSupport
{
    public static class AzureFeedbackUtils
    {
        /// <summary>
        /// Used only when appSettings has no FeedbackStorageConnectionString entry.
        /// </summary>
        private const string AZURE_STORAGE_CONNECTION_STRING =
            "DefaultEndpointsProtocol=https;" +
            "AccountName=<storage-account-name>;" +
            "AccountKey=<storage-account-key>;" +
            "EndpointSuffix=core.windows.net";
        
         /// <summary>
         /// Readonly, so these references can be assigned only in the static constructor.
         /// </summary>
         private static readonly CloudBlobContainer _cloudBlobContainer;
        private static readonly CloudTable _callQualityCloudTable;
        private static readonly CloudQueue _cloudQueue;
        /// <summary>
        /// Maps localized topic captions from Resources to topic values; SendFeedback stores the
        /// value's name for a listed caption and the raw subject otherwise, and two captions with
        /// equal text would make this initializer throw.
        /// </summary>
        private static readonly Dictionary<string, FeedbackData.FeedbackTopic> _topicTypesDictionary =
            new Dictionary<string, FeedbackData.FeedbackTopic>()
            {
                { Resources.SupportSettingsTopic_AudioQuality_Text, FeedbackData.FeedbackTopic.AudioQuality   },
                { Resources.SupportSettingsTopic_VideoQuality_Text, FeedbackData.FeedbackTopic.VideoQuality   },
                { Resources.SupportSettingsTopic_Network_Text     , FeedbackData.FeedbackTopic.Networking     },
                { Resources.SupportSettingsTopic_DroppedCall_Text , FeedbackData.FeedbackTopic.DroppedCall    },
                { Resources.SupportSettingsTopic_ScreenShare_Text , FeedbackData.FeedbackTopic.ScreenShare    },
                { Resources.SupportSettingsTopic_Other_Text       , FeedbackData.FeedbackTopic.Other          },
                { Resources.Feedback_CallQualitySubject_Text      , FeedbackData.FeedbackTopic.CallQuality    }
            };
        

        /// <summary>
        /// Runs once before first use; if Parse or the service-properties calls throw, the class
        /// fails to initialize and every later use throws TypeInitializationException, and this
        /// setup also needs network access to the blob service.
        /// </summary>
        static AzureFeedbackUtils()
        {
            // The program's config (appSettings) names the account; the constant is the default.
            string connectionString = ConfigurationManager.AppSettings["FeedbackStorageConnectionString"] ?? AZURE_STORAGE_CONNECTION_STRING;
            // Parsed twice because the blob/queue library and the table library each have their
            // own account type.
            Microsoft.Azure.Storage.CloudStorageAccount storageAccount = Microsoft.Azure.Storage.CloudStorageAccount.Parse(connectionString);
            var storageCloudAccount = Microsoft.Azure.Cosmos.Table.CloudStorageAccount.Parse(connectionString);

            //blob storage
            CloudBlobClient client = storageAccount.CreateCloudBlobClient();

            //table storage
            Microsoft.Azure.Cosmos.Table.CloudTableClient clientTable = storageCloudAccount.CreateCloudTableClient(new TableClientConfiguration());


            // queue Storage
            CloudQueueClient clientQueue = storageAccount.CreateCloudQueueClient();
            // Only references; nothing is created on the server until the CreateIfNotExists calls.
            _cloudBlobContainer = client.GetContainerReference("conx-feedbacks");
            _callQualityCloudTable = clientTable.GetTableReference("callqualityfeedback"); //history of submits

            _cloudQueue = clientQueue.GetQueueReference("conx-feedback-queue");

            //blob properties and metadata
            Microsoft.Azure.Storage.Shared.Protocol.ServiceProperties blobProperties = client.GetServiceProperties();
            // Sets the default version the blob service applies to requests that name none.
            blobProperties.DefaultServiceVersion = "2015-12-11"; // our supported version
            client.SetServiceProperties(blobProperties);
        }
        /// <summary>
        /// Each attachment becomes a blob with a fresh GUID name, so equal file names never
        /// collide; the original name survives in ContentDisposition and metadata, next to the keys
        /// that link the blob to its table row.
        /// </summary>
        private static async void UploadFilesAddedIntoFeedback(FeedbackData feedback, Dictionary<string, byte[]> attachedFiles)
        {
            List<Task> tasks = new List<Task>();
            foreach (KeyValuePair<string, byte[]> keyValueData in attachedFiles)
            {
                CloudBlockBlob _blockBlob = feedback.attachmentsDir.GetBlockBlobReference(Guid.NewGuid().ToString());
                _blockBlob.Properties.ContentDisposition = "attachment; filename=" + keyValueData.Key;
                _blockBlob.Metadata.Add("FeedbackRowKey", feedback.RowKey);
                _blockBlob.Metadata.Add("FeedbackPartitionKey", feedback.PartitionKey);
                _blockBlob.Metadata.Add("OriginalFileName", keyValueData.Key);
                // Uploads start without waiting on one another, each reading its own MemoryStream
                // over the bytes.
                Task t = _blockBlob.UploadFromStreamAsync(new MemoryStream(keyValueData.Value));
                tasks.Add(t);
            }

            var asyncOps = tasks.ToArray();
            try
            {
                // The queue message is sent only if every upload ran to completion; otherwise the
                // continuation is cancelled, this await throws, and the catch logs each faulted
                // upload.
                await Task.WhenAll(asyncOps)
                    .ContinueWith(result => OnUploadCompleted(feedback), TaskContinuationOptions.OnlyOnRanToCompletion);
            }
            catch (Exception ex)
            {
                foreach (var t in asyncOps.Where(t => t.IsFaulted))
                    Console.WriteLine(t.Exception?.Message);
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Insert-or-merge means an existing entity with the same keys is merged rather than
        /// causing a conflict; the result is cast to FeedbackData and is null if it has another
        /// type.
        /// </summary>
        private static async Task<FeedbackData> InsertFeedbackAsync(FeedbackData feedbackData, CloudTable callQualityTable)
        {
            if (feedbackData == null)
            {
                throw new ArgumentNullException("_feedbackData is empty");
            }

            try
            {
                var operation = TableOperation.InsertOrMerge(feedbackData);
                var insertOrMergeResult = await callQualityTable.ExecuteAsync(operation);
                return insertOrMergeResult.Result as FeedbackData;
            }
            catch (Microsoft.Azure.Cosmos.Table.StorageException ex)
            {
                Console.WriteLine(ex.Message);
                Console.ReadLine();
                throw;
            }
        }
        private static async Task SendFeedbackMessage(FeedbackData feedback)
        {
            try
            {
                await _cloudQueue.CreateIfNotExistsAsync();
                // Message text is RowKey and PartitionKey joined by '|', e.g. "rk|pk"; the queue
                // is created first if absent, and failures are only logged.
                await _cloudQueue.AddMessageAsync(new CloudQueueMessage($"{feedback.RowKey}|{feedback.PartitionKey}"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        private static async void OnUploadCompleted(FeedbackData feedback)
        {
            await SendFeedbackMessage(feedback);
        }
        private static async void OnFeedbackInserted(FeedbackData feedback,Dictionary<string,byte[]> attachedFiles)
        {
            // Uploads when there is at least one attachment; a null or empty dictionary goes
            // straight to the queue message.
            if (attachedFiles != null && attachedFiles.Count > 0)
            {
                UploadFilesAddedIntoFeedback(feedback, attachedFiles);
            }
            else
            {
                await SendFeedbackMessage(feedback);
            }
        }
        /// <summary>
        /// Callers cannot await this method, so it returns before the work ends, and failures reach
        /// only the console.
        /// </summary>
        public static async void SendFeedback(string message, string email, string subject, string user, string room, string MEInstanceID, string MEVersion, Dictionary<string, byte[]> attachedFiles)
        {
            try
            {
                await _cloudBlobContainer.CreateIfNotExistsAsync(
                    BlobContainerPublicAccessType.Off,
                    new BlobRequestOptions(),
                    new Microsoft.Azure.Storage.OperationContext());
                await _callQualityCloudTable.CreateIfNotExistsAsync();

                Guid rowKeyGuid = Guid.NewGuid();
                // Each submission gets its own blob directory, e.g. win/<guid>, built from the
                // same GUID passed to FeedbackData.
                string directoryName = string.Concat("win/", rowKeyGuid);
                CloudBlobDirectory blobDirectory = _cloudBlobContainer.GetDirectoryReference(directoryName);
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                // The version stored is MEVersion plus the entry assembly's product name, e.g.
                // "2.1" and "App" give "2.1-App".
                var feedback = new FeedbackData(rowKeyGuid, MEInstanceID, MEVersion + "-" + fileVersionInfo.ProductName, directoryName);
                // A listed caption becomes its topic name, e.g. the network caption is stored as
                // "Networking"; any other subject is kept as typed.
                string topic = _topicTypesDictionary.ContainsKey(subject) ? _topicTypesDictionary[subject].ToString() : subject;
                feedback.setFeedback(topic, user, email, message, room);
                feedback.attachmentsDir = blobDirectory;
                // OnFeedbackInserted gets the entity returned by the insert, not the local
                // feedback object, and runs only if the insert succeeded.
                await InsertFeedbackAsync(feedback, _callQualityCloudTable)
                    .ContinueWith(result => OnFeedbackInserted(result.Result, attachedFiles),
                        TaskContinuationOptions.OnlyOnRanToCompletion);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }

}

using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Azure.Cosmos.Table;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.Queue;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    /// <summary>
    /// The outside servers of the customer-support jobs: the update-server stand-in, started once
    /// where the App.config of the tests points the update check, and Azurite, which .ci/run starts
    /// (the App.config points the feedback upload at it), where the feedback is looked for.
    /// </summary>
    internal static class Servers
    {
        private static readonly Lazy<int> _updateServerPort = new Lazy<int>(StartUpdateServer);

        public static readonly string UpdateStore = Path.Combine(Path.GetTempPath(), "conx-update-store-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Starts the update server stand-in once; from then on it is this AppDomain's entry
        /// assembly, as the program is when it runs (see StartUpdateServer).
        /// </summary>
        public static void Start()
        {
            Assert.NotEqual(0, _updateServerPort.Value);
        }

        /// <summary>
        /// Puts a release of the app into the stand-in's store.
        /// </summary>
        public static void AddRelease(string appSecret, string version, string installer, byte[] bytes, bool mandatory = false)
        {
            string folder = Path.Combine(UpdateStore, appSecret, version);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, installer), bytes);
            if (mandatory)
                File.WriteAllBytes(Path.Combine(folder, "mandatory"), new byte[0]);
        }

        /// <summary>
        /// A log of the engine's in the phone's profile folder under %TEMP%, where the feedback
        /// upload looks for it (the engine stand-in writes none).
        /// </summary>
        public static void WriteEngineLog(IAvPhone phone)
        {
            if (Environment.GetEnvironmentVariable("TEMP") == null)
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            string folder = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("TEMP"), phone.Profile)).FullName;
            File.WriteAllText(Path.Combine(folder, "engine.log"), "engine log");
        }

        /// <summary>
        /// Waits until the feedback with this message is in Azurite: its table row (of this phone's
        /// engine), its "row key|partition key" notice on the queue, and one blob under
        /// "win/row key/" for each file name prefix given, no other; gives the row.
        /// </summary>
        public static DynamicTableEntity Feedback(string message, IAvPhone phone, params string[] files)
        {
            string storage = ConfigurationManager.AppSettings["FeedbackStorageConnectionString"];
            var table = Microsoft.Azure.Cosmos.Table.CloudStorageAccount.Parse(storage).CreateCloudTableClient().GetTableReference("callqualityfeedback");
            var query = new TableQuery<DynamicTableEntity>().Where(TableQuery.GenerateFilterCondition("message", QueryComparisons.Equal, message));
            var row = Poll(() => table.ExistsAsync().Result ? table.ExecuteQuery(query).FirstOrDefault() : null);
            Assert.Equal(phone.MEVersion.Split(' ')[0], row.PartitionKey);
            Assert.Equal(phone.MEInstanceID, row["meinstanceid"].StringValue);

            var account = Microsoft.Azure.Storage.CloudStorageAccount.Parse(storage);
            var queue = account.CreateCloudQueueClient().GetQueueReference("conx-feedback-queue");
            string notice = row.RowKey + "|" + row.PartitionKey;
            // Queued once the files are uploaded. Messages are taken off the queue as they are
            // read, so earlier runs' notices go too.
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

        private static int StartUpdateServer()
        {
            Directory.CreateDirectory(UpdateStore);
            int port = new Uri(ConfigurationManager.AppSettings["UpdateServerBasePath"]).Port;
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe");
            // Run as a program in this AppDomain, the stand-in is also its entry assembly: the
            // running program whose version the update check compares and whose product name a
            // feedback row carries (under the test runner there is none otherwise).
            new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(exe, new[] { UpdateStore, port.ToString() })) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return port;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The update server stand-in did not start.");
        }
    }
}

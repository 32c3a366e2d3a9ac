using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    /// <summary>
    /// The outside servers of the customer-support jobs: the update-server stand-in, started once
    /// on a free port of 127.0.0.1, and Azurite, which .ci/run starts (the App.config of the tests
    /// points the feedback upload at it).
    /// </summary>
    internal static class Servers
    {
        private static readonly Lazy<int> _updateServerPort = new Lazy<int>(StartUpdateServer);

        public static readonly string UpdateStore = Path.Combine(Path.GetTempPath(), "conx-update-store-" + Guid.NewGuid().ToString("N"));

        public static string UpdateServerUrl
        {
            get { return "http://127.0.0.1:" + _updateServerPort.Value; }
        }

        /// <summary>
        /// Starts the update server stand-in once; from then on it is this AppDomain's entry
        /// assembly, as the program is when it runs (see StartUpdateServer).
        /// </summary>
        public static void Start()
        {
            Assert.NotNull(UpdateServerUrl);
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

        private static int StartUpdateServer()
        {
            Directory.CreateDirectory(UpdateStore);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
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

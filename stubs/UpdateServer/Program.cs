// STAND-IN: not part of ConX. A small local stand-in for the release server that the update check
// (005 UpdateAppHelper, through DistributeApi) asks for the latest public release of an app. It
// serves its own store of releases on 127.0.0.1; the tests start it and point the client's BasePath
// at it.
//
// Usage: UpdateServer.exe <store folder> <port>
// Store: <store>/<app secret>/<version>/<installer file>, one folder per release; an empty file
// named "mandatory" beside the installer marks the release as a mandatory update.
// Routes: GET /v0.1/public/sdk/apps/{app_secret}/releases/latest gives the newest release of that
// app as JSON (version, install_url, mandatory_update), 404 for an app with no release;
// GET /downloads/{app_secret}/{version}/{file} gives the installer's bytes.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

[assembly: AssemblyVersion("1.0.0.0")]

namespace UpdateServer
{
    public static class Program
    {
        private const string MandatoryMarker = "mandatory";

        public static void Main(string[] args)
        {
            string store = Path.GetFullPath(args[0]);
            string prefix = string.Format("http://127.0.0.1:{0}/", int.Parse(args[1]));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Update server stand-in on {0}, store {1}", prefix, store);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(context, store, prefix));
            }
        }

        private static void Answer(HttpListenerContext context, string store, string prefix)
        {
            var response = context.Response;
            try
            {
                string[] segments = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                if (context.Request.HttpMethod != "GET" || segments.Any(s => s.Length == 0 || s == ".." || s.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
                {
                    response.StatusCode = 404;
                }
                else if (segments.Length == 7 && string.Join("/", segments[0], segments[1], segments[2], segments[3]) == "v0.1/public/sdk/apps"
                    && segments[5] == "releases" && segments[6] == "latest")
                {
                    AnswerLatest(response, store, prefix, segments[4]);
                }
                else if (segments.Length == 4 && segments[0] == "downloads" && File.Exists(Path.Combine(store, segments[1], segments[2], segments[3])))
                {
                    Send(response, "application/octet-stream", File.ReadAllBytes(Path.Combine(store, segments[1], segments[2], segments[3])));
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                response.StatusCode = 500;
            }
            response.Close();
        }

        private static void AnswerLatest(HttpListenerResponse response, string store, string prefix, string appSecret)
        {
            string appFolder = Path.Combine(store, appSecret);
            Version version;
            var latest = !Directory.Exists(appFolder) ? null : Directory.GetDirectories(appFolder)
                .Select(Path.GetFileName)
                .Where(name => Version.TryParse(name, out version))
                .OrderByDescending(Version.Parse)
                .FirstOrDefault();
            string installer = latest == null ? null : Directory.GetFiles(Path.Combine(appFolder, latest))
                .Select(Path.GetFileName)
                .FirstOrDefault(name => name != MandatoryMarker);
            if (installer == null)
            {
                response.StatusCode = 404;
                Send(response, "application/json", Encoding.UTF8.GetBytes("{\"code\":\"not_found\",\"message\":\"No release for this app\"}"));
                return;
            }
            var release = new
            {
                version = latest,
                install_url = prefix + "downloads/" + Uri.EscapeDataString(appSecret) + "/" + latest + "/" + Uri.EscapeDataString(installer),
                mandatory_update = File.Exists(Path.Combine(appFolder, latest, MandatoryMarker))
            };
            Send(response, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(release)));
        }

        private static void Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}

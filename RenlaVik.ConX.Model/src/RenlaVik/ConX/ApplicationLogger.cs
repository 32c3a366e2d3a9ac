using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX
{
    /// <summary>
    /// The application's logger. Every entry is kept in memory as one line,
    /// "INFO: text Priority: 2. Timestamp: time", ended by "\r\n" (INFO, EXCEPTION, DEBUG or WARN;
    /// line breaks inside the text become "\n", so an entry stays one line); ToString() gives them
    /// all, as the log view reads them. Each entry is also handed to every logger in Mirrors, such
    /// as the phone's engine logger. The last logger made is the one Query() returns, until it is
    /// disposed.
    /// </summary>
    public class ApplicationLogger : ILogger
    {
        private static ApplicationLogger _current;

        private readonly StringBuilder _log = new StringBuilder();
        private readonly object _syncRoot = new object();
        private bool _disposed;

        public ApplicationLogger()
        {
            // Mirrors are added and removed while other threads log, so a concurrent dictionary
            // lets them be walked without a lock.
            Mirrors = new ConcurrentDictionary<string, ILogger>();
            _current = this;
        }

        /// <summary>
        /// The live application logger, or null when none is made or it has been disposed.
        /// </summary>
        public static ILogger Query()
        {
            return _current;
        }

        public IDictionary<string, ILogger> Mirrors { get; }

        public void Debug(string message)
        {
            Write("DEBUG", 4, message);
            foreach (var mirror in Mirrors.Values) mirror.Debug(message);
        }

        public void Exception(Exception ex)
        {
            Write("EXCEPTION", 0, ex.ToString());
            foreach (var mirror in Mirrors.Values) mirror.Exception(ex);
        }

        public void Info(string message)
        {
            Write("INFO", 2, message);
            foreach (var mirror in Mirrors.Values) mirror.Info(message);
        }

        public void Warning(string message)
        {
            Write("WARN", 1, message);
            foreach (var mirror in Mirrors.Values) mirror.Warning(message);
        }

        /// <summary>
        /// Trace is kept as information of a lower priority than Info.
        /// </summary>
        public void Trace(string message)
        {
            Write("INFO", 3, message);
            foreach (var mirror in Mirrors.Values) mirror.Trace(message);
        }

        /// <summary>
        /// The log so far as a zip archive holding one text file.
        /// </summary>
        public byte[] ToByteArrayCompressed()
        {
            var text = Encoding.UTF8.GetBytes(ToString());
            using (var stream = new MemoryStream())
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                using (var entry = archive.CreateEntry("ApplicationLog.txt", CompressionLevel.Optimal).Open())
                {
                    entry.Write(text, 0, text.Length);
                }
                // Read once the archive is closed, which writes its directory.
                return stream.ToArray();
            }
        }

        public override string ToString()
        {
            lock (_syncRoot)
            {
                return _log.ToString();
            }
        }

        /// <summary>
        /// Entries that arrive afterwards, e.g. while the rest of the program shuts down, are
        /// dropped; the mirrors belong to their owners and are only let go.
        /// </summary>
        public void Dispose()
        {
            lock (_syncRoot)
            {
                _disposed = true;
            }
            Mirrors.Clear();
            if (_current == this)
            {
                _current = null;
            }
        }

        private void Write(string category, int priority, string message)
        {
            var text = (message ?? string.Empty).Replace("\r\n", "\n");
            lock (_syncRoot)
            {
                if (_disposed)
                {
                    return;
                }
                _log.Append(category).Append(": ").Append(text)
                    .Append(" Priority: ").Append(priority)
                    .Append(". Timestamp: ").Append(DateTime.UtcNow.ToString("o")).Append("\r\n");
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Logger that can also copy output to the named loggers held in Mirrors.
    /// </summary>
    public interface ILogger : IDisposable
    {
        IDictionary<string, ILogger> Mirrors { get; }

        void Debug(string message);
        void Exception(Exception ex);
        void Info(string message);
        void Warning(string message);
        void Trace(string message);

        /// <summary>
        /// Converts current log to a compressed byte array.
        /// </summary>
        /// <returns>The log content as compressed byte array.</returns>
        byte[] ToByteArrayCompressed();
    }
}

/*
 * Wraps a media-engine recording manager so callers get storage-root settings and recording
 * sessions as AvRecordingSession wrappers. It also defines exception types for license and
 * reinvite failures. Every query builds fresh wrappers around the engine's session objects and
 * hands each the dispatcher and logger this manager was built with. Only CreateSession attaches a
 * conversation. Dispose, or the finalizer, releases the engine object once and leaves the field
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Runtime.InteropServices;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Carries a fixed "Invalid license" message around an inner exception; only subclasses can use
    /// the constructor that takes a custom message.
    /// </summary>
    public class LicenseException : Exception
    {
        public LicenseException(Exception inner) : base("Invalid license", inner) { }
        protected LicenseException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Unlike LicenseException, all three constructors are public, so callers can supply their own
    /// message with or without an inner exception.
    /// </summary>
    public class ObtainingLicenseFailedException : Exception
    {
        public ObtainingLicenseFailedException(Exception inner): base("Invalid license", inner) { }
        public ObtainingLicenseFailedException(string message, Exception inner) : base(message, inner) { }
        public ObtainingLicenseFailedException(string message): base(message) {}
    }

    /// <summary>
    /// Wraps an inner exception under a fixed message; only subclasses can use the constructor that
    /// takes a custom message.
    /// </summary>
    public class ReinvaiteException : Exception
    {
        public ReinvaiteException(Exception inner) : base("Reinvaite exception", inner) { }
        protected ReinvaiteException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Keeps the dispatcher and logger only to pass them to each session wrapper it creates.
    /// </summary>
    public class AvRecordingManager : IAvRecordingManager, IDisposable
    {
        private MediaEngineLib.RecordingManager _lowLevelrecordingManager;
        private ILogger _logger;
        private System.Windows.Threading.Dispatcher _disp;
        private bool _disposed = false;

        public AvRecordingManager(System.Windows.Threading.Dispatcher disp, ILogger logger, MediaEngineLib.RecordingManager manager)
        {
            _disp = disp;
            _logger = logger;
            _lowLevelrecordingManager = manager;
        }

        ~AvRecordingManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the same release runs from Dispose and from the
        /// finalizer; _disposed turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (_lowLevelrecordingManager != null)
                {
                    // ReleaseComObject applies only to a runtime-callable wrapper, so a manager
                    // object that is not a COM object is simply dropped.
                    if (Marshal.IsComObject(_lowLevelrecordingManager))
                        Marshal.ReleaseComObject(_lowLevelrecordingManager);
                    _lowLevelrecordingManager = null;
                }
                _disposed = true;
            }
        }

        public string DefaultStorageRoot
        {
            get
            {
                return _lowLevelrecordingManager.GetDefaultStorageRoot();
            }
       }

        public string StorageRoot
        {
            get
            {
                return _lowLevelrecordingManager.GetStorageRoot();
            }
            set
            {
                _lowLevelrecordingManager.SetStorageRoot(value);
            }
        }

        /// <summary>
        /// Builds the whole list eagerly. With no state every session is wrapped; otherwise each
        /// engine state is mapped through ToRecordingSessionState and compared. Example: state =
        /// Paused keeps only sessions whose engine state is DVRSS_Paused.
        /// </summary>
        public IEnumerable<IAvRecordingSession> QuerySessions(RecordingSessionState? state = null)
        {
            List<IAvRecordingSession> res= new List<IAvRecordingSession>();

            foreach (var s in _lowLevelrecordingManager.RecordingSessions) {

                MediaEngineLib.RecordingSession rs = s as MediaEngineLib.RecordingSession;
                if (state.HasValue)
                {
                    if (AvRecordingSession.ToRecordingSessionState(rs.State) != state.Value)
                    {
                        // Clearing rs is how a non-matching session gets skipped by the check
                        // below.
                        rs = null;
                    }
                }

                if (rs != null)
                {
                    AvRecordingSession rts = new AvRecordingSession(_disp, _logger, rs, null);
                    res.Add(rts);
                }
            }

            return res;
        }

        /// <summary>
        /// Linear scan of the engine's sessions, compared by ordinal string equality; returns a new
        /// wrapper for the first match, or null when none matches.
        /// </summary>
        public IAvRecordingSession QuerySessionByKey(string key)
        {
            foreach (var s in _lowLevelrecordingManager.RecordingSessions)
            {
                if ((s as MediaEngineLib.RecordingSession).Key() == key)
                {
                    AvRecordingSession rts = new AvRecordingSession(_disp, _logger, s as MediaEngineLib.RecordingSession, null);
                    return rts;
                }
            }
            return null;
        }

        public IAvRecordingSession QuerySessionFor(MediaEngineLib.RecordingSession s)
        {
            AvRecordingSession rts = new AvRecordingSession(_disp, _logger, s, null);
            return rts;
        }
        
        /// <summary>
        /// New sessions always use local storage, and this is the only method that attaches a
        /// conversation; the query methods pass null.
        /// </summary>
        public IAvRecordingSession CreateSession(IAvConversation conversation)
        {
            MediaEngineLib.RecordingSession s = _lowLevelrecordingManager.CreateSession(MediaEngineLib.DVRecordingStorageType.DVRT_Local);
            AvRecordingSession rts = new AvRecordingSession(_disp, _logger, s, conversation);

            return rts;
        }
    }
}

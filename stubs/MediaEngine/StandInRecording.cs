// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: local recording sessions and their notifications.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MediaEngineLib;

    /// <summary>
    /// The recording manager: the storage root (by default a folder of the temporary directory
    /// that Initialize makes) and the local recording sessions.
    /// </summary>
    public sealed class StandInRecordingManager : RecordingManager
    {
        /// <summary>Below this much free space on the storage root's drive a recording does not start.</summary>
        internal const long MinimumFreeSpace = 64L * 1024 * 1024;

        private readonly StandInMediaEngine _engine;
        private readonly string _defaultRoot = Path.Combine(Path.GetTempPath(), "MediaEngineStandIn", "Recordings");
        private readonly List<StandInRecordingSession> _sessions = new List<StandInRecordingSession>();
        private string _root;

        internal StandInRecordingManager(StandInMediaEngine engine)
        {
            _engine = engine;
        }

        // Called under the engine's lock.
        internal void CreateDefaultRoot()
        {
            Directory.CreateDirectory(_defaultRoot);
        }

        internal StandInMediaEngine Engine { get { return _engine; } }

        public string GetDefaultStorageRoot() { return _defaultRoot; }

        public string GetStorageRoot() { lock (_engine.Sync) return _root ?? _defaultRoot; }

        /// <summary>The path is taken as it is; a session checks it when it starts.</summary>
        public void SetStorageRoot(string rootPath) { lock (_engine.Sync) _root = rootPath; }

        public RecordingSession CreateSession(DVRecordingStorageType storageType)
        {
            lock (_engine.Sync)
            {
                var session = new StandInRecordingSession(this, storageType);
                _sessions.Add(session);
                return session;
            }
        }

        public RecordingSessions RecordingSessions
        {
            get { lock (_engine.Sync) return new StandInRecordingSessions(_sessions.ToArray()); }
        }

        public void DeleteSession(RecordingSession session) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// One local recording: idle when made, recording after Start, paused, recording again after
    /// Start, stopped. Start fails with DVIRHR_PathDoesNotExist when the storage root is missing
    /// and with DVIRHR_InsufficientDiskSpace when its drive is nearly full. Each change is
    /// reported by the session and by the recording notification service.
    /// </summary>
    public sealed class StandInRecordingSession : RecordingSession
    {
        private readonly StandInRecordingManager _manager;
        private readonly EngineEvent<_IRecordingSessionEvents_OnStateChangedEventHandler> _onStateChanged;
        private readonly DVRecordingStorageType _storageType;
        private readonly string _key = Guid.NewGuid().ToString();
        private DVRecordingSessionState _state = DVRecordingSessionState.DVRSS_Idle;

        internal StandInRecordingSession(StandInRecordingManager manager, DVRecordingStorageType storageType)
        {
            _manager = manager;
            _storageType = storageType;
            _onStateChanged = new EngineEvent<_IRecordingSessionEvents_OnStateChangedEventHandler>(manager.Engine.Events);
        }

        private object Sync { get { return _manager.Engine.Sync; } }

        public DVRecordingSessionState State { get { lock (Sync) return _state; } }

        public bool IsActive() { lock (Sync) return _state == DVRecordingSessionState.DVRSS_Recording || _state == DVRecordingSessionState.DVRSS_Paused; }

        public DVRecordingStorageType SessionType() { return _storageType; }

        public string Key() { return _key; }

        public void Start()
        {
            lock (Sync)
            {
                if (_state == DVRecordingSessionState.DVRSS_Recording || _state == DVRecordingSessionState.DVRSS_Stopped)
                {
                    return;
                }
                var root = _manager.GetStorageRoot();
                if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                {
                    throw EngineError.Of(DVIRecordingHRESULT.DVIRHR_PathDoesNotExist, "The storage root does not exist: " + root);
                }
                if (new DriveInfo(Path.GetPathRoot(Path.GetFullPath(root))).AvailableFreeSpace < StandInRecordingManager.MinimumFreeSpace)
                {
                    throw EngineError.Of(DVIRecordingHRESULT.DVIRHR_InsufficientDiskSpace, "Not enough free space under " + root);
                }
                Move(DVRecordingSessionState.DVRSS_Recording);
            }
        }

        public void Pause()
        {
            lock (Sync)
            {
                if (_state == DVRecordingSessionState.DVRSS_Recording)
                {
                    Move(DVRecordingSessionState.DVRSS_Paused);
                }
            }
        }

        public void Stop()
        {
            lock (Sync)
            {
                if (_state != DVRecordingSessionState.DVRSS_Stopped)
                {
                    Move(DVRecordingSessionState.DVRSS_Stopped);
                }
            }
        }

        private void Move(DVRecordingSessionState state)
        {
            _state = state;
            _onStateChanged.Raise(h => h(state, DVRSSReasonCode.DVRSSRC_General));
            _manager.Engine.StandInEndpoint.StandInRecordingNotificationService.Report(this, state);
        }

        public void Open() { throw new NotSupportedException(); }
        public void Play() { throw new NotSupportedException(); }

        public event _IRecordingSessionEvents_OnStateChangedEventHandler OnStateChanged { add { _onStateChanged.Add(value); } remove { _onStateChanged.Remove(value); } }
    }

    /// <summary>The recording sessions, as they were when asked for.</summary>
    public sealed class StandInRecordingSessions : RecordingSessions
    {
        private readonly RecordingSession[] _sessions;

        internal StandInRecordingSessions(RecordingSession[] sessions)
        {
            _sessions = sessions;
        }

        public IEnumerator GetEnumerator()
        {
            return _sessions.GetEnumerator();
        }
    }

    /// <summary>
    /// Reports the recording sessions' changes between Start and Stop. Only local recordings are
    /// made here, so only OnLocalRecordingStateChanged is raised.
    /// </summary>
    public sealed class StandInRecordingNotificationService : RecordingNotificationService
    {
        private readonly StandInMediaEngine _engine;
        private readonly EngineEvent<_IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler> _onLocal;
        private bool _started;

        internal StandInRecordingNotificationService(StandInMediaEngine engine)
        {
            _engine = engine;
            _onLocal = new EngineEvent<_IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler>(engine.Events);
        }

        public void Start() { lock (_engine.Sync) _started = true; }

        public void Stop() { lock (_engine.Sync) _started = false; }

        // Called under the engine's lock.
        internal void Report(RecordingSession session, DVRecordingSessionState state)
        {
            if (_started)
            {
                _onLocal.Raise(h => h(session, state, DVRSSReasonCode.DVRSSRC_General));
            }
        }

        public event _IRecordingNotificationServiceEvents_OnLocalRecordingStateChangedEventHandler OnLocalRecordingStateChanged { add { _onLocal.Add(value); } remove { _onLocal.Remove(value); } }

        // Remote, conference and participant recordings are not simulated: never raised.
        public event _IRecordingNotificationServiceEvents_OnRemoteEndpointRecordingStateChangedEventHandler OnRemoteEndpointRecordingStateChanged;
        public event _IRecordingNotificationServiceEvents_OnConferenceRecordingStateChangedEventHandler OnConferenceRecordingStateChanged;
        public event _IRecordingNotificationServiceEvents_OnParticipantRecordingStateChangedEventHandler OnParticipantRecordingStateChanged;
    }
}

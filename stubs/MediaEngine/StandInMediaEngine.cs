// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: the engine, its event thread, licensing and debug log.
namespace MediaEngineStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using MediaEngineLib;

    /// <summary>
    /// Runs one engine's notifications one after the other on the thread pool, in the order they
    /// were raised, never on the caller's thread and never under the engine's lock; the native
    /// engine too calls its sinks from threads of its own.
    /// </summary>
    internal sealed class EngineThread
    {
        private readonly Queue<Action> _work = new Queue<Action>();
        private bool _running;
        private readonly StandInMediaEngine _engine;

        internal EngineThread(StandInMediaEngine engine)
        {
            _engine = engine;
        }

        internal void Post(Action work)
        {
            lock (_work)
            {
                _work.Enqueue(work);
                if (_running)
                {
                    return;
                }
                _running = true;
            }
            ThreadPool.QueueUserWorkItem(Drain);
        }

        private void Drain(object state)
        {
            while (true)
            {
                Action work;
                lock (_work)
                {
                    if (_work.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    work = _work.Dequeue();
                }
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    // A failing sink does not stop the engine: it is logged, as the native engine
                    // logs a sink's failed HRESULT.
                    _engine.Log.Log(DVLogLevel.DVLL_Error, "events", ex.ToString());
                }
            }
        }
    }

    /// <summary>
    /// One event of an engine object. Each notification is delivered at its own turn on the
    /// engine's thread, so the engine's events keep the order they were raised in. A notification
    /// whose turn comes while no handler is attached is kept, and delivered in order when the first
    /// handler attaches: the model attaches its handlers only after it has made or been handed the
    /// object.
    /// </summary>
    internal sealed class EngineEvent<T> where T : Delegate
    {
        private readonly EngineThread _thread;
        private readonly Queue<KeyValuePair<long, Action<T>>> _pending = new Queue<KeyValuePair<long, Action<T>>>();
        private long _raised;
        private T _handlers;

        internal EngineEvent(EngineThread thread)
        {
            _thread = thread;
        }

        internal void Add(T handler)
        {
            long upTo;
            lock (_pending)
            {
                _handlers = (T)Delegate.Combine(_handlers, handler);
                upTo = _raised;
            }
            _thread.Post(() => Deliver(upTo));
        }

        internal void Remove(T handler)
        {
            lock (_pending)
            {
                _handlers = (T)Delegate.Remove(_handlers, handler);
            }
        }

        internal void Raise(Action<T> notify)
        {
            long number;
            lock (_pending)
            {
                number = ++_raised;
                _pending.Enqueue(new KeyValuePair<long, Action<T>>(number, notify));
            }
            _thread.Post(() => Deliver(number));
        }

        // Delivers, in order, the kept notifications up to the given one.
        private void Deliver(long upTo)
        {
            var batch = new List<Action<T>>();
            T handlers;
            lock (_pending)
            {
                handlers = _handlers;
                if (handlers == null)
                {
                    return;
                }
                while (_pending.Count > 0 && _pending.Peek().Key <= upTo)
                {
                    batch.Add(_pending.Dequeue().Value);
                }
            }
            foreach (var notify in batch)
            {
                notify(handlers);
            }
        }
    }

    /// <summary>The engine's failures, as the HRESULTs of its interfaces (DVI*HRESULT).</summary>
    internal static class EngineError
    {
        internal static COMException Of(object hresult, string message)
        {
            return new COMException(message, Convert.ToInt32(hresult));
        }

        /// <summary>An optional VARIANT argument that the caller left out.</summary>
        internal static bool Given(object argument)
        {
            return !(argument is System.Reflection.Missing);
        }
    }

    /// <summary>
    /// The root object, what <c>new MediaEngine()</c> creates off Windows. Initialize brings the
    /// simulated network and devices up; Terminate ends every call and takes them down. Tests reach
    /// a running engine through <see cref="Find"/> with the endpoint's InstanceUUID, and act for
    /// the far end through <see cref="RemoteParty"/>.
    /// </summary>
    public sealed class StandInMediaEngine : MediaEngine
    {
        private static readonly Dictionary<string, StandInMediaEngine> Running = new Dictionary<string, StandInMediaEngine>();

        internal readonly object Sync = new object();
        internal readonly EngineThread Events;
        internal readonly StandInDebugLogging Log;
        private readonly StandInEndpoint _endpoint;
        private readonly StandInLicensing _licensing;
        private bool _initialized;
        private bool _networkAvailable = true;

        public StandInMediaEngine()
        {
            Log = new StandInDebugLogging();
            Events = new EngineThread(this);
            _licensing = new StandInLicensing(StandInLicensing.GrantedInThisFlow);
            _endpoint = new StandInEndpoint(this);
            RemoteParty = new StandInRemoteParty(this);
        }

        /// <summary>The running (initialized) engine whose endpoint has this InstanceUUID, or null.</summary>
        public static StandInMediaEngine Find(string instanceId)
        {
            lock (Running)
            {
                StandInMediaEngine engine;
                return instanceId != null && Running.TryGetValue(instanceId, out engine) ? engine : null;
            }
        }

        /// <summary>For tests: what the far end of a call does (see StandInRemoteParty).</summary>
        public StandInRemoteParty RemoteParty { get; private set; }

        internal StandInEndpoint StandInEndpoint { get { return _endpoint; } }

        internal bool IsInitialized { get { lock (Sync) return _initialized; } }

        /// <summary>Whether the simulated network is up (it is, unless a test takes it down).</summary>
        public bool IsNetworkAvailable { get { lock (Sync) return _networkAvailable; } }

        /// <summary>
        /// For tests: takes the simulated network down or brings it back. Down, the endpoint reports
        /// NetworkDown, new calls are not allowed (DVNCA_NetworkDown, and CreateNewCall fails with
        /// DVICSHR_NetworkDown), calls end with DVCRC_NoConnection and SIP registration is lost.
        /// </summary>
        public void SetNetworkAvailable(bool available)
        {
            lock (Sync)
            {
                if (_networkAvailable == available)
                {
                    return;
                }
                _networkAvailable = available;
                if (_initialized)
                {
                    _endpoint.NetworkChanged(available);
                }
            }
        }

        /// <summary>For tests: a headset's HID (its buttons) is plugged in; the endpoint reports it.</summary>
        public void PlugInHID(string name)
        {
            lock (Sync)
            {
                _endpoint.RaiseDevicePnpEvent(true, new StandInDevice(_endpoint.StandInMediaControls, "hid-" + name, name, DVDeviceType.DVDT_HumanInterface));
            }
        }

        public void Initialize(string applicationProfile)
        {
            lock (Sync)
            {
                if (_initialized)
                {
                    throw EngineError.Of(DVIMediaEngineHRESULT.DVIMEHR_AlreadyInitialized, "The media engine is already initialized.");
                }
                _initialized = true;
                Log.Log(DVLogLevel.DVLL_Info, "engine", "Initialize(" + applicationProfile + ")");
                _endpoint.Start(_networkAvailable);
            }
            lock (Running)
            {
                Running[_endpoint.InstanceUUID] = this;
            }
        }

        public void Terminate()
        {
            lock (Sync)
            {
                if (!_initialized)
                {
                    return;
                }
                _initialized = false;
                _endpoint.Stop();
                Log.Log(DVLogLevel.DVLL_Info, "engine", "Terminate()");
            }
            lock (Running)
            {
                Running.Remove(_endpoint.InstanceUUID);
            }
        }

        public bool IsModeAllowed(MediaEngineMode Mode) { throw new NotSupportedException(); }

        public Endpoint Endpoint { get { return _endpoint; } }

        public Licensing Licensing { get { return _licensing; } }

        public DebugLogging DebugLogging { get { return Log; } }

        public string Version { get { return "stand-in " + typeof(StandInMediaEngine).Assembly.GetName().Version; } }
    }

    /// <summary>
    /// The engine's licensing. It answers "no licence": an expired trial, and a licence server
    /// that refuses every key and every trial. Only a test's own call to <see cref="GrantForTest"/>
    /// makes the engines it creates afterwards start licensed; nothing in the program calls it.
    /// </summary>
    public sealed class StandInLicensing : Licensing
    {
        private static readonly AsyncLocal<bool> Granted = new AsyncLocal<bool>();
        private MELicenseStatus _status;
        private MELicenseReasonCode _reasonCode;

        internal StandInLicensing(bool granted)
        {
            _status = granted ? MELicenseStatus.MEL_VALID_PERMANENT_LICENSE : MELicenseStatus.MEL_EXPIRED_TRIAL_PERIOD;
            _reasonCode = granted ? MELicenseReasonCode.MELR_OK : MELicenseReasonCode.MELR_TrialPeriodExpired;
        }

        /// <summary>
        /// For tests only: engines created after this call from the calling test's own flow (its
        /// thread and the tasks it starts) hold a valid permanent licence. Other tests, run in
        /// parallel, are not affected.
        /// </summary>
        public static void GrantForTest()
        {
            Granted.Value = true;
        }

        internal static bool GrantedInThisFlow { get { return Granted.Value; } }

        public MELicenseStatus Status { get { lock (this) return _status; } }

        public MELicenseReasonCode ReasonCode { get { lock (this) return _reasonCode; } }

        public int DaysLeft { get { return 0; } }

        public void StartTrialPeriod()
        {
            lock (this)
            {
                if (_status == MELicenseStatus.MEL_VALID_PERMANENT_LICENSE)
                {
                    return;
                }
                _reasonCode = MELicenseReasonCode.MELR_TrialNotAvailable;
            }
            throw EngineError.Of(DVILicensingHRESULT.DVILHR_TRIAL_NOT_AVAILABLE, "No trial period is available.");
        }

        public void ActivateLicense(string Key)
        {
            lock (this)
            {
                if (_status == MELicenseStatus.MEL_VALID_PERMANENT_LICENSE)
                {
                    return;
                }
                _reasonCode = MELicenseReasonCode.MELR_InvalidKey;
            }
            throw EngineError.Of(DVILicensingHRESULT.DVILHR_ACTIVATION_FAILURE, "The licence key was refused.");
        }

        public void DeactivateLicense(string Key) { throw new NotSupportedException(); }

        public void UnlockLicense(string unlockingCode) { throw new NotSupportedException(); }

        public string ComputerID() { throw new NotSupportedException(); }

        public void SetProxy(string host, int port) { throw new NotSupportedException(); }
    }

    /// <summary>The engine's debug log, kept in memory; the last lines are handed out gzip-compressed.</summary>
    public sealed class StandInDebugLogging : DebugLogging
    {
        private const int MaxLines = 10000;
        private readonly Queue<string> _lines = new Queue<string>();

        public void Log(DVLogLevel level, string category, string message)
        {
            lock (_lines)
            {
                _lines.Enqueue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + category + " " + message);
                if (_lines.Count > MaxLines)
                {
                    _lines.Dequeue();
                }
            }
        }

        public object InMemoryLogCompressed
        {
            get
            {
                string text;
                lock (_lines)
                {
                    text = string.Join(Environment.NewLine, _lines);
                }
                using (var buffer = new MemoryStream())
                {
                    using (var zip = new GZipStream(buffer, CompressionMode.Compress))
                    {
                        var bytes = Encoding.UTF8.GetBytes(text);
                        zip.Write(bytes, 0, bytes.Length);
                    }
                    return buffer.ToArray();
                }
            }
        }
    }
}

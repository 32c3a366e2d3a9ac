/*
 * Wraps one media-engine recording session. Start, Play, Pause, Stop, IsActive and Key are
 * forwarded to the engine object, and two static lookup tables translate engine enums into model
 * enums. The manager creates a new wrapper on every query, so several can exist for one engine
 * session, each with its own conversation reference. Disposal releases the engine object and
 * clears the conversation, after which IsActive reports false. State returns a value held in this
 * wrapper and does not read the engine object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace RenlaVik.ConX.Model
{
    public class AvRecordingSession : IAvRecordingSession, IDisposable
    {
        /// <summary>
        /// Only General and InsufficientDiskSpace are mapped, so ToReasonCode throws
        /// KeyNotFoundException for any other engine code.
        /// </summary>
        private static IDictionary<MediaEngineLib.DVRSSReasonCode, ReasonCode> _reasonCodeMap = new Dictionary<MediaEngineLib.DVRSSReasonCode, ReasonCode>()
                                                                                                {
                                                                                                { MediaEngineLib.DVRSSReasonCode.DVRSSRC_General, ReasonCode.General },
                                                                                                { MediaEngineLib.DVRSSReasonCode.DVRSSRC_InsufficientDiskSpace, ReasonCode.InsufficientDiskSpace }
                                                                                                };

        /// <summary>
        /// Public and mutable, so other code can read or change the mapping.
        /// ToRecordingSessionState, and through it the manager's state filter, relies on this table
        /// covering every engine state it encounters.
        /// </summary>
        public static IDictionary<MediaEngineLib.DVRecordingSessionState, RecordingSessionState> RecordingSessionStateMap = new Dictionary<MediaEngineLib.DVRecordingSessionState, RecordingSessionState>()
                                                                                                                            {
                                                                                                                            { MediaEngineLib.DVRecordingSessionState.DVRSS_Idle, RecordingSessionState.Idle },
                                                                                                                            { MediaEngineLib.DVRecordingSessionState.DVRSS_Recording, RecordingSessionState.Recording },
                                                                                                                            { MediaEngineLib.DVRecordingSessionState.DVRSS_Paused, RecordingSessionState.Paused },
                                                                                                                            { MediaEngineLib.DVRecordingSessionState.DVRSS_Stopped, RecordingSessionState.Stopped }
                                                                                                                            };
        private Dispatcher _disp;
        private MediaEngineLib.RecordingSession _lowLevelrecordingSession;
        private ILogger _logger;

        private RecordingSessionState _state;
        private IAvConversation _conversation;
        private bool _disposed = false;

        public AvRecordingSession(System.Windows.Threading.Dispatcher disp, ILogger logger, MediaEngineLib.RecordingSession session, IAvConversation conversation)
        {
            _disp = new Dispatcher(disp);
            _logger = logger;
            _conversation = conversation;
            _lowLevelrecordingSession = session;
        }

        ~AvRecordingSession()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the same steps whether reached from Dispose or from the finalizer; the
        /// _disposed flag prevents a second release of the engine object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (_lowLevelrecordingSession != null)
                {
                    if (Marshal.IsComObject(_lowLevelrecordingSession))
                        Marshal.ReleaseComObject(_lowLevelrecordingSession);
                    _lowLevelrecordingSession = null;
                }

                // Goes through the private setter, so Conversation reads null after disposal.
                Conversation = null;

                _disposed = true;
            }
        }


        public IAvConversation Conversation
        {
            get
            {
                return _conversation;
            }

            private set
            {
                _conversation = value;
            }
        }

        /// <summary>
        /// Checks for a released engine object first: after Dispose this returns false and does not
        /// call into the engine.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (_lowLevelrecordingSession != null)
                {
                    return _lowLevelrecordingSession.IsActive();
                }
                return false;
            }
        }

        /// <summary>
        /// Reads from the engine object on every access; the manager compares this same engine
        /// value when it looks up a session by key.
        /// </summary>
        public string Key
        {
            get
            {
                return _lowLevelrecordingSession.Key();
            }
        }

        public RecordingSessionState State
        {
            get
            {
                return _state;
            }
            private set
            {
                if (_state != value)
                {
                    _state = value;
                }
            }
        }

        /// <summary>
        /// Each control call goes straight to the engine session, with no state check and no State
        /// update in this wrapper.
        /// </summary>
        public void Start()
        {
            _lowLevelrecordingSession.Start();
        }

        public void Play()
        {
            _lowLevelrecordingSession.Play();
        }

        public void Pause()
        {
            _lowLevelrecordingSession.Pause();
        }

        public void Stop()
        {
            _lowLevelrecordingSession.Stop();
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unmapped engine value throws KeyNotFoundException
        /// instead of returning a default. Example: DVRSS_Recording maps to Recording.
        /// </summary>
        public static RecordingSessionState ToRecordingSessionState(MediaEngineLib.DVRecordingSessionState s)
        {
            return RecordingSessionStateMap[s];
        }

        /// <summary>
        /// Same lookup rule as ToRecordingSessionState, applied to the reason-code table.
        /// </summary>
        public static ReasonCode ToReasonCode(MediaEngineLib.DVRSSReasonCode r)
        {
            return _reasonCodeMap[r];
        }
    }
}

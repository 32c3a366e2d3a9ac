/*
 * Declares the audio-video contracts for call recording, text history storage, pooled video
 * sources and video render targets. The recording manager creates sessions for conversations and
 * looks them up by state, by key or by engine recording session. Each session is driven by Start,
 * Play, Pause and Stop. Video targets wrap the engine's low-level target and raise attach, detach
 * and aspect-ratio events.
 */
using System;
using System.Collections.Generic;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Manages call recording sessions.
    /// </summary>
    public interface IAvRecordingManager : IDisposable
    {
        string DefaultStorageRoot { get; }

        string StorageRoot { get; set; }

        /// <summary>
        /// The state filter is nullable and defaults to null, so it can be omitted.
        /// </summary>
        IEnumerable<IAvRecordingSession> QuerySessions(RecordingSessionState? state = null);

        IAvRecordingSession QuerySessionByKey(string key);

        IAvRecordingSession QuerySessionFor(MediaEngineLib.RecordingSession s);

        IAvRecordingSession CreateSession(IAvConversation conversation);
    }

    /// <summary>
    /// Represents a single call recording session.
    /// </summary>
    public interface IAvRecordingSession : IDisposable
    {
        IAvConversation Conversation { get; }

        bool IsActive { get; }

        string Key { get; }

        RecordingSessionState State { get; }

        void Start();

        void Play();

        void Pause();

        void Stop();
    }

    public interface IAvTextHistorySettings
    {
        bool IsAutosaveEnabled { get; set; }

        string DefaultHistoryRoot { get; }

        string HistoryRoot { get; set; }
    }

    /// <summary>
    /// Acquire and Retire form a pair: a source taken with Acquire is given back through Retire.
    /// </summary>
    public interface IAvVideoSourcePool<T>
    {
        T Acquire();

        void Retire(T source);
    }

    public interface IAvVideoTarget : IDisposable
    {
        /// <summary>
        /// The dimensions are unsigned, so negative sizes cannot be passed.
        /// </summary>
        void ApplyVideoAreaSize(uint width, uint height);

        void Detach();

        void OnAttached();

        void OnDetaching();

        MediaEngineLib.IVideoTarget LowLevelTarget { get; }

        event EventHandler AttachedEvent;

        event EventHandler DetachedEvent;

        event EventHandler AspectRatioChangedEvent;
    }

    public interface IAvVideoTargetFactory : IDisposable
    {
        IAvVideoTarget CreateVideoWindowTarget(IntPtr hwnd);

        /// <summary>
        /// Called with no arguments, the texture is 320 by 240.
        /// </summary>
        IAvD3DTexture CreateD3DTextureTarget(int width = 320, int height = 240);

        IAvVideoTarget CreateFrameConsumerTarget(MediaEngineLib.IVideoFrameConsumer consumer);
    }
}

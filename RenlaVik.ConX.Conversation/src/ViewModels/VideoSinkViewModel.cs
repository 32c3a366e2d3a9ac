/*
 * Shows the main incoming video and an optional self view, holding one VideoSourceHolder for each.
 * Activate runs Initialize: it clears earlier state, subscribes to the bus, creates empty holders
 * and announces itself as the current sink. Textures then arrive as events and go into the
 * holders. Layout switches, self-view toggles and video clicks are turned into activity requests
 * or calls on the phone. Cleanup unsubscribes and disposes the holders, on disappearing and on
 * disposal. Every handler runs on the UI thread.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The video sink of a call with incoming video and nothing shared: the main video, whose
    /// layout it switches as the layout controls ask, and the self view.
    /// </summary>
    [Export("VideoSinkViewModel", typeof(INavigationAware))]
    public class VideoSinkViewModel : ObservableObject, IEventSubscriber
    {
        private VideoSourceHolder _mainVideoSourceHolder;
        private VideoSourceHolder _previewVideoSourceHolder;
        private bool _isPreviewVideoVisible;

        public VideoSinkViewModel()
        {
            // Both commands are created once here and live as long as the view model.
            ApplyMainVideoAreaSizeCommand = new DelegateCommand<VideoAreaSizeChangedInfo>(OnCommand_ApplyMainVideoAreaSize);
            VideoAreaClickCommand = new DelegateCommand<VideoAreaClickInfo>(OnCommand_VideoAreaClick);
        }

        ~VideoSinkViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // Cleanup runs once, whether Dispose is called directly or from the finalizer.
                Cleanup();
                Disposed = true;
            }
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public VideoSourceHolder MainVideoSourceHolder
        {
            get => _mainVideoSourceHolder;
            set => SetProperty(ref _mainVideoSourceHolder, value);
        }

        public VideoSourceHolder PreviewVideoSourceHolder
        {
            get => _previewVideoSourceHolder;
            set => SetProperty(ref _previewVideoSourceHolder, value);
        }

        public bool IsPreviewVideoVisible
        {
            get => _isPreviewVideoVisible;
            set => SetProperty(ref _isPreviewVideoVisible, value);
        }

        public DelegateCommand<VideoAreaSizeChangedInfo> ApplyMainVideoAreaSizeCommand { get; }

        public DelegateCommand<VideoAreaClickInfo> VideoAreaClickCommand { get; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc);
        }

        public override void OnDisappearing()
        {
            // Leaving the view drops the subscriptions and the video holders. Coming back goes
            // through Activate again.
            Cleanup();
        }

        public virtual void SubscribeSelf()
        {
            // Every handler is marshalled to the UI thread, so each one can set bound properties
            // directly.
            RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo>.SubscribeTo(OnRequest_SwitchVideoLayout, ThreadOption.UIThread);
            RequestBase<TurnSelfView, bool>.SubscribeTo(OnRequest_TurnSelfView, ThreadOption.UIThread);
            RequestBase<Conversation_CleanupVideoSink, object>.SubscribeTo(OnRequest_CleanupVideoSink, ThreadOption.UIThread);
            EventBase<MainVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_MainVideoSourceReady, ThreadOption.UIThread);
            EventBase<PreviewVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_PreviewVideoSourceReady, ThreadOption.UIThread);
            EventBase<PreviewVisibilityChanged, bool>.SubscribeTo(OnEvent_PreviewVisibilityChanged, ThreadOption.UIThread);
            EventBase<ShellWindowMinimized, bool>.SubscribeTo(OnEvent_ShellWindowMinimized, ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo>.UnsubscribeFrom(OnRequest_SwitchVideoLayout);
            RequestBase<TurnSelfView, bool>.UnsubscribeFrom(OnRequest_TurnSelfView);
            RequestBase<Conversation_CleanupVideoSink, object>.UnsubscribeFrom(OnRequest_CleanupVideoSink);
            EventBase<MainVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_MainVideoSourceReady);
            EventBase<PreviewVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_PreviewVideoSourceReady);
            EventBase<PreviewVisibilityChanged, bool>.UnsubscribeFrom(OnEvent_PreviewVisibilityChanged);
            EventBase<ShellWindowMinimized, bool>.UnsubscribeFrom(OnEvent_ShellWindowMinimized);
        }

        public virtual void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Cleanup comes first, so a repeated Activate does not subscribe twice and does not
            // leak the previous holders.
            Cleanup();
            // The subscriptions are made before the announcement below, so the layout request sent
            // in answer is received.
            SubscribeSelf();

            MainVideoSourceHolder = new VideoSourceHolder();
            // The phone keeps the preview texture for every view that shows it.
            PreviewVideoSourceHolder = new VideoSourceHolder(false);
            // The self view stays hidden until a PreviewVisibilityChanged event shows it.
            IsPreviewVideoVisible = false;

            // Announces this sink as the current one: the layout controls answer with the
            // default layout, the toolbar controller with the self view's state.
            EventBase<SinkViewModelChanged, string>.PublishEvent(nameof(VideoSinkViewModel));
        }

        private void Cleanup()
        {
            // Unsubscribing comes first, so events arriving after this no longer reach the holders
            // being disposed.
            UnsubscribeSelf();
            CleanupVideoSink();
        }

        private void CleanupVideoSink()
        {
            // Disposed before being nulled. Later texture events then find null holders and are
            // dropped.
            MainVideoSourceHolder?.Dispose();
            PreviewVideoSourceHolder?.Dispose();
            MainVideoSourceHolder = null;
            PreviewVideoSourceHolder = null;
        }

        /// <summary>
        /// Only a layout being turned on is switched to.
        /// </summary>
        private void OnRequest_SwitchVideoLayout(VideoLayoutInfo info)
        {
            // A null info, or one with IsTurnedOn false, is ignored, so turning a layout off never
            // reaches the switch request.
            if (info == null || !info.IsTurnedOn)
                return;
            ActivityRequestBase<SwitchMainVideoLayoutRequest, object>.PublishRequest(info);
        }

        private void OnRequest_TurnSelfView(bool isOn)
        {
            // Turning the self view on or off is passed on as an activity request. This view model
            // sets no state of its own for it.
            ActivityRequestBase<TurnSelfViewRequest, object>.PublishRequest(isOn);
        }

        private void OnRequest_CleanupVideoSink(object o)
        {
            // Only the holders go. The subscriptions stay, so texture events are ignored until the
            // next Initialize.
            CleanupVideoSink();
        }

        private void OnEvent_MainVideoSourceReady(IAvD3DTexture v)
        {
            // The holder object itself does not change, so the callback raises PropertyChanged by
            // hand to make the view rebind.
            MainVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(MainVideoSourceHolder)));
        }

        private void OnEvent_PreviewVideoSourceReady(IAvD3DTexture v)
        {
            PreviewVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(PreviewVideoSourceHolder)));
        }

        private void OnEvent_PreviewVisibilityChanged(bool visible)
        {
            IsPreviewVideoVisible = visible;
        }

        /// <summary>
        /// Minimizing the shell during the call shows the main video in the desktop PiP window.
        /// </summary>
        private void OnEvent_ShellWindowMinimized(bool minimized)
        {
            // Only minimizing acts. The Texture can be null if the sink was already cleaned up.
            // The bool true is what this sink passes, where the presentation-only sink passes
            // false.
            if (minimized)
                RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>>.PublishRequest(new Tuple<object, bool>(MainVideoSourceHolder?.Texture, true));
        }

        private void OnCommand_ApplyMainVideoAreaSize(VideoAreaSizeChangedInfo info)
        {
            // With no holder or no texture yet, the new area size is dropped and is not kept for
            // later.
            MainVideoSourceHolder?.Texture?.ApplyVideoAreaSize(info.Width, info.Height);
        }

        /// <summary>
        /// In a conference a click on the video goes to the conference (e.g. to pick a speaker).
        /// </summary>
        private void OnCommand_VideoAreaClick(VideoAreaClickInfo info)
        {
            // With no active conversation, or one that is not a conference, a click does nothing.
            var conversation = WellKnownServices.AvPhone.ActiveConversation;
            if (conversation == null || !conversation.IsAConference())
                return;
            try
            {
                // The click point goes with the area size, both taken from the view. A missing
                // SelfParticipant means no click is sent.
                conversation.SelfParticipant?.Click(info.X, info.Y, info.Width, info.Height);
            }
            catch (Exception e)
            {
                // A failed click is logged and swallowed, so it never reaches the command that
                // raised it.
                WellKnownServices.Logger.Exception(e);
            }
        }
    }
}

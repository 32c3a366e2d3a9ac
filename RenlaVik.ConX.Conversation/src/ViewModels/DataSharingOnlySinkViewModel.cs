/*
 * Shows an incoming presentation and an optional self view. It holds one VideoSourceHolder for
 * each. Activate runs Initialize: it clears any previous state, subscribes to the bus, creates
 * empty holders, asks for the data-sharing layout, and announces itself as the current sink.
 * Textures then arrive as events and are placed in the holders. Cleanup unsubscribes and disposes
 * the holders, and it runs on disappearing, on disposal, and when incoming sharing stops. Every
 * handler runs on the UI thread.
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
    /// The video sink of a call that receives a presentation and no video: the presentation,
    /// which it asks the data-sharing layout for as DataSharingVideoSinkViewModel does, and the
    /// self view where the toolbar controller allows it.
    /// </summary>
    [Export("DataSharingOnlySinkViewModel", typeof(INavigationAware))]
    public class DataSharingOnlySinkViewModel : ObservableObject, IEventSubscriber
    {
        private VideoSourceHolder _dsVideoSourceHolder;
        private VideoSourceHolder _previewVideoSourceHolder;
        private bool _isPreviewVideoVisible;

        public DataSharingOnlySinkViewModel()
        {
            // Created once here, so the view binds to the same command for the whole life of the
            // view model.
            ApplyDataSharingVideoAreaSizeCommand = new DelegateCommand<VideoAreaSizeChangedInfo>(OnCommand_ApplyDataSharingVideoAreaSize);
        }

        ~DataSharingOnlySinkViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Cleanup runs once, whether Dispose is called directly or from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public VideoSourceHolder DataSharingVideoSourceHolder
        {
            get => _dsVideoSourceHolder;
            set => SetProperty(ref _dsVideoSourceHolder, value);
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

        public DelegateCommand<VideoAreaSizeChangedInfo> ApplyDataSharingVideoAreaSizeCommand { get; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc);
        }

        /// <summary>
        /// Leaving the view drops the subscriptions and the video holders. Coming back goes through
        /// Activate again.
        /// </summary>
        public override void OnDisappearing()
        {
            Cleanup();
        }

        public virtual void SubscribeSelf()
        {
            // Every handler is marshalled to the UI thread, so each one can set bound properties
            // directly.
            RequestBase<TurnSelfView, bool>.SubscribeTo(OnRequest_TurnSelfView, ThreadOption.UIThread);
            RequestBase<Conversation_CleanupVideoSink, object>.SubscribeTo(OnRequest_CleanupVideoSink, ThreadOption.UIThread);
            EventBase<DataSharingVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_DataSharingVideoSourceReady, ThreadOption.UIThread);
            EventBase<PreviewVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_PreviewVideoSourceReady, ThreadOption.UIThread);
            EventBase<PreviewVisibilityChanged, bool>.SubscribeTo(OnEvent_PreviewVisibilityChanged, ThreadOption.UIThread);
            EventBase<IncomingDataSharingStopped, object>.SubscribeTo(OnEvent_IncomingDataSharingStopped, ThreadOption.UIThread);
            EventBase<ShellWindowMinimized, bool>.SubscribeTo(OnEvent_ShellWindowMinimized, ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            RequestBase<TurnSelfView, bool>.UnsubscribeFrom(OnRequest_TurnSelfView);
            RequestBase<Conversation_CleanupVideoSink, object>.UnsubscribeFrom(OnRequest_CleanupVideoSink);
            EventBase<DataSharingVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_DataSharingVideoSourceReady);
            EventBase<PreviewVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_PreviewVideoSourceReady);
            EventBase<PreviewVisibilityChanged, bool>.UnsubscribeFrom(OnEvent_PreviewVisibilityChanged);
            EventBase<IncomingDataSharingStopped, object>.UnsubscribeFrom(OnEvent_IncomingDataSharingStopped);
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
            // The subscriptions are made before the layout request below, so the
            // DataSharingVideoSourceReady it leads to is not missed.
            SubscribeSelf();

            DataSharingVideoSourceHolder = new VideoSourceHolder();
            // The phone keeps the preview texture for every view that shows it.
            PreviewVideoSourceHolder = new VideoSourceHolder(false);
            // The self view stays hidden until a PreviewVisibilityChanged event shows it.
            IsPreviewVideoVisible = false;

            // The data-sharing layout gives the presentation its texture (DataSharingVideoSourceReady).
            ActivityRequestBase<TurnDataSharingVideoLayoutRequest, object>.PublishRequest(
                new VideoLayoutInfo(true, ConversationVideoLayouts.Grid, WellKnownServices.AvPhone.HasActiveConference()));

            // Announces this sink as the current one: the toolbar controller answers with the self
            // view's state.
            EventBase<SinkViewModelChanged, string>.PublishEvent(nameof(DataSharingOnlySinkViewModel));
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
            DataSharingVideoSourceHolder?.Dispose();
            PreviewVideoSourceHolder?.Dispose();
            DataSharingVideoSourceHolder = null;
            PreviewVideoSourceHolder = null;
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
            // next Initialize creates new holders.
            CleanupVideoSink();
        }

        private void OnEvent_DataSharingVideoSourceReady(IAvD3DTexture v)
        {
            // The holder object itself does not change, so the callback raises PropertyChanged by
            // hand to make the view pick up the new texture.
            DataSharingVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(DataSharingVideoSourceHolder)));
        }

        private void OnEvent_PreviewVideoSourceReady(IAvD3DTexture v)
        {
            PreviewVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(PreviewVideoSourceHolder)));
        }

        private void OnEvent_PreviewVisibilityChanged(bool visible)
        {
            IsPreviewVideoVisible = visible;
        }

        private void OnEvent_IncomingDataSharingStopped(object o)
        {
            // Once sharing stops, the subscriptions are dropped as well as the holders.
            Cleanup();
        }

        /// <summary>
        /// Minimizing the shell shows the presentation in the desktop PiP window.
        /// </summary>
        private void OnEvent_ShellWindowMinimized(bool minimized)
        {
            // Only minimizing acts, and restoring does nothing here. The Texture can be null if
            // the sink was already cleaned up. The bool false is what this sink passes to the
            // request, where the main-video sink passes true.
            if (minimized)
                RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>>.PublishRequest(new Tuple<object, bool>(DataSharingVideoSourceHolder?.Texture, false));
        }

        private void OnCommand_ApplyDataSharingVideoAreaSize(VideoAreaSizeChangedInfo info)
        {
            // With no holder or no texture yet, the new area size is dropped and is not kept for
            // later.
            DataSharingVideoSourceHolder?.Texture?.ApplyVideoAreaSize(info.Width, info.Height);
        }
    }
}

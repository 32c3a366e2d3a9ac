/*
 * Drives the video area shown during data sharing. It holds the main and shared-content video
 * surfaces, the preview visibility, the panel-swap flag and a mouse-wheel zoom. Activate runs
 * Initialize, which cleans up, subscribes to request and event channels, creates empty
 * VideoSourceHolder objects, and publishes the initial layout request and a sink-changed notice.
 * Texture-ready events fill the holders, and shell window events forward the shared texture in a
 * desktop picture-in-picture request. Cleanup runs on disappearing, on disposal, or when incoming
 * sharing stops. It unsubscribes everything, disposes the holders and resets zoom, so the object
 * reacts to nothing until the next Activate.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Model.Config;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Model.Activities;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so every instance owns its own
    /// holders and subscriptions.
    /// </summary>
    [Export("DataSharingVideoSinkViewModel", typeof(INavigationAware))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DataSharingVideoSinkViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// The wheel moves zoom in steps of 0.1, between 1.0 (the value ClearZoom restores) and
        /// 3.0.
        /// </summary>
        private const double ZoomStep = 0.1;
        private const double MaxZoom = 3.0;
        private const double MinZoom = 1.0;

        private bool _isPreviewVideoVisible;
        private VideoSourceHolder _dsVideoSourceHolder;
        private VideoSourceHolder _mainVideoSourceHolder;
        private double _zoom = 1.0;
        private double _zoomCenterX;
        private double _zoomCenterY;
        private bool _isMainVideoPanelSwapped;

        private IAsyncActivity _activityTurnDataSharingVideoLayout;

        public DataSharingVideoSinkViewModel()
        {
            ApplyMainVideoAreaSizeCommand = new DelegateCommand<VideoAreaSizeChangedInfo>(OnCommand_ApplyMainVideoAreaSize);
            ApplyDataSharingVideoAreaSizeCommand = new DelegateCommand<VideoAreaSizeChangedInfo>(OnCommand_ApplyDataSharingVideoAreaSize);
            VideoAreaClickCommand = new DelegateCommand<VideoAreaClickInfo>(OnCommand_VideoAreaClick);
        }

        /// <summary>
        /// The finalizer path; Dispose ignores the flag, so it runs the same Cleanup as an explicit
        /// dispose.
        /// </summary>
        ~DataSharingVideoSinkViewModel()
        {
            Dispose(false);
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        protected override void Dispose(bool disposing)
        {
            // The Disposed flag limits Cleanup to one run through this method.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc);
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        /// <summary>
        /// Set to a new holder in Initialize and to null in CleanupVideoSink, so bindings must cope
        /// with a null holder.
        /// </summary>
        public VideoSourceHolder MainVideoSourceHolder
        {
            get
            {
                return _mainVideoSourceHolder;
            }

            set
            {
                SetProperty(ref _mainVideoSourceHolder, value);
            }
        }

        public VideoSourceHolder DataSharingVideoSourceHolder
        {
            get
            {
                return _dsVideoSourceHolder;
            }

            set
            {
                SetProperty(ref _dsVideoSourceHolder, value);
            }
        }

        public bool IsPreviewVideoVisible
        {
            get
            {
                return _isPreviewVideoVisible;
            }

            set
            {
                SetProperty(ref _isPreviewVideoVisible, value);
            }
        }

        /// <summary>
        /// DoMouseWheel and ClearZoom keep this between MinZoom and MaxZoom; the setter itself does
        /// not clamp.
        /// </summary>
        public double Zoom
        {
            get => _zoom;

            set
            {
                SetProperty(ref _zoom, value);
            }
        }

        /// <summary>
        /// The center is in the coordinates of the element that raised the wheel event. It is
        /// updated only when zooming in.
        /// </summary>
        public double ZoomCenterX
        {
            get => _zoomCenterX;

            set
            {
                SetProperty(ref _zoomCenterX, value);
            }
        }

        public double ZoomCenterY
        {
            get => _zoomCenterY;

            set
            {
                SetProperty(ref _zoomCenterY, value);
            }
        }

        public bool IsMainVideoPanelSwapped
        {
            get => _isMainVideoPanelSwapped;
            set => SetProperty(ref _isMainVideoPanelSwapped, value);
        }

        public DelegateCommand<VideoAreaSizeChangedInfo> ApplyMainVideoAreaSizeCommand { get; }

        public DelegateCommand<VideoAreaSizeChangedInfo> ApplyDataSharingVideoAreaSizeCommand { get; }

        public DelegateCommand<VideoAreaClickInfo> VideoAreaClickCommand { get; }

        public virtual void SubscribeSelf()
        {
            // Every handler is delivered on the UI thread because each one sets bound properties
            // or touches the holders.
            RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo>.SubscribeTo(OnRequest_SwitchVideoLayout, ThreadOption.UIThread);
            RequestBase<ConversationVideoLayout_SwapMainVideoPanel, bool>.SubscribeTo(OnRequest_SwapMainVideoPanel, ThreadOption.UIThread);
            RequestBase<Conversation_CleanupVideoSink, object>.SubscribeTo(OnRequest_CleanupVideoSink, ThreadOption.UIThread);
            // TurnPipView and TurnSelfView both route to OnRequest_TurnPip, so either request sets
            // the preview visibility.
            RequestBase<TurnPipView, bool>.SubscribeTo(OnRequest_TurnPip, ThreadOption.UIThread);
            RequestBase<TurnSelfView, bool>.SubscribeTo(OnRequest_TurnPip, ThreadOption.UIThread);

            EventBase<ShellWindowDeactivated, object>.SubscribeTo(OnEvent_ShellWindowDeactivated, ThreadOption.UIThread);
            EventBase<IncomingDataSharingStopped, object>.SubscribeTo(OnEvent_IncomingDataSharingStopped, ThreadOption.UIThread);
            EventBase<MainVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_MainVideoSourceReady, ThreadOption.UIThread);
            EventBase<DataSharingVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_DataSharingVideoSourceReady, ThreadOption.UIThread);
            EventBase<DataSharingPresenterChanged, object>.SubscribeTo(OnEvent_DataSharingPresenterChanged, ThreadOption.UIThread);
            EventBase<ShellWindowMinimized, bool>.SubscribeTo(OnEvent_ShellWindowMinimized, ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            // This list must pair one-for-one with SubscribeSelf; a subscription without a
            // matching removal would keep reaching this object after Cleanup.
            RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo>.UnsubscribeFrom(OnRequest_SwitchVideoLayout);
            RequestBase<ConversationVideoLayout_SwapMainVideoPanel, bool>.UnsubscribeFrom(OnRequest_SwapMainVideoPanel);
            RequestBase<Conversation_CleanupVideoSink, object>.UnsubscribeFrom(OnRequest_CleanupVideoSink);
            RequestBase<TurnPipView, bool>.UnsubscribeFrom(OnRequest_TurnPip);
            RequestBase<TurnSelfView, bool>.UnsubscribeFrom(OnRequest_TurnPip);

            EventBase<ShellWindowDeactivated, object>.UnsubscribeFrom(OnEvent_ShellWindowDeactivated);
            EventBase<IncomingDataSharingStopped, object>.UnsubscribeFrom(OnEvent_IncomingDataSharingStopped);
            EventBase<MainVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_MainVideoSourceReady);
            EventBase<DataSharingVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_DataSharingVideoSourceReady);
            EventBase<DataSharingPresenterChanged, object>.UnsubscribeFrom(OnEvent_DataSharingPresenterChanged);
            EventBase<ShellWindowMinimized, bool>.UnsubscribeFrom(OnEvent_ShellWindowMinimized);
        }

        public virtual void Activate()
        {
            Initialize();
        }

        /// <summary>
        /// A positive delta zooms in toward the pointer. Zooming out keeps the last center, so the
        /// view shrinks back around the same point.
        /// </summary>
        public void DoMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var relativePosition = e.GetPosition(sender as IInputElement);
            if (e.Delta > 0)
            {
                ZoomCenterX = relativePosition.X;
                ZoomCenterY = relativePosition.Y;
                // Near the limit the value snaps instead of stepping. At 2.95 the gap of 0.05 is
                // not above 0.1, so Zoom becomes 3.0; at 1.5 it becomes 1.6. The snap also absorbs
                // drift from adding 0.1 repeatedly.
                Zoom = (MaxZoom - Zoom) > ZoomStep ? Zoom + ZoomStep : MaxZoom;
            }
            else
            {
                // Mirror of zooming in: at 1.05 the gap of 0.05 is not above the step, so Zoom
                // becomes exactly 1.0 rather than 0.95.
                Zoom = (Zoom - MinZoom) > ZoomStep ? Zoom - ZoomStep : MinZoom;
            }
        }

        private void Cleanup()
        {
            // Unsubscribing comes first, so no request or event handled afterwards can reach the
            // holders being disposed.
            UnsubscribeSelf();
            CleanupVideoSink();
            ClearZoom();

            _activityTurnDataSharingVideoLayout?.Dispose();
            _activityTurnDataSharingVideoLayout = null;
        }

        private void Initialize()
        {
            // Cleanup before SubscribeSelf removes the previous subscriptions, so a second
            // Activate does not register handlers twice.
            Cleanup();
            SubscribeSelf();

            // The holders exist before any texture-ready event is delivered on the UI thread, so
            // the first textures have somewhere to land.
            MainVideoSourceHolder = new VideoSourceHolder();
            DataSharingVideoSourceHolder = new VideoSourceHolder();

            IsPreviewVideoVisible = true;
            IsMainVideoPanelSwapped = false;
            // The conference flag is read once, at activation; later changes do not re-publish
            // this layout request.
            ActivityRequestBase<TurnDataSharingVideoLayoutRequest, object>.PublishRequest(
                new VideoLayoutInfo(
                    true,
                    ConversationVideoLayouts.Grid,
                    WellKnownServices.AvPhone.HasActiveConference()));

            // Announces this sink under the same name it is exported with.
            EventBase<SinkViewModelChanged, string>.PublishEvent("DataSharingVideoSinkViewModel");
        }

        private void OnEvent_ShellWindowMinimized(bool minimized)
        {
            // Only the transition to minimized sends the texture; restoring does nothing here. The
            // payload texture is null when no holder or texture exists yet.
            if (minimized)
            {
                RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>>.PublishRequest(new Tuple<object, bool>(DataSharingVideoSourceHolder?.Texture, false));
            }
        }

        private void OnEvent_ShellWindowDeactivated(object o)
        {
            // Deactivation sends the same payload as minimizing, except after the user has closed
            // the picture-in-picture window.
            if (!WellKnownServices.PipWindowService.IsClosedByUser)
            {
                RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>>.PublishRequest(new Tuple<object, bool>(DataSharingVideoSourceHolder?.Texture, false));
            }
        }

        private void OnEvent_IncomingDataSharingStopped(object o)
        {
            // A full Cleanup, including unsubscribing, so this instance ignores all requests and
            // events until Activate runs again.
            Cleanup();
        }

        private void OnRequest_SwitchVideoLayout(VideoLayoutInfo info)
        {
            // Requests with IsTurnedOn false are dropped; only those that turn the layout on are
            // forwarded as a main-layout switch.
            if (!info.IsTurnedOn) return;
            ActivityRequestBase<SwitchMainVideoLayoutRequest, object>.PublishRequest(info);
        }

        private void OnRequest_CleanupVideoSink(object o)
        {
            // Unlike Cleanup, this keeps the subscriptions and the zoom. With the holders null,
            // later texture-ready events are ignored until Initialize creates new holders.
            CleanupVideoSink();
        }

        private void OnRequest_SwapMainVideoPanel(bool swapped)
        {
            IsMainVideoPanelSwapped = swapped;
        }

        private void OnRequest_TurnPip(bool isOn)
        {
            IsPreviewVideoVisible = isOn;
        }

        private void CleanupVideoSink()
        {
            // Each holder is disposed before being cleared. Assigning null through the properties
            // lets bound views drop the old holders.
            MainVideoSourceHolder?.Dispose();
            DataSharingVideoSourceHolder?.Dispose();
            MainVideoSourceHolder = null;
            DataSharingVideoSourceHolder = null;
        }

        private void OnCommand_ApplyMainVideoAreaSize(VideoAreaSizeChangedInfo info)
        {
            // A size change is applied only if both the holder and its texture exist; otherwise it
            // is dropped, not queued for later.
            MainVideoSourceHolder?.Texture?.ApplyVideoAreaSize(info.Width, info.Height);
        }

        private void OnCommand_ApplyDataSharingVideoAreaSize(VideoAreaSizeChangedInfo info)
        {
            DataSharingVideoSourceHolder?.Texture?.ApplyVideoAreaSize(info.Width, info.Height);
        }

        private void OnCommand_VideoAreaClick(VideoAreaClickInfo info)
        {
            // Clicks are forwarded only in a conference, as coordinates together with the area
            // size.
            if (WellKnownServices.AvPhone.ActiveConversation.IsAConference())
            {
                var activePresenter = WellKnownServices.AvPhone.ActiveConversation.SelfParticipant;
                try
                {
                    activePresenter?.Click(info.X, info.Y, info.Width, info.Height);
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so a failed click does not escape
                    // the command.
                    WellKnownServices.Logger.Exception(e);
                }
            }
        }

        private void OnEvent_MainVideoSourceReady(IAvD3DTexture v)
        {
            // The holder reference does not change when its texture is set, so the callback raises
            // the property change explicitly. A texture arriving after CleanupVideoSink is dropped
            // by the null check.
            MainVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(MainVideoSourceHolder)));
        }

        private void OnEvent_DataSharingVideoSourceReady(IAvD3DTexture v)
        {
            DataSharingVideoSourceHolder?.SetTexture(v, () => RaisePropertyChanged(nameof(DataSharingVideoSourceHolder)));
        }

        private void OnEvent_DataSharingPresenterChanged(object v)
        {
            // A new presenter resets zoom to 1.0 and the center to 0,0, so zoom from the previous
            // content is not carried over.
            ClearZoom();
        }

        private void ClearZoom()
        {
            Zoom = MinZoom;
            ZoomCenterX = 0;
            ZoomCenterY = 0;
        }
    }
}

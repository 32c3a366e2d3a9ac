/*
 * Tracks data-sharing state for the conversation view. It follows outgoing sharing start and stop
 * events in IsOutgoingDataSharingActive. When incoming sharing starts while the shell window is
 * inactive, it publishes DesktopPip_ShowVideo. Activate subscribes the handlers, announces this
 * class through SinkViewModelChanged and publishes DesktopPip_Close; OnDisappearing and Dispose
 * remove the subscriptions.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Prism.Events;
using Prism.Regions;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("SharingStateSinkViewModel", typeof(INavigationAware))]
    public class SharingStateSinkViewModel: ObservableObject, IEventSubscriber
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        #region Props
        private static readonly PropertyDescriptorCollection _thisClassProps = TypeDescriptor.GetProperties(typeof(SharingStateSinkViewModel));

        private bool _isOutgoingDataSharingActive;

        /// <summary>
        /// Set to true on OutgoingDataSharingStarted and to false on OutgoingDataSharingStopped;
        /// only those two handlers write it.
        /// </summary>
        public bool IsOutgoingDataSharingActive
        {
            get { return _isOutgoingDataSharingActive; }
            set { SetProperty(ref _isOutgoingDataSharingActive, value); }
        }
        #endregion

        public SharingStateSinkViewModel()
        {
        }

        #region Dispose impl

        ~SharingStateSinkViewModel()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Cleanup here only unsubscribes, so it runs the same way on explicit dispose and from the
        /// finalizer; Disposed stops a second run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            Cleanup();
            
            Disposed = true;
        }

        #region Life-Cycle routines

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        #region IEventSubscriber Impl

        /// <summary>
        /// Virtual, so a derived class can change the set of subscriptions; Initialize and Cleanup
        /// call through these members and pick up any override.
        /// </summary>
        public virtual void SubscribeSelf()
        {
            EventBase<IncomingDataSharingStarted, DataSharingStateChangedEventArgs>.SubscribeTo(OnEvent_IncomingDataSharingStarted, ThreadOption.PublisherThread);
            EventBase<OutgoingDataSharingStarted, object>.SubscribeTo(OnEvent_OutgoingDataSharingStarted, ThreadOption.PublisherThread);
            EventBase<OutgoingDataSharingStopped, object>.SubscribeTo(OnEvent_OutgoingDataSharingStopped, ThreadOption.PublisherThread);
        }

        public virtual void UnsubscribeSelf()
        {
            EventBase<IncomingDataSharingStarted, DataSharingStateChangedEventArgs>.UnsubscribeFrom(OnEvent_IncomingDataSharingStarted);
            EventBase<OutgoingDataSharingStarted, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingStarted);
            EventBase<OutgoingDataSharingStopped, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingStopped);
        }

        #endregion

        /// <summary>
        /// We use Activate for different pupropse than INavigatinAvare.OnNavigatedTo(). 
        /// When this method is caling content must be initializes to the point WHEN something is drawn onthe spot. 
        /// </summary>
        public virtual void Activate()
        {
            Initialize();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        /// <summary>
        /// Cleanup runs first, so a repeated Activate leaves one subscription per event. The
        /// SinkViewModelChanged payload is the class name, "SharingStateSinkViewModel", and
        /// DesktopPip_Close is published with a null payload.
        /// </summary>
        private void Initialize()
        {
            Cleanup();
            SubscribeSelf();
            EventBase<SinkViewModelChanged, string>.PublishEvent(nameof(SharingStateSinkViewModel));
            RequestBase<DesktopPip_Close, object>.PublishRequest(null);
        }

        #endregion 

        #region Event Handlers

        /// <summary>
        /// The event payload is not read. The video request goes out only while the shell window is
        /// not active, and carries a tuple of null and false.
        /// </summary>
        private void OnEvent_IncomingDataSharingStarted(object o)
        {
            if (!WellKnownServices.ShellWindowInfoService.IsShellWindowActive)
            {
                RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>>.PublishRequest(new Tuple<object, bool>(null, false));
            }
        }

        private void OnEvent_OutgoingDataSharingStarted(object o)
        {
            IsOutgoingDataSharingActive = true;
        }

        private void OnEvent_OutgoingDataSharingStopped(object o)
        {
            IsOutgoingDataSharingActive = false;
        }
        #endregion
    }
}

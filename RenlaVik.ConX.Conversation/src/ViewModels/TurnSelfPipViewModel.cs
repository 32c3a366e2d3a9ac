/*
 * Keeps the self-view and picture-in-picture toggles of a conversation view in step with requests
 * from elsewhere in the conversation, the data-sharing layout and the active camera. The two
 * toggle commands convert their parameter to a bool and publish a matching request and a
 * control-state event. Incoming TurnSelfView, TurnPipView, EnableSelfView and EnablePipView
 * requests write the same flags back. Layout switch requests enable PiP only for the PiP sharing
 * layout, and camera availability is recomputed on every video input device change. Handlers are
 * registered only by Initialize or SubscribeSelf and removed by CleanUp or disposal.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("TurnSelfPipViewModel", typeof(INavigationAware))]
    public class TurnSelfPipViewModel : ObservableObject, IEventSubscriber
    {
        #region Con&Des

        public TurnSelfPipViewModel()
        {
            TurnSelfViewCommand = new DelegateCommand<object>(OnCommand_TurnSelfView);
            TurnPipViewCommand = new DelegateCommand<object>(OnCommand_TurnPipView);
        }

        ~TurnSelfPipViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// CleanUp runs regardless of disposing, so finalization also removes the bus
        /// subscriptions; Disposed keeps it from running twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                CleanUp();
                Disposed = true;
            }
        }
        #endregion
        #region Props

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private bool _isSelfViewEnabled = true;

        public bool IsSelfViewEnabled
        {
            get { return _isSelfViewEnabled; }
            set { SetProperty(ref _isSelfViewEnabled, value); }
        }

        private bool _isSelfViewOn = true;

        public bool IsSelfViewOn
        {
            get { return _isSelfViewOn; }
            set { SetProperty(ref _isSelfViewOn, value); }
        }

        private bool _isPipViewOn = true;

        public bool IsPipViewOn
        {
            get { return _isPipViewOn; }
            set { SetProperty(ref _isPipViewOn, value); }
        }

        /// <summary>
        /// PiP starts disabled and is turned on only by the PiP sharing layout request or an
        /// EnablePipView request with true; Initialize does not reset it.
        /// </summary>
        private bool _isPipViewEnabled;
        public bool IsPipViewEnabled
        {
            get { return _isPipViewEnabled; }
            set { SetProperty(ref _isPipViewEnabled, value); }
        }



        private bool _isIncomingSharingActive;

        public bool IsIncomingSharingActive
        {
            get { return _isIncomingSharingActive; }
            set { SetProperty(ref _isIncomingSharingActive, value); }
        }
        /// <summary>
        /// True only for an active video input device that is not simulated; Initialize and
        /// OnEvent_VideoInputDeviceChanged apply the same rule.
        /// </summary>
        private bool _isCameraAvalible;
        public bool IsCameraAvalible
        {
            get { return _isCameraAvalible; }
            set { SetProperty(ref _isCameraAvalible, value); }
        }

        #endregion
        #region Subscription
        public virtual void SubscribeSelf()
        {
            #region Conversation Requests
            RenlaVik.ConX.Infrastructure.Requests.Conversation_SwitchToDataSharingSideBySideLayout.SubscribeTo(OnRequest_SwitchToDataSharingSideBySideLayout);
            RenlaVik.ConX.Infrastructure.Requests.Conversation_SwitchToDataSharingPipLayout.SubscribeTo(OnRequest_SwitchToDataSharingPipLayout);
            //Conversation's checkboxes handler
            RenlaVik.ConX.Infrastructure.Requests.EnablePipView.SubscribeTo(OnRequest_EnablePipView);
            RenlaVik.ConX.Infrastructure.Requests.TurnPipView.SubscribeTo(OnRequest_TurnPipView);
            RenlaVik.ConX.Infrastructure.Requests.EnableSelfView.SubscribeTo(OnRequest_EnableSelfView);
            RenlaVik.ConX.Infrastructure.Requests.TurnSelfView.SubscribeTo(OnRequest_TurnSelfView);
            #endregion
            #region Model
            //video/audio device changed
            RenlaVik.ConX.Infrastructure.Events.VideoInputDeviceChanged.SubscribeTo(OnEvent_VideoInputDeviceChanged);
            #endregion

        }

        public virtual void UnsubscribeSelf()
        {
            #region Conversation Requests
            RenlaVik.ConX.Infrastructure.Requests.Conversation_SwitchToDataSharingSideBySideLayout.UnsubscribeFrom(OnRequest_SwitchToDataSharingSideBySideLayout);
            RenlaVik.ConX.Infrastructure.Requests.Conversation_SwitchToDataSharingPipLayout.UnsubscribeFrom(OnRequest_SwitchToDataSharingPipLayout);
            //Conversation's checkboxes handler
            RenlaVik.ConX.Infrastructure.Requests.EnablePipView.UnsubscribeFrom(OnRequest_EnablePipView);
            RenlaVik.ConX.Infrastructure.Requests.TurnPipView.UnsubscribeFrom(OnRequest_TurnPipView);
            RenlaVik.ConX.Infrastructure.Requests.EnableSelfView.UnsubscribeFrom(OnRequest_EnableSelfView);
            RenlaVik.ConX.Infrastructure.Requests.TurnSelfView.UnsubscribeFrom(OnRequest_TurnSelfView);
            #endregion
            #region Model
            //video/audio device changed
            RenlaVik.ConX.Infrastructure.Events.VideoInputDeviceChanged.UnsubscribeFrom(OnEvent_VideoInputDeviceChanged);
            #endregion

        }

        #endregion
        #region Init/Clean&UI
        public void Initialize()
        {
            // Unsubscribing first keeps a repeated Initialize from adding the handlers twice.
            CleanUp();
            SubscribeSelf();

            // Self-view starts disabled but on; an EnableSelfView request is what makes the toggle
            // usable.
            IsSelfViewEnabled = false;
            IsSelfViewOn = true;
            IsPipViewOn = true;

            IsIncomingSharingActive = false;

            // The null-conditionals make a missing service or device read as no camera; for
            // example a null DeviceService gives false without touching IsSimulted.
            IsCameraAvalible = WellKnownServices?.DeviceService?.ActiveVideoInputDevice != null &&
                !WellKnownServices.DeviceService.ActiveVideoInputDevice.IsSimulted;
        }

        public void CleanUp()
        {
            UnsubscribeSelf();
        }


        #endregion
        #region Commands
        public DelegateCommand<object> TurnSelfViewCommand { get; }
        void OnCommand_TurnSelfView(object isOn)
        {
            //Activate shell on change "SelfView On" - Fix for 2013 RC
            RequestBase<Shell_Activate, object>.PublishRequest(null);
            // Convert.ToBoolean maps a null parameter to false. The request asks for the change
            // and the event reports the toggle's new state; this view model also listens to
            // TurnSelfView, so its own request may come back through OnRequest_TurnSelfView and
            // set IsSelfViewOn.
            bool IsActive = Convert.ToBoolean(isOn);
            RequestBase<TurnSelfView, bool>.PublishRequest(IsActive);
            EventBase<SelfViewControlStateChanged, bool>.PublishEvent(IsActive);
        }

        public DelegateCommand<object> TurnPipViewCommand { get; }
        void OnCommand_TurnPipView(object isOn)
        {
            // Same pattern as self-view without the shell activation: the bool goes out as a
            // TurnPipView request and a PipViewControlStateChanged event.
            bool IsActive = Convert.ToBoolean(isOn);
            RequestBase<TurnPipView, bool>.PublishRequest(IsActive);
            EventBase<PipViewControlStateChanged, bool>.PublishEvent(IsActive);
        }



        #endregion
        #region Events&Requests
        private void OnRequest_SwitchToDataSharingSideBySideLayout(object o)
        {
            // The side-by-side sharing layout makes the PiP toggle unavailable and the PiP layout
            // makes it available again; IsPipViewOn is left as it was.
            IsPipViewEnabled = false;
        }

        private void OnRequest_SwitchToDataSharingPipLayout(object o)
        {
            IsPipViewEnabled = true;
        }

        private void OnEvent_VideoInputDeviceChanged(IAvDevice device)
        {
            // A null device and a simulated one both count as no camera.
            IsCameraAvalible = device != null && !device.IsSimulted;
        }
        private void OnRequest_EnablePipView(bool enabled)
        {
            // One flag drives both: enabling PiP also marks incoming sharing as active, and
            // disabling clears both.
            IsPipViewEnabled = enabled;
            IsIncomingSharingActive = enabled;
        }

        private void OnRequest_TurnPipView(bool isOn)
        {
            IsPipViewOn = isOn;
        }

        private void OnRequest_EnableSelfView(bool enabled)
        {
            IsSelfViewEnabled = enabled;
        }

        private void OnRequest_TurnSelfView(bool isOn)
        {
            // Only the flag changes here; unlike the command, nothing is republished, so applying
            // an incoming request does not echo back onto the bus.
            IsSelfViewOn = isOn;
        }

        #endregion
    }
}

/*
 * Backs the stop/start video button. Pressing it disables the control and publishes
 * VideoControlRequest with the command parameter. VideoControlComplite re-enables the control,
 * subject to the call state, and sets IsVideoStopped from the result's Data, or inverts it when
 * the result carries an exception. Enablement is recomputed from the active conversation's state
 * and the remote endpoint's share mode. Camera availability follows the active video input device,
 * with simulated devices counted as unavailable.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("StopStartVideoViewModel", typeof(INavigationAware))]
    public class StopStartVideoViewModel : ObservableObject, IEventSubscriber
    {
        #region Properties
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private bool _isVideoStopped;
        public bool IsVideoStopped
        {
            get { return _isVideoStopped; }
            set { SetProperty(ref _isVideoStopped, value); }
        }

        private bool _isVideoControlEnabled;
        public bool IsVideoControlEnabled
        {
            get { return _isVideoControlEnabled; }
            set { SetProperty(ref _isVideoControlEnabled, value); }
        }

        private bool _isCameraAvalible;
        public bool IsCameraAvalible
        {
            get { return _isCameraAvalible; }
            set { SetProperty(ref _isCameraAvalible, value); }
        }

        #endregion
        #region Commands

        public DelegateCommand<object> StopVideoCommand { get; }

        #endregion

        public StopStartVideoViewModel()
        {
            StopVideoCommand = new DelegateCommand<object>(OnCommand_StopVideo);
        }

        ~StopStartVideoViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Unsubscribes directly rather than through CleanUp; the Disposed guard makes repeated
        /// calls no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            UnsubscribeSelf();
            Disposed = true;
        }

        #region Implementation of IEventSubscriber

        public virtual void SubscribeSelf()
        {
            // All three handlers run on the UI thread because they set bound properties.
            VideoControlComplite.SubscribeTo(OnRequest_VideoControlComplite, Prism.Events.ThreadOption.UIThread);
            EnableVideoControl.SubscribeTo(OnRequest_EnableVideoControl, Prism.Events.ThreadOption.UIThread);
            VideoInputDeviceChanged.SubscribeTo(OnEvent_VideoInputDeviceChanged, Prism.Events.ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            VideoControlComplite.UnsubscribeFrom(OnRequest_VideoControlComplite);
            EnableVideoControl.UnsubscribeFrom(OnRequest_EnableVideoControl);
            VideoInputDeviceChanged.UnsubscribeFrom(OnEvent_VideoInputDeviceChanged);

        }

        public void Initialize()
        {
            CleanUp();
            SubscribeSelf();
            IsVideoStopped = false;
            // The null-conditional chain makes a missing service or device yield false, as does a
            // simulated device.
            IsCameraAvalible = WellKnownServices?.DeviceService?.ActiveVideoInputDevice != null && !WellKnownServices.DeviceService.ActiveVideoInputDevice.IsSimulted;
            UpdateIsVideoControlEnabled();
        }

        public void CleanUp()
        {
            UnsubscribeSelf();
        }

        #endregion

        #region Command Handlers

        private void OnCommand_StopVideo( object mute)
        {
            // The control stays disabled until VideoControlComplite arrives, so the command cannot
            // run twice mid-operation.
            IsVideoControlEnabled = false;
            VideoControlRequest.PublishRequest(mute);
        }

        #endregion

        #region Event Requests

        /// <summary>
        /// Re-enables the control first, subject to the call state. Data is converted to bool and
        /// negated, so Data true gives IsVideoStopped false. When the result carries an exception,
        /// the current flag is inverted instead.
        /// </summary>
        private void OnRequest_VideoControlComplite(ICompliteParams e)
        {
            UpdateIsVideoControlEnabled();
            if (e.Exception != null)
            {
                IsVideoStopped = !IsVideoStopped;
                return;
            }
            IsVideoStopped = !Convert.ToBoolean(e.Data);
        }

        /// <summary>
        /// Ignored when there is no active conversation. When enabled, the stopped state is
        /// resynced from HasOutVideo; when disabled, it is left as it was.
        /// </summary>
        private void OnRequest_EnableVideoControl(bool enabled)
        {
            IAvConversation currentConversation = WellKnownServices.AvPhone.ActiveConversation;

            if (currentConversation == null)
            {
                return;
            }
            UpdateIsVideoControlEnabled(enabled);
            if (enabled)
            {
                IsVideoStopped = !currentConversation.HasOutVideo;
            }

        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A null or simulated device counts as no camera.
        /// </summary>
        private void OnEvent_VideoInputDeviceChanged(IAvDevice device)
        {
            IsCameraAvalible = device != null && !device.IsSimulted;
        }
        #endregion

        /// <summary>
        /// The default of true makes callers without an explicit request just re-evaluate the call.
        /// The control is enabled only when newValue is true, the state is AcceptPending,
        /// InitializationPending, Established or ActiveConference, and the remote endpoint is not
        /// in share mode; a missing CallInfo counts as not sharing. For example, Established with
        /// the remote side sharing gives false. With no active conversation the property keeps its
        /// previous value.
        /// </summary>
        private void UpdateIsVideoControlEnabled(bool newValue = true)
        {

            var currentConversation = WellKnownServices.AvPhone.ActiveConversation;
            if (currentConversation == null)
                return;
            var callInfo = currentConversation.LowLevelCall?.CallInfo;

            var isCallConneted = currentConversation.State == ConversationState.AcceptPending
                      || currentConversation.State == ConversationState.InitializationPending
                      || currentConversation.State == ConversationState.Established
                      || currentConversation.State == ConversationState.ActiveConference;
            IsVideoControlEnabled = newValue
                && isCallConneted
                && (callInfo == null || !callInfo.IsRemoteEndpointInShareMode());


        }
    }
}

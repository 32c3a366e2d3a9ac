/*
 * Turns application requests into activities and publishes each activity's result back as a
 * completion request. Every handler is subscribed to run on the UI thread. Settings and main-view
 * requests run their activity right there. Most in-call requests are instead posted to a
 * dispatcher on a separate service thread, which waits for each activity before taking the next.
 * That service thread is created at construction and again whenever a conversation finishes: the
 * new thread announces itself through a request, whose handler makes its dispatcher current and
 * asks the previous one to shut down. Each activity is disposed when its completion callback runs,
 * and disposing the service stops the current service thread and removes every subscription.
 */
using RenlaVik.ConX.Activities.ConversationActivities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model.Causes;
using Prism.Events;
using System;
using System.Threading;
using System.Windows.Threading;

namespace RenlaVik.ConX.Activities.Services
{
    /// <summary>
    /// One instance owns the current service dispatcher and the whole set of request subscriptions.
    /// Disposing it already unsubscribes through Cleanup, so a caller that disposes it does not
    /// also need UnsubscribeSelf.
    /// </summary>
    public class ActivityService : IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Construction has side effects: the subscriptions are live and the first service thread
        /// is started before the constructor returns, so no separate start call follows. The
        /// services are stored before Init so they are in place before any handler can run.
        /// </summary>
        public ActivityService(Infrastructure.WellKnownServices wellKnownServices)
        {
            WellKnownServices = wellKnownServices;
            Init();
        }

        /// <summary>
        /// Cleanup runs at most once: the first successful pass sets Disposed, and any later call
        /// does nothing, whatever disposing is. Cleanup runs for both values of disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // Cleanup runs before Disposed is set, so if it throws, Disposed stays false and a
                // later Dispose tries the whole cleanup again.
                Cleanup();
                Disposed = true; //to detect redundant calls
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object, since Cleanup
            // has already run.
            GC.SuppressFinalize(this);
        }

        #region Event Subscription

        /// <summary>
        /// Every subscription uses ThreadOption.UIThread, so each handler runs on the UI thread
        /// whichever thread published the request. Handlers that need the service thread then post
        /// themselves there through BeginInvoke. A handler added here needs a matching
        /// UnsubscribeFrom in UnsubscribeSelf, or Cleanup will not remove it.
        /// </summary>
        public void SubscribeSelf()
        {
            // AvPhone events
            EventBase<ConversationFinishedState, ICause>.SubscribeTo(OnEvent_ConversationFinishedState, ThreadOption.UIThread);

            // Internal aplication events (requests)
            ActivityRequestBase<CreateActivityServiceDispatcherRequest, Thread>.SubscribeTo(OnRequest_CreateActivityServiceDispatcher, ThreadOption.UIThread);

            // Main view model requests
            ActivityRequestBase<CheckForUpdateRequest, object>.SubscribeTo(OnActivity_CheckForUpdateRequest, ThreadOption.UIThread);
            ActivityRequestBase<RecallLicenseKeyRequest, object>.SubscribeTo(OnActivity_RecallLicenseKeyRequest, ThreadOption.UIThread);
            // The one main-view request whose payload is typed as string. The handler signature
            // has to match this type argument, here and in UnsubscribeSelf.
            ActivityRequestBase<SubmitLicenseKeyRequest, string>.SubscribeTo(OnActivity_SubmitLicenseKeyRequest, ThreadOption.UIThread);
            ActivityRequestBase<SendFeedbackRequest, object>.SubscribeTo(OnActivity_SendFeedbackRequest, ThreadOption.UIThread);
            ActivityRequestBase<SendQualityFeedbackRequest, object>.SubscribeTo(OnActivity_SendQualityFeedbackRequest, ThreadOption.UIThread);

            // Settings view model requests
            ActivityRequestBase<SetPreferredVideoInputDeviceRequest, object>.SubscribeTo(OnActivity_SetPreferredVideoInputDeviceRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetPreferredAudioInputDeviceRequest, object>.SubscribeTo(OnActivity_SetPreferredAudioInputDeviceRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetPreferredAudioOutputDeviceRequest, object>.SubscribeTo(OnActivity_SetPreferredAudioOutputDeviceRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnMicrophoneAutoControlRequest, object>.SubscribeTo(OnActivity_TurnMicrophoneAutoControlRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnEchoCancelationRequest, object>.SubscribeTo(OnActivity_TurnEchoCancelationRequest, ThreadOption.UIThread);
            ActivityRequestBase<RingingRequest, object>.SubscribeTo(OnActivity_RingingRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetAudioInputVolumeRequest, object>.SubscribeTo(OnActivity_SetAudioInputVolumeRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetAudioOutputVolumeRequest, object>.SubscribeTo(OnActivity_SetAudioOutputVolumeRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnBestEffortsRequest, object>.SubscribeTo(OnActivity_TurnBestEffortsRequest, ThreadOption.UIThread);
            ActivityRequestBase<RegistrationRequest, object>.SubscribeTo(OnActivity_RegistrationRequest, ThreadOption.UIThread);
            ActivityRequestBase<DisableRegistrationRequest, object>.SubscribeTo(OnActivity_DisableRegistrationRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetTransportProtocolRequest, object>.SubscribeTo(OnActivity_SetTransportProtocolRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetBlurBackgroundRequest, object>.SubscribeTo(OnActivity_SetBlurBackgroundRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetParticipantLanguageRequest, object>.SubscribeTo(OnActivity_SetParticipantLanguage, ThreadOption.UIThread);
            ActivityRequestBase<TurnParticipantTaggingRequest, object>.SubscribeTo(OnActivity_TurnParticipantTagging, ThreadOption.UIThread);
            ActivityRequestBase<TurnSpeakerHighlightingRequest, object>.SubscribeTo(OnActivity_TurnSpeakerHighlightingRequest, ThreadOption.UIThread);

            // Confrence view model requests
            ActivityRequestBase<TestVideoRequest, object>.SubscribeTo(OnActivity_TestVideoRequest, ThreadOption.UIThread);
            ActivityRequestBase<VideoControlRequest, object>.SubscribeTo(OnActivity_VideoControlRequest, ThreadOption.UIThread);
            ActivityRequestBase<MicMuteRequest, object>.SubscribeTo(OnActivity_MicMuteRequest, ThreadOption.UIThread);
            ActivityRequestBase<SpeakerMuteRequest, object>.SubscribeTo(OnActivity_SpeakerMuteRequest, ThreadOption.UIThread);
            ActivityRequestBase<ParticipantMuteRequest, object>.SubscribeTo(OnActivity_ParticipantMuteRequest, ThreadOption.UIThread);
            ActivityRequestBase<ConfrenceMuteAllRequest, object>.SubscribeTo(OnActivity_ConfrenceMuteAllRequest, ThreadOption.UIThread);
            ActivityRequestBase<ConfrenceLockRequest, object>.SubscribeTo(OnActivity_ConfrenceLockRequest, ThreadOption.UIThread);
            ActivityRequestBase<DataSharingStartRequest, object>.SubscribeTo(OnActivity_DataSharingStartRequest, ThreadOption.UIThread);
            ActivityRequestBase<DataSharingStopRequest, object>.SubscribeTo(OnActivity_DataSharingStopRequest, ThreadOption.UIThread);
            ActivityRequestBase<SendTextMessageRequest, object>.SubscribeTo(OnActivity_SendTextMessageRequest, ThreadOption.UIThread);
            ActivityRequestBase<PauseRecordingRequest, object>.SubscribeTo(OnActivity_PauseRecordingRequest, ThreadOption.UIThread);
            ActivityRequestBase<StopRecordingRequest, object>.SubscribeTo(OnActivity_StopRecordingRequest, ThreadOption.UIThread);
            ActivityRequestBase<ContinueRecordingRequest, object>.SubscribeTo(OnActivity_ContinueRecordingRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnRecordingRequest, object>.SubscribeTo(OnActivity_TurnRecordingRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnSelfViewRequest, object>.SubscribeTo(OnActivity_TurnSelfViewRequest, ThreadOption.UIThread);
            ActivityRequestBase<SwitchMainVideoLayoutRequest, object>.SubscribeTo(OnActivity_SwitchMainVideoLayoutRequest, ThreadOption.UIThread);
            ActivityRequestBase<TurnDataSharingVideoLayoutRequest, object>.SubscribeTo(OnActivity_TurnDataSharingVideoLayoutRequest, ThreadOption.UIThread);
        }

        /// <summary>
        /// Mirrors SubscribeSelf entry for entry, removing each handler by the same method group
        /// and type arguments it was added with. Cleanup calls it only after the service dispatcher
        /// has been released.
        /// </summary>
        public void UnsubscribeSelf()
        {
            // AvPhone events
            EventBase<ConversationFinishedState, ICause>.UnsubscribeFrom(OnEvent_ConversationFinishedState);

            // Internal aplication events (requests)
            ActivityRequestBase<CreateActivityServiceDispatcherRequest, Thread>.UnsubscribeFrom(OnRequest_CreateActivityServiceDispatcher);

            // Main view model requests
            ActivityRequestBase<CheckForUpdateRequest, object>.UnsubscribeFrom(OnActivity_CheckForUpdateRequest);
            ActivityRequestBase<RecallLicenseKeyRequest, object>.UnsubscribeFrom(OnActivity_RecallLicenseKeyRequest);
            ActivityRequestBase<SubmitLicenseKeyRequest, string>.UnsubscribeFrom(OnActivity_SubmitLicenseKeyRequest);
            ActivityRequestBase<SendFeedbackRequest, object>.UnsubscribeFrom(OnActivity_SendFeedbackRequest);
            ActivityRequestBase<SendQualityFeedbackRequest, object>.UnsubscribeFrom(OnActivity_SendQualityFeedbackRequest);

            // Settings view model requests
            ActivityRequestBase<SetPreferredVideoInputDeviceRequest, object>.UnsubscribeFrom(OnActivity_SetPreferredVideoInputDeviceRequest);
            ActivityRequestBase<SetPreferredAudioInputDeviceRequest, object>.UnsubscribeFrom(OnActivity_SetPreferredAudioInputDeviceRequest);
            ActivityRequestBase<SetPreferredAudioOutputDeviceRequest, object>.UnsubscribeFrom(OnActivity_SetPreferredAudioOutputDeviceRequest);
            ActivityRequestBase<TurnMicrophoneAutoControlRequest, object>.UnsubscribeFrom(OnActivity_TurnMicrophoneAutoControlRequest);
            ActivityRequestBase<TurnEchoCancelationRequest, object>.UnsubscribeFrom(OnActivity_TurnEchoCancelationRequest);
            ActivityRequestBase<RingingRequest, object>.UnsubscribeFrom(OnActivity_RingingRequest);
            ActivityRequestBase<SetAudioInputVolumeRequest, object>.UnsubscribeFrom(OnActivity_SetAudioInputVolumeRequest);
            ActivityRequestBase<SetAudioOutputVolumeRequest, object>.UnsubscribeFrom(OnActivity_SetAudioOutputVolumeRequest);
            ActivityRequestBase<TurnBestEffortsRequest, object>.UnsubscribeFrom(OnActivity_TurnBestEffortsRequest);
            ActivityRequestBase<RegistrationRequest, object>.UnsubscribeFrom(OnActivity_RegistrationRequest);
            ActivityRequestBase<DisableRegistrationRequest, object>.UnsubscribeFrom(OnActivity_DisableRegistrationRequest);
            ActivityRequestBase<SetTransportProtocolRequest, object>.UnsubscribeFrom(OnActivity_SetTransportProtocolRequest);
            ActivityRequestBase<SetBlurBackgroundRequest, object>.UnsubscribeFrom(OnActivity_SetBlurBackgroundRequest);
            ActivityRequestBase<SetParticipantLanguageRequest, object>.UnsubscribeFrom(OnActivity_SetParticipantLanguage);
            ActivityRequestBase<TurnParticipantTaggingRequest, object>.UnsubscribeFrom(OnActivity_TurnParticipantTagging);
            ActivityRequestBase<TurnSpeakerHighlightingRequest, object>.UnsubscribeFrom(OnActivity_TurnSpeakerHighlightingRequest);

            // Confrence view model requests
            ActivityRequestBase<TestVideoRequest, object>.UnsubscribeFrom(OnActivity_TestVideoRequest);
            ActivityRequestBase<VideoControlRequest, object>.UnsubscribeFrom(OnActivity_VideoControlRequest);
            ActivityRequestBase<MicMuteRequest, object>.UnsubscribeFrom(OnActivity_MicMuteRequest);
            ActivityRequestBase<SpeakerMuteRequest, object>.UnsubscribeFrom(OnActivity_SpeakerMuteRequest);
            ActivityRequestBase<ParticipantMuteRequest, object>.UnsubscribeFrom(OnActivity_ParticipantMuteRequest);
            ActivityRequestBase<ConfrenceMuteAllRequest, object>.UnsubscribeFrom(OnActivity_ConfrenceMuteAllRequest);
            ActivityRequestBase<ConfrenceLockRequest, object>.UnsubscribeFrom(OnActivity_ConfrenceLockRequest);
            ActivityRequestBase<DataSharingStartRequest, object>.UnsubscribeFrom(OnActivity_DataSharingStartRequest);
            ActivityRequestBase<DataSharingStopRequest, object>.UnsubscribeFrom(OnActivity_DataSharingStopRequest);
            ActivityRequestBase<SendTextMessageRequest, object>.UnsubscribeFrom(OnActivity_SendTextMessageRequest);
            ActivityRequestBase<PauseRecordingRequest, object>.UnsubscribeFrom(OnActivity_PauseRecordingRequest);
            ActivityRequestBase<StopRecordingRequest, object>.UnsubscribeFrom(OnActivity_StopRecordingRequest);
            ActivityRequestBase<ContinueRecordingRequest, object>.UnsubscribeFrom(OnActivity_ContinueRecordingRequest);
            ActivityRequestBase<TurnRecordingRequest, object>.UnsubscribeFrom(OnActivity_TurnRecordingRequest);
            ActivityRequestBase<TurnSelfViewRequest, object>.UnsubscribeFrom(OnActivity_TurnSelfViewRequest);
            ActivityRequestBase<SwitchMainVideoLayoutRequest, object>.UnsubscribeFrom(OnActivity_SwitchMainVideoLayoutRequest);
            ActivityRequestBase<TurnDataSharingVideoLayoutRequest, object>.UnsubscribeFrom(OnActivity_TurnDataSharingVideoLayoutRequest);
        }

        #endregion Event Subscription

        #region Private Fields

        /// <summary>
        /// Dispatcher of the current service thread, where in-call requests are posted. It is null
        /// from construction until the first thread's request is handled, and again after Cleanup;
        /// BeginInvoke drops requests while it is null. When a conversation finishes it is
        /// replaced, not cleared.
        /// </summary>
        private Dispatcher _serviceDisp;

        /// <summary>
        /// Set once, after the first Cleanup succeeds. It is protected so that a derived type
        /// overriding Dispose(bool) can check it.
        /// </summary>
        protected bool Disposed;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Handed to every activity this service creates. It is also where the
        /// participant-language, tagging and highlighting handlers read the active conversation.
        /// </summary>
        private Infrastructure.WellKnownServices WellKnownServices { get; }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// The shutdown is posted at Send priority, as InvokeShutdown itself does, so the service
        /// loop stops once the request it runs is done. Clearing the field means later in-call
        /// requests are dropped by BeginInvoke rather than posted to a stopped dispatcher.
        /// Unsubscribing comes last.
        /// </summary>
        private void Cleanup()
        {
            // Reading the field once makes the null check and the dispatcher being shut down the
            // same object.
            var serviceDisp = _serviceDisp;
            serviceDisp?.BeginInvoke(DispatcherPriority.Send, new Action(serviceDisp.InvokeShutdown));
            _serviceDisp = null;
            UnsubscribeSelf();
        }

        /// <summary>
        /// Publishes the completion, then disposes the activity in the finally block, so the
        /// dispose happens even if publishing throws; the exception still reaches whoever invoked
        /// the callback. activity is passed by ref, which in the handlers is the local captured by
        /// the completion lambda. Setting it to null here means a second run of that callback
        /// disposes nothing, and its CompliteParams carries null as the activity, because the
        /// lambda reads the same cleared variable when it builds them.
        /// </summary>
        private void ComplitActivityAndDispose<TActivity>(ref TActivity activity, Action<ICompliteParams> compliteAction, ICompliteParams param) where TActivity : class, IDisposable
        {
            try
            {
                ComplitActivity(compliteAction, param);
            }
            finally
            {
                if (activity != null)
                {
                    activity.Dispose();
                    activity = null;
                }
            }
        }

        /// <summary>
        /// A null completion action is skipped and nothing is published; the caller's finally still
        /// disposes the activity.
        /// </summary>
        private void ComplitActivity(Action<ICompliteParams> compliteAction, ICompliteParams param)
        {
            compliteAction?.Invoke(param);
        }

        #region Main view mode activities

        /// <summary>
        /// Main-view activities run on the UI thread, where the handler already is. Any value
        /// Execute returns is not waited on; completion is reported only through the lambda, which
        /// disposes the activity and clears the captured variable.
        /// </summary>
        private void OnActivity_CheckForUpdateRequest(object obj)
        {
            CheckForUpdateActivity activity = new CheckForUpdateActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, CheckForUpdateComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_SubmitLicenseKeyRequest(string obj)
        {
            SubmitLicenseKeyActivity activity = new SubmitLicenseKeyActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SubmitLicenseKeyComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_RecallLicenseKeyRequest(object obj)
        {
            RecallLicenseKeyActivity activity = new RecallLicenseKeyActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, RecallLicenseKeyComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_SendFeedbackRequest(object obj)
        {
            SendFeedbackActivity activity = new SendFeedbackActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SendFeedbackComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_SendQualityFeedbackRequest(object obj)
        {
            SendQualityFeedbackActivity activity = new SendQualityFeedbackActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SendQualityFeedbackComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// Subscribed with the settings requests, but handled here with the same direct pattern.
        /// </summary>
        private void OnActivity_TurnBestEffortsRequest(object obj)
        {
            TurnBestEffortsActivity activity = new TurnBestEffortsActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnBestEffortsComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        #endregion

        /// <summary>
        /// Settings activities also run directly on the UI thread, so if Execute does its work
        /// synchronously, the UI thread is held for that long. Completion comes back only through
        /// the callback.
        /// </summary>
        private void OnActivity_SetAudioOutputVolumeRequest(object obj)
        {
            SetAudioOutputVolumeActivity activity = new SetAudioOutputVolumeActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetAudioOutputVolumeComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        private void OnActivity_SetAudioInputVolumeRequest(object obj)
        {
            SetAudioInputVolumeActivity activity = new SetAudioInputVolumeActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetAudioInputVolumeComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        /// <summary>
        /// Ringing is handled as a settings request, directly on the UI thread, not on the service
        /// thread.
        /// </summary>
        private void OnActivity_RingingRequest(object obj)
        {
            RingingActivity activity = new RingingActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, RingingComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        private void OnActivity_TurnEchoCancelationRequest(object obj)
        {
            TurnEchoCancelationActivity activity = new TurnEchoCancelationActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnEchoCancelationComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_TurnMicrophoneAutoControlRequest(object obj)
        {
            TurnMicrophoneAutoControlActivity activity = new TurnMicrophoneAutoControlActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnMicrophoneAutoControlComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// The three preferred-device handlers create the same activity type and differ only in the
        /// completion request they publish. The activity itself receives only the services and obj.
        /// </summary>
        private void OnActivity_SetPreferredVideoInputDeviceRequest(object obj)
        {
            SetPreferredDeviceActivity activity = new SetPreferredDeviceActivity(WellKnownServices);
            activity.Execute(obj, (e, o)=> ComplitActivityAndDispose(ref activity, SetPreferredVideoInputDeviceComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        private void OnActivity_SetPreferredAudioInputDeviceRequest(object obj)
        {
            SetPreferredDeviceActivity activity = new SetPreferredDeviceActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetPreferredAudioInputDeviceComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        private void OnActivity_SetPreferredAudioOutputDeviceRequest(object obj)
        {
            SetPreferredDeviceActivity activity = new SetPreferredDeviceActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetPreferredAudioOutputDeviceComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        private void OnActivity_DisableRegistrationRequest(object obj)
        {
            DisableRegistrationActivity activity = new DisableRegistrationActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, DisableRegistrationComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }
        private void OnActivity_RegistrationRequest(object obj)
        {
            RegistrationActivity activity = new RegistrationActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, RegistrationComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// Completion goes through SetTransportProtocolComplete; the type name differs from the
        /// Complite spelling used elsewhere, which matters when searching for it.
        /// </summary>
        private void OnActivity_SetTransportProtocolRequest(object obj)
        {
            SetTransportProtocolActivity activity = new SetTransportProtocolActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetTransportProtocolComplete.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// The conversation active when this request is handled on the UI thread is passed to the
        /// activity at construction, not looked up later by this service.
        /// </summary>
        private void OnActivity_TurnParticipantTagging(object obj)
        {
            ConfrenceTurnParticipantTaggingActivity activity = new ConfrenceTurnParticipantTaggingActivity(WellKnownServices, WellKnownServices.AvPhone.ActiveConversation);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnParticipantTaggingComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// Same as participant tagging: the activity is given the conversation active at the moment
        /// the request is handled.
        /// </summary>
        private void OnActivity_TurnSpeakerHighlightingRequest(object obj)
        {
            ConfrenceTurnSpeakerHighlightingActivity activity = new ConfrenceTurnSpeakerHighlightingActivity(WellKnownServices, WellKnownServices.AvPhone.ActiveConversation);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnSpeakerHighlightingComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// Although it is subscribed with the conference requests, the video test runs directly on
        /// the UI thread like the settings activities, not on the service dispatcher.
        /// </summary>
        private void OnActivity_TestVideoRequest(object obj)
        {
            TestVideoActivity activity = new TestVideoActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TestVideoComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// In-call requests are posted to the service thread with the payload passed as the
        /// dispatcher argument, so the lambda takes obj instead of capturing p. While the service
        /// dispatcher is null, the request is dropped and no completion is published for it.
        /// </summary>
        private void OnActivity_VideoControlRequest(object p)
        {
            BeginInvoke((obj)=> 
            {
                VideoControlActivity activity = new VideoControlActivity(WellKnownServices);
                // Waiting on what Execute returns keeps this callback running on the service
                // thread, so the next request queued there starts only after this wait ends. The
                // ?. skips the wait when Execute returns null.
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, VideoControlComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Same posted-and-waited pattern as video control, so a recording toggle queues behind any
        /// in-call request already posted.
        /// </summary>
        private void OnActivity_TurnRecordingRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                TurnRecordingActivity activity = new TurnRecordingActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnRecordingComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Example: a MicMute and then a SpeakerMute posted in that order run one after the other
        /// on the service thread. SpeakerMute starts only once MicMute's wait has returned.
        /// </summary>
        private void OnActivity_MicMuteRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                MicMuteActivity activity = new MicMuteActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, MicMuteComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        private void OnActivity_SpeakerMuteRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                SpeakerMuteActivity activity = new SpeakerMuteActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SpeakerMuteComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        private void OnActivity_ParticipantMuteRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                ParticipantMuteActivity activity = new ParticipantMuteActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, ParticipantMuteComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Muting all participants follows the posted pattern. Its completion is published from the
        /// service thread, through whatever thread option the completion's subscribers chose.
        /// </summary>
        private void OnActivity_ConfrenceMuteAllRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                ConfrenceMuteAllActivity activity = new ConfrenceMuteAllActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, ConfrenceMuteAllComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        private void OnActivity_ConfrenceLockRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                ConfrenceLockActivity activity = new ConfrenceLockActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, ConfrenceLockComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Example: a DataSharingStart posted while a MicMute is still waiting runs only after that
        /// wait returns, because both sit on the one service thread at Normal priority.
        /// </summary>
        private void OnActivity_DataSharingStartRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                DataSharingStartActivity activity = new DataSharingStartActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, DataSharingStartComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        private void OnActivity_DataSharingStopRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                DataSharingStopActivity activity = new DataSharingStopActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, DataSharingStopComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Text messages are posted and waited on like the other in-call requests, so they keep the
        /// order in which they were requested.
        /// </summary>
        private void OnActivity_SendTextMessageRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                SendTextMessageActivity activity = new SendTextMessageActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SendTextMessageComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Pause, continue and stop are each posted separately. A pause followed by a continue
        /// therefore runs in that order on the service thread.
        /// </summary>
        private void OnActivity_PauseRecordingRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                PauseRecordingActivity activity = new PauseRecordingActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, PauseRecordingComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }
        private void OnActivity_ContinueRecordingRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                ContinueRecordingActivity activity = new ContinueRecordingActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, ContinueRecordingComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// A stop requested after a conversation finished, but before the new thread registers,
        /// still goes to the old dispatcher. It runs there ahead of that dispatcher's
        /// Normal-priority shutdown.
        /// </summary>
        private void OnActivity_StopRecordingRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                StopRecordingActivity activity = new StopRecordingActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, StopRecordingComplite.PublishRequest, new CompliteParams(activity, e, o))).Wait();
            }, p);
        }

        /// <summary>
        /// Blur background is carried out by SetPersonifyActivity, directly on the UI thread.
        /// </summary>
        private void OnActivity_SetBlurBackgroundRequest(object obj)
        {
            SetPersonifyActivity activity = new SetPersonifyActivity(WellKnownServices);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetBlurBackgroundComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        /// <summary>
        /// Self-view changes are posted to the service thread and waited on there.
        /// </summary>
        private void OnActivity_TurnSelfViewRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                TurnSelfViewActivity activity = new TurnSelfViewActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnSelfViewComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Layout switches are posted to the service thread and waited on there, in the order
        /// requested.
        /// </summary>
        private void OnActivity_SwitchMainVideoLayoutRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                SwitchMainVideoLayoutActivity activity = new SwitchMainVideoLayoutActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SwitchMainVideoLayoutComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// Posted and waited on like the main layout switch, so the two layout requests cannot
        /// overlap on the service thread.
        /// </summary>
        private void OnActivity_TurnDataSharingVideoLayoutRequest(object p)
        {
            BeginInvoke((obj) =>
            {
                TurnDataSharingVideoLayoutActivity activity = new TurnDataSharingVideoLayoutActivity(WellKnownServices);
                activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, TurnDataSharingVideoLayoutComplite.PublishRequest, new CompliteParams(activity, e, o)))?.Wait();
            }, p);
        }

        /// <summary>
        /// The activity is given the conversation active when the request is handled, as with
        /// tagging and highlighting.
        /// </summary>
        private void OnActivity_SetParticipantLanguage(object obj)
        {
            ConfrenceSetParticipantLanguageActivity activity = new ConfrenceSetParticipantLanguageActivity(WellKnownServices, WellKnownServices.AvPhone.ActiveConversation);
            activity.Execute(obj, (e, o) => ComplitActivityAndDispose(ref activity, SetParticipantLanguageComplite.PublishRequest, new CompliteParams(activity, e, o)));
        }

        #endregion Private Methods

        #region Thread Dispatcher

        /// <summary>
        /// Subscribing first matters: the new thread publishes
        /// CreateActivityServiceDispatcherRequest at once. If its handler were not subscribed yet,
        /// nothing would receive that request, _serviceDisp would stay null, and every in-call
        /// request would be dropped.
        /// </summary>
        private void Init()
        {
            SubscribeSelf();
            SpawnDispatcherThread();
        }

        /// <summary>
        /// Started at construction and after each finished conversation. The thread runs its
        /// dispatcher's loop until it is shut down: what Dispatcher.Run does, on a frame of its
        /// own (Mono's Run shares one frame between threads). The thread is a foreground thread,
        /// so it keeps the process alive until its dispatcher stops.
        /// </summary>
        private void SpawnDispatcherThread()
        {
            var t = new Thread(() =>
            {
                // The handler for this request is subscribed with ThreadOption.UIThread, so it
                // runs later on the UI thread, not inline on this thread. The thread's dispatcher
                // is made first, so Dispatcher.FromThread in that handler finds it.
                var dispatcher = Dispatcher.CurrentDispatcher;
                CreateActivityServiceDispatcherRequest.PublishRequest(Thread.CurrentThread);
                Dispatcher.PushFrame(new DispatcherFrame());
            });
            // No reference to the thread is kept here; it is reached later only through its
            // dispatcher, which the request handler stores in the field.
            t.Start();
        }

        /// <summary>
        /// Replaces the service dispatcher. The old one is shut down by a shutdown posted at
        /// Normal priority. That shutdown queues behind in-call requests already posted at Normal
        /// priority, so those still run before the old loop exits.
        /// </summary>
        private void OnRequest_CreateActivityServiceDispatcher(Thread t)
        {
            var previous = _serviceDisp;
            previous?.BeginInvoke(DispatcherPriority.Normal, new Action(previous.InvokeShutdown));
            // From here on, BeginInvoke posts to the new thread. Requests posted between the
            // conversation finishing and this point went to the old dispatcher and run there
            // first.
            _serviceDisp = Dispatcher.FromThread(t);
        }

        /// <summary>
        /// Posts at Normal priority, the same as the shutdown posted when a dispatcher is replaced,
        /// so requests and that shutdown run in the order they were posted. When there is no
        /// service dispatcher it posts nothing and gives the caller no sign of it.
        /// </summary>
        private void BeginInvoke<T1>(Action<T1> callback, T1 p1)
        {
            _serviceDisp?.BeginInvoke(DispatcherPriority.Normal, callback, p1);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each finished conversation starts a fresh service thread. The current dispatcher keeps
        /// serving until that thread's request is handled and replaces it. The cause argument is
        /// not read.
        /// </summary>
        private void OnEvent_ConversationFinishedState(ICause cause)
        {
            SpawnDispatcherThread();
        }

        #endregion Event Handlers
    }
}

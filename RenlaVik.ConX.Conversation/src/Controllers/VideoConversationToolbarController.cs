/*
 * Drives the enabled and on/off state of the video conversation toolbar by turning conversation,
 * video and data-sharing events into published requests. The constructor captures the active
 * conversation and publishes the initial conference, media and video control states from it.
 * SubscribeSelf must then be called before later events reach the handlers, and Dispose removes
 * them again. The handlers read current media facts from the captured conversation. The self-view
 * and picture-in-picture choices reported back by the toolbar are kept in two flags, and
 * TurnPipView reapplies them whenever it decides a view may be shown.
 */
namespace RenlaVik.ConX.Conversation.Controllers
{
    using RenlaVik.ConX.Infrastructure;
    using RenlaVik.ConX.Infrastructure.Events;
    using RenlaVik.ConX.Infrastructure.Interfaces;
    using RenlaVik.ConX.Infrastructure.Requests;
    using RenlaVik.ConX.Model;

    using Prism.Events;

    internal partial class VideoConversationToolbarController : IWmController, IEventSubscriber
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Last on/off choice reported for the self view by SelfViewControlStateChanged;
        /// TurnPipView reapplies it whenever the self view can be shown.
        /// </summary>
        private bool _isSelfViewOn;
        /// <summary>
        /// Last on/off choice reported for the picture-in-picture view; TurnPipView reapplies it
        /// when incoming video and incoming data sharing are both present.
        /// </summary>
        private bool _isPipViewOn;
        /// <summary>
        /// Guards Dispose so a second call does not unsubscribe again.
        /// </summary>
        private bool Disposed;

        public VideoConversationToolbarController(WellKnownServices services)
        {
            // Both views start as on, so until the toolbar reports a choice, TurnPipView turns on
            // any view that can be shown.
            this._isSelfViewOn = true;
            this._isPipViewOn = true;

            this._conversation = services.AvPhone.ActiveConversation;
            this._logger = services.Logger;

            // Reading StateEx here means the constructor needs an active conversation; a null one
            // throws a NullReferenceException before anything is published.
            this.UpdateConversationControlStates(_conversation.StateEx, _conversation.IsOnHold);
        }

        public void Dispose()
        {
            if (!this.Disposed)
            {
                this.UnsubscribeSelf();
                this.Disposed = true;
            }
        }
        
        public void SubscribeSelf()
        {
            // Clearing earlier registrations first means repeated calls start from a clean set of
            // handlers. All handlers are delivered on the UI thread.
            this.UnsubscribeSelf();

            ConversationEscalatingState.SubscribeTo(this.OnEvent_ConversationEscalatingState, ThreadOption.UIThread);
            ConversationActiveConferenceState.SubscribeTo(this.OnEvent_ConversationActiveConferenceState, ThreadOption.UIThread);
            ConversationStateExChanged.SubscribeTo(this.OnEvent_ConversationStateExChanged, ThreadOption.UIThread);

            OutgoingDataSharingStarted.SubscribeTo(this.OnEvent_OutgoingDataSharingStarted, ThreadOption.UIThread);
            OutgoingDataSharingStopped.SubscribeTo(this.OnEvent_OutgoingDataSharingStopped, ThreadOption.UIThread);
            OutVideoStateChanged.SubscribeTo(this.OnEvent_OutVideoStateChanged, ThreadOption.UIThread);

            InVideoStateChanged.SubscribeTo(this.OnEvent_InVideoStateChanged, ThreadOption.UIThread);
            IncomingDataSharingStarted.SubscribeTo(this.OnEvent_IncomingDataSharingStarted, ThreadOption.UIThread);
            IncomingDataSharingStopped.SubscribeTo(this.OnEvent_IncomingDataSharingStopped, ThreadOption.UIThread);

            SinkViewModelChanged.SubscribeTo(this.OnEvent_SinkViewModelChanged, ThreadOption.UIThread);
            SelfViewControlStateChanged.SubscribeTo(this.OnEvent_SelfViewControlStateChanged, ThreadOption.UIThread);
            PipViewControlStateChanged.SubscribeTo(this.OnEvent_PipViewControlStateChanged, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            ConversationEscalatingState.UnsubscribeFrom(this.OnEvent_ConversationEscalatingState);
            ConversationActiveConferenceState.UnsubscribeFrom(this.OnEvent_ConversationActiveConferenceState);
            ConversationStateExChanged.UnsubscribeFrom(this.OnEvent_ConversationStateExChanged);

            OutgoingDataSharingStarted.UnsubscribeFrom(this.OnEvent_OutgoingDataSharingStarted);
            OutgoingDataSharingStopped.UnsubscribeFrom(this.OnEvent_OutgoingDataSharingStopped);
            OutVideoStateChanged.UnsubscribeFrom(this.OnEvent_OutVideoStateChanged);

            InVideoStateChanged.UnsubscribeFrom(this.OnEvent_InVideoStateChanged);
            IncomingDataSharingStarted.UnsubscribeFrom(this.OnEvent_IncomingDataSharingStarted);
            IncomingDataSharingStopped.UnsubscribeFrom(this.OnEvent_IncomingDataSharingStopped);

            SinkViewModelChanged.UnsubscribeFrom(this.OnEvent_SinkViewModelChanged);
            SelfViewControlStateChanged.UnsubscribeFrom(this.OnEvent_SelfViewControlStateChanged);
            PipViewControlStateChanged.UnsubscribeFrom(this.OnEvent_PipViewControlStateChanged);
        }

        private void OnEvent_ConversationStateExChanged(IAvConversation c)
        {
            this.UpdateConversationControlStates(c.StateEx, c.IsOnHold);
        }

        /// <summary>
        /// Applies the current call state to the toolbar. While the call is on hold, conference,
        /// recording and media commands (the microphone and speaker among them) are disabled.
        /// Video and background commands are enabled only in the Connected extended state, so
        /// every other state disables them.
        /// </summary>
        private void UpdateConversationControlStates(ConversationStateEx stateEx, bool isCallOnHold)
        {
            // Conference commands control state
            EnableConversationControl.PublishRequest(!isCallOnHold);
            EnableRecording.PublishRequest(!isCallOnHold);
            EnableMediaControl.PublishRequest(!isCallOnHold);
            EnableMicControl.PublishRequest(!isCallOnHold);
            EnableSpeakerControl.PublishRequest(!isCallOnHold);

            // Video commands control state 
            var hasConnectedState = stateEx == ConversationStateEx.EstablishedEx;

            EnableVideoControl.PublishRequest(hasConnectedState);
            EnableBackgroundManagement.PublishRequest(hasConnectedState);
        }

        /// <summary>
        /// An escalating call disables sharing but already enables meeting information; the
        /// active-conference handler below then enables both.
        /// </summary>
        private void OnEvent_ConversationEscalatingState(object o)
        {
            EnableShareControl.PublishRequest(false);
            EnableMeetingInformationManagment.PublishRequest(true);
        }

        private void OnEvent_ConversationActiveConferenceState(object o)
        {
            EnableShareControl.PublishRequest(true);
            EnableMeetingInformationManagment.PublishRequest(true);
        }

        private void OnEvent_OutgoingDataSharingStarted(object o)
        {
            TurnOutgoingDataSharingState.PublishRequest(true);
        }

        private void OnEvent_OutgoingDataSharingStopped(object o)
        {
            TurnOutgoingDataSharingState.PublishRequest(false);
        }

        /// <summary>
        /// Self view is enabled when there is outgoing video and no incoming sharing, or when
        /// sharing is present without incoming video but outgoing video exists. Picture-in-picture
        /// needs incoming video together with sharing. For example, in=true, sharing=true, out=true
        /// enables pip and disables self view, while in=false, sharing=true, out=true enables self
        /// view and disables pip. This handler only enables controls and does not call TurnPipView.
        /// </summary>
        private void OnEvent_InVideoStateChanged(bool hasInVideo)
        {
            var hasIncomingDataSharing = AvConversationExtension.HasIncomingDataSharing(this._conversation);
            var canShowPipView = hasInVideo && hasIncomingDataSharing;
            var hasOutVideo = this._conversation.HasOutVideo;

            var enableSelfView = (!hasInVideo && hasIncomingDataSharing && hasOutVideo) ||
                                  (hasOutVideo && !hasIncomingDataSharing);

            EnableSelfView.PublishRequest(enableSelfView);
            EnablePipView.PublishRequest(canShowPipView);
        }

        /// <summary>
        /// Uses the event's outgoing-video value rather than the conversation's. Self-view
        /// enablement is published only when picture-in-picture is unavailable, so while pip can be
        /// shown the self-view control keeps its previous enabled state. TurnPipView then turns the
        /// views on or off.
        /// </summary>
        private void OnEvent_OutVideoStateChanged(bool hasOutVideo)
        {
            var hasIncomingDataSharing = AvConversationExtension.HasIncomingDataSharing(this._conversation);
            var hasInVideo = this._conversation.HasInVideo;
            var canShowSelfView = this.CanShowSelfView(hasOutVideo, hasIncomingDataSharing, hasInVideo, this._conversation.State);
            var canShowPipView = this.CanShowPipView(hasIncomingDataSharing, hasInVideo);
            
            EnablePipView.PublishRequest(canShowPipView);

            if (!canShowPipView)
            {
                EnableSelfView.PublishRequest(canShowSelfView);
            }

            this.TurnPipView(hasOutVideo, hasInVideo, hasIncomingDataSharing);
        }

        /// <summary>
        /// Incoming sharing disables the self-view control and makes picture-in-picture available
        /// only if incoming video is already present. The Stopped handler reverses this, with self
        /// view following outgoing video.
        /// </summary>
        private void OnEvent_IncomingDataSharingStarted(object o)
        {
            EnableSelfView.PublishRequest(false);
            EnablePipView.PublishRequest(_conversation.HasInVideo);
        }

        private void OnEvent_IncomingDataSharingStopped(object o)
        {
            EnablePipView.PublishRequest(false);
            EnableSelfView.PublishRequest(_conversation.HasOutVideo);
        }

        /// <summary>
        /// The view model name is not used; any sink change re-evaluates which view to show from
        /// the conversation's current media.
        /// </summary>
        private void OnEvent_SinkViewModelChanged(string wellKnownViewModel)
        {
            var hasIncomingDataSharing = AvConversationExtension.HasIncomingDataSharing(this._conversation);
            this.TurnPipView(this._conversation.HasOutVideo, this._conversation.HasInVideo, hasIncomingDataSharing);
        }

        private void OnEvent_SelfViewControlStateChanged(bool isOn)
        {
            this._isSelfViewOn = isOn;
        }

        private void OnEvent_PipViewControlStateChanged(bool isOn)
        {
            this._isPipViewOn = isOn;
        }

        /// <summary>
        /// Picture-in-picture takes priority. When it can be shown, it is set to the saved choice
        /// and the self view is left untouched. Otherwise pip is forced off, and the self view gets
        /// its saved choice if it can be shown, or off if not. Example: out=true, in=false,
        /// sharing=true gives pip off and self view set to _isSelfViewOn.
        /// </summary>
        private void TurnPipView(bool hasOutVideo, bool hasInVideo, bool hasIncomingDataSharing)
        {
            var canShowSelfView = this.CanShowSelfView(hasOutVideo, hasIncomingDataSharing, hasInVideo, this._conversation.State);
            var canShowPipView = this.CanShowPipView(hasIncomingDataSharing, hasInVideo);

            if (canShowPipView)
            {
                Infrastructure.Requests.TurnPipView.PublishRequest(this._isPipViewOn);
            }
            else
            {
                Infrastructure.Requests.TurnPipView.PublishRequest(false);
            }

            if (!canShowPipView)
            {
                if (canShowSelfView)
                {
                    TurnSelfView.PublishRequest(this._isSelfViewOn);
                }
                else
                {
                    TurnSelfView.PublishRequest(false);
                }
            }
        }

        /// <summary>
        /// True whenever there is outgoing video or the call is in the Escalating state, regardless
        /// of incoming video or sharing.
        /// </summary>
        private bool CanShowSelfView(bool hasOutVideo, bool hasIncomingDataSharing, bool hasInVideo, ConversationState conversationState)
        {
            return (hasOutVideo || (hasOutVideo && hasIncomingDataSharing && !hasInVideo) || conversationState == ConversationState.Escalating);
        }

        private bool CanShowPipView(bool hasIncomingDataSharing, bool hasInVideo)
        {
            return (hasIncomingDataSharing && hasInVideo);
        }
    }
}

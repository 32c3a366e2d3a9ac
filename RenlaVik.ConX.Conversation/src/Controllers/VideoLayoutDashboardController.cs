/*
 * Enables or disables the video layout dashboard controls from conference, incoming-video,
 * data-sharing and extended-state events. The conference layout needs incoming video in a
 * conference. The dual layout needs incoming video plus incoming data sharing, and the general
 * layout control follows the EstablishedEx state. The constructor publishes nothing, so the
 * controls keep their current state until the first event after SubscribeSelf.
 */
namespace RenlaVik.ConX.Conversation.Controllers
{
    using RenlaVik.ConX.Infrastructure;
    using RenlaVik.ConX.Infrastructure.Events;
    using RenlaVik.ConX.Infrastructure.Interfaces;
    using Infrastructure.Requests;
    using RenlaVik.ConX.Model;

    using Prism.Events;

    internal partial class VideoLayoutDashboardController : IWmController, IEventSubscriber
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Makes Dispose unsubscribe only once.
        /// </summary>
        private bool Disposed;

        public VideoLayoutDashboardController(WellKnownServices services)
        {
            this._conversation = services.AvPhone.ActiveConversation;
            this._logger = services.Logger;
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
            // Clears earlier registrations first so repeated calls start from a clean set; all
            // handlers are delivered on the UI thread.
            this.UnsubscribeSelf();

            ConversationActiveConferenceState.SubscribeTo(this.OnEvent_ConversationActiveConferenceState, ThreadOption.UIThread);
            InVideoStateChanged.SubscribeTo(this.OnEvent_InVideoStateChanged, ThreadOption.UIThread);
            IncomingDataSharingStarted.SubscribeTo(this.OnEvent_IncomingDataSharingStarted, ThreadOption.UIThread);
            IncomingDataSharingStopped.SubscribeTo(this.OnEvent_IncomingDataSharingStopped, ThreadOption.UIThread);

            ConversationStateExChanged.SubscribeTo(this.OnEvent_ConversationStateExChanged, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            ConversationActiveConferenceState.UnsubscribeFrom(this.OnEvent_ConversationActiveConferenceState);
            InVideoStateChanged.UnsubscribeFrom(this.OnEvent_InVideoStateChanged);
            IncomingDataSharingStarted.UnsubscribeFrom(this.OnEvent_IncomingDataSharingStarted);
            IncomingDataSharingStopped.UnsubscribeFrom(this.OnEvent_IncomingDataSharingStopped);

            ConversationStateExChanged.UnsubscribeFrom(this.OnEvent_ConversationStateExChanged);
        }

        private void OnEvent_ConversationActiveConferenceState(IAvConversation conv)
        {
            this._logger.Trace(string.Format("RND OnEvent_ConversationActiveConferenceState(conv = {0}) conv.HasInVideo = ", conv, conv?.HasInVideo));

            // Uses the conversation carried by the event rather than the captured one. Entering an
            // active conference enables the conference layout only if that conversation has
            // incoming video.
            EnableConferenceVideoLayoutControl.PublishRequest(conv.HasInVideo);
        }

        private void OnEvent_InVideoStateChanged(bool hasVideo)
        {
            this._logger.Trace(string.Format("RND OnEvent_InVideoStateChanged(hasVideo = {0})", hasVideo, this._conversation.IsAConference()));

            // Example: with incoming video on, a conversation that is not a conference and
            // incoming sharing active, the conference layout is disabled and the dual layout
            // enabled. When video goes off, both are disabled.
            bool enableConferenceVideoLayout = hasVideo && this._conversation.IsAConference();
            bool enableDualVideoLayout = hasVideo && this._conversation.HasIncomingDataSharing();

            this._logger.Trace(string.Format("RND enableConferenceVideoLayout = {0}", enableConferenceVideoLayout));
            this._logger.Trace(string.Format("RND enableDualVideoLayout = {0}", enableDualVideoLayout));

            EnableConferenceVideoLayoutControl.PublishRequest(enableConferenceVideoLayout);
            EnableDualVideoLayoutControl.PublishRequest(enableDualVideoLayout);
        }

        private void OnEvent_IncomingDataSharingStarted(object o)
        {
            // The dual layout becomes available on sharing start only if incoming video already
            // exists; otherwise the next InVideoStateChanged enables it.
            EnableDualVideoLayoutControl.PublishRequest(this._conversation.HasInVideo);
        }

        private void OnEvent_IncomingDataSharingStopped(object o)
        {
            EnableDualVideoLayoutControl.PublishRequest(false);
        }

        private void OnEvent_ConversationStateExChanged(IAvConversation c)
        {
            // Every extended state other than EstablishedEx disables the layout control.
            EnableLayoutControl.PublishRequest(c.StateEx == ConversationStateEx.EstablishedEx);
        }
    }
}

/*
 * Backs the dialog for an incoming audio or video call. On activation it subscribes to the phone's
 * call-finished event, makes the shell topmost, reads the pending conversation and starts a
 * tracking activity on it. Every command drops topmost. Reject runs a leave activity and closes
 * the dialog at once. Accept first runs a leave activity without a conversation, and in its
 * callback navigates home and starts the accept activity before closing. Cleanup drops topmost,
 * unsubscribes and forgets the conversation.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Activities;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.ViewModels
{
    [Export("IncomingCallDialogViewModel", typeof(INavigationAware))]
    public class IncomingCallDialogViewModel : ObservableObject, IEventSubscriber
    {
        /// <summary>
        /// Holds the activity that currently owns the call: tracking after Initialize, then leave
        /// on reject, or accept once the callback runs. Each replacement disposes the previous
        /// activity first.
        /// </summary>
        private IAvConversation _conversation;
        private IAsyncActivity _activity;
        private Task _activityTask;

        String _remoteDisplayName = String.Empty;
        Boolean _isAcceptAsVideoEnabled = true;

        #region Constructor / Destructor

        public IncomingCallDialogViewModel()
        {
            this.AcceptCallAsAudioCommand = new DelegateCommand(this.OnCommand_AcceptAsAudio);
            this.AcceptCallAsVideoCommand = new DelegateCommand(this.OnCommand_AcceptAsVideo);
            this.CallCancelCommand = new DelegateCommand(this.OnCommand_CallCancel);

            // Worked out once at construction. This is a case-insensitive match of the running
            // application's assembly name against "RenlaVik.ConX".
            IsConX = System.Windows.Application.Current.GetType().Assembly.GetName().Name.ToUpper() == "RenlaVik.ConX".ToUpper();
        }

        ~IncomingCallDialogViewModel()
        {
            this.Dispose(false);
        }
        #endregion

        #region Overrides
        public override void OnNavigatedTo(NavigationContext nc)
        {
            this.ConditionalInvoke(this.Activate, nc);
        }

        public override void OnDisappearing()
        {
            this.Cleanup();
        }
        #endregion

        #region IEventSubscriber Members

        public void SubscribeSelf()
        {
            this.WellKnownServices.AvPhone.IncomingCallFinishedEvent += this.OnPhone_IncomingCallFinished;
        }

        public void UnsubscribeSelf()
        {
            this.WellKnownServices.AvPhone.IncomingCallFinishedEvent -= this.OnPhone_IncomingCallFinished;
        }
        #endregion

        #region Bindable Members

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// The remote as a caller for UI
        /// </summary>
        public String RemoteDisplayName
        {
            get { return this._remoteDisplayName; }
            private set { this.SetProperty(ref this._remoteDisplayName, value); }
        }

        public Boolean IsAcceptAsVideoEnabled
        {
            get { return this._isAcceptAsVideoEnabled; }
            private set { this.SetProperty(ref this._isAcceptAsVideoEnabled, value); }
        }

        public Boolean IsConX { get; }
        public DelegateCommand AcceptCallAsAudioCommand { get; }
        public DelegateCommand AcceptCallAsVideoCommand { get; }
        public DelegateCommand CallCancelCommand { get; }
        #endregion

        #region Event Handlers / Invokers
        protected override void Dispose(bool disposing)
        {
            if(!this.Disposed)
            {
                this.Cleanup();
                this.Disposed = true;
            }
        }

        void Activate()
        {
            this.WellKnownServices.Logger.Debug("IncomingCallViewModel.Activate()");

            this.Initialize();
        }

        void Initialize()
        {
            this.SubscribeSelf();

            Shell_TurnTopmost.PublishRequest(true);

            // The conversation must be non-null here, since its properties are read at once. The
            // name and the video flag are copied only here and are not refreshed later.
            this._conversation = this.WellKnownServices.AvPhone.QueryIncomingConversation();
            this.RemoteDisplayName = this._conversation.RemoteDisplayName;

            // voip call without video => disable video answer
            this.IsAcceptAsVideoEnabled = this._conversation.HasVideo;

            this._activity = new ConversationStateTrackingActivity(this.WellKnownServices, this._conversation);
            this._activity.Execute();
        }

        void Cleanup()
        {
            Shell_TurnTopmost.PublishRequest(false);

            this.UnsubscribeSelf();
            // The task and the activity are released only when a task exists and has completed;
            // otherwise _activity is left as it is, while the conversation reference is still
            // cleared.
            if(this._activityTask != null && this._activityTask.IsCompleted)
            {
                this._activityTask.Wait();
                this._activityTask.Dispose();
                this._activityTask = null;
                this._activity?.Dispose();
                this._activity = null;
            }
            this._conversation = null;
        }

        void OnCommand_AcceptAsAudio()
        {
            // The argument means audio only, so the audio command passes true and the video
            // command passes false.
            this.Accept(true);
            Shell_TurnTopmost.PublishRequest(false);
        }

        void OnCommand_AcceptAsVideo()
        {
            this.Accept(false);
            Shell_TurnTopmost.PublishRequest(false);
        }

        void OnCommand_CallCancel()
        {
            this.Reject();
            Shell_TurnTopmost.PublishRequest(false);
        }

        /// <summary>
        /// The caller hung up before an answer: the dialog closes, and its close action (the
        /// shell's) stops the ringing.
        /// </summary>
        void OnPhone_IncomingCallFinished(object sender, EventArgs e)
        {
            Dialog_Close.PublishRequest(null);
        }

        private void Reject()
        {
            this._activity?.Dispose();
            // The tracking activity is disposed before the leave activity replaces it. The dialog
            // closes right after Execute(true) is called, without waiting for a callback.
            this._activity = new ConversationLeaveActivity(this.WellKnownServices, this._conversation, true);
            this._activity.Execute(true);

            Dialog_Close.PublishRequest(null);
        }

        private void Accept(Boolean isAudioOnly)
        {
            // This leave activity gets no conversation. The navigation, the topmost drop, the
            // accept activity and the dialog close all happen inside its callback, so they take
            // place only if the activity calls back.
            new ConversationLeaveActivity(this.WellKnownServices, null, false, (ex, obj) =>
            {
                this.WellKnownServices.RegionManager.RequestNavigate("WorkplaceRegion", new Uri("HomeView", UriKind.Relative));
                Shell_TurnTopmost.PublishRequest(false);
                this._activity?.Dispose();
                // Built from _conversation as it stands when the callback runs; Cleanup sets that
                // field to null.
                this._activity = new ConversationAcceptActivity(this.WellKnownServices, this._conversation);
                // The parameters are the target region and view for the conversation, the
                // audio-only choice, then the IsJoinMutedVideoOn and IsJoinMutedOn settings
                // converted to bool, where a null setting gives false.
                this._activity.Execute(new ConversationAcceptActivityParams("WorkplaceRegion", new Uri("ConversationView", UriKind.Relative),
                isAudioOnly, Convert.ToBoolean(this.WellKnownServices.GlobalConfig.Get("IsJoinMutedVideoOn")), 
                Convert.ToBoolean(this.WellKnownServices.GlobalConfig.Get("IsJoinMutedOn"))));

                Dialog_Close.PublishRequest(null);
            }).Execute();
        }
        #endregion
    }
}

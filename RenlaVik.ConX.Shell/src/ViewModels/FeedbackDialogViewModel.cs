/*
 * Drives the call-quality feedback dialog. Each navigation to it resets the form and subscribes
 * afresh to the completion event, with delivery on the UI thread. Send takes the user's name,
 * e-mail and last room from the global config and publishes a request. The completion handler
 * clears the sending flag and opens either a warning or the FeedbackDone dialog. The subscription
 * lasts from activation until OnDisappearing or Dispose.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// The call quality feedback: a rating of 1 to 5 stars (0 for none) and a message, sent to
    /// customer support with the user's feedback name and e-mail and the last room called. Once
    /// it is sent, FeedbackDone replaces this dialog; skipping closes it.
    /// </summary>
    [Export("FeedbackDialogViewModel", typeof(INavigationAware))]
    public class FeedbackDialogViewModel : ObservableObject, IEventSubscriber
    {
        /// <summary>
        /// Sent as the rating; set back to 0 on each activation, so a reopened dialog starts blank.
        /// </summary>
        private int _rate;
        private string _message = string.Empty;
        private bool _isSending;

        public FeedbackDialogViewModel()
        {
            SendCommand = new DelegateCommand(OnCommand_Send);
            SkipCommand = new DelegateCommand(OnCommand_Skip);
        }

        /// <summary>
        /// The finalizer calls Dispose(false). Dispose ignores the flag and unsubscribes either
        /// way, and Disposed makes that happen only once.
        /// </summary>
        ~FeedbackDialogViewModel()
        {
            Dispose(false);
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public int Rate
        {
            get { return _rate; }
            set { SetProperty(ref _rate, value); }
        }

        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }

        public bool IsSending
        {
            get { return _isSending; }
            private set { SetProperty(ref _isSending, value); }
        }

        public DelegateCommand SendCommand { get; }
        public DelegateCommand SkipCommand { get; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            // Removes the completion handler once the view unloads, so a later result no longer
            // reaches this instance.
            UnsubscribeSelf();
        }

        public void SubscribeSelf()
        {
            SendQualityFeedbackComplite.SubscribeTo(OnActivity_SendQualityFeedbackComplite, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            SendQualityFeedbackComplite.UnsubscribeFrom(OnActivity_SendQualityFeedbackComplite);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                UnsubscribeSelf();
                Disposed = true;
            }
        }

        private void Activate()
        {
            // Removing any earlier handler before adding one keeps repeated activations from
            // stacking handlers on the same event.
            UnsubscribeSelf();
            SubscribeSelf();
            Rate = 0;
            Message = string.Empty;
            IsSending = false;
        }

        private void OnCommand_Send()
        {
            // Guards against a second Send while one is still running. Only the completion handler
            // or the next activation clears the flag.
            if (IsSending)
                return;
            IsSending = true;

            var config = WellKnownServices.GlobalConfig;
            var userName = config.Get("FeedbackUserName") as string;
            // Falls back to UserName when the feedback name is null or empty. For example,
            // FeedbackUserName "" and UserName "u1" send "u1".
            if (string.IsNullOrEmpty(userName))
                userName = config.Get("UserName") as string;
            var targets = config.Get("CallTargets") as CallTargetsCollection;
            // The room is the Uri of the first call target, the newest one; a null or empty list
            // gives an empty string.
            var room = targets != null && targets.Count > 0 ? targets[0].Uri : string.Empty;

            // Rate and Message go as they stand, with no check of range or length here.
            SendQualityFeedbackRequest.PublishRequest(new SendQualityFeedbackActivityParams(
                userName, config.Get("FeedbackUserEMail") as string, Message, room, Rate));
        }

        private void OnCommand_Skip()
        {
            // Skip sends nothing and leaves the form and IsSending as they are.
            Dialog_Close.PublishRequest(null);
        }

        private void OnActivity_SendQualityFeedbackComplite(ICompliteParams e)
        {
            // Cleared before either dialog opens, so Send works again if the user returns to this
            // form.
            IsSending = false;
            if (e.Exception != null)
                ShowDialog.PublishRequest(new WarningDialogOptionsEx(e.Exception.Message, null, false));
            else
                ShowDialog.PublishRequest(new FeedbackDoneDialogOptionsEx());
        }
    }
}

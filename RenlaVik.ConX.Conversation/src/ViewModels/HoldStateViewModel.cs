/*
 * Provides a command that publishes a leave-conversation request. Navigation passes Activate, the
 * "CONVERSATION" parameter cast to IAvConversation, and the navigation context to
 * ConditionalInvoke. Activate, disappearing, disposal and finalization all lead to Cleanup, which
 * calls the UnsubscribeSelf hook.
 */
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Model.Activities;
using Prism.Mvvm;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("HoldStateViewModel", typeof(INavigationAware))]

    public class HoldStateViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public DelegateCommand LeaveConversationCommand { get; private set; }

        #region Constructors
        public HoldStateViewModel()
        {
            // Publishes Conversation_Leave with a null payload. No CanExecute delegate is given,
            // so the command is always enabled.
            LeaveConversationCommand = new DelegateCommand(() => Conversation_Leave.PublishRequest(null));
        }

        ~HoldStateViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The Disposed flag limits Cleanup to one run through this method.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        #endregion

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // The as cast yields null when the parameter is missing or of another type, and that
            // null is still passed on.
            ConditionalInvoke<IAvConversation>(Activate, nc.Parameters["CONVERSATION"] as IAvConversation, nc);
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        #region IEventSubscriber

        /// <summary>
        /// Both hooks are empty and virtual; an override that subscribes here is undone by Cleanup
        /// on every path, because Cleanup always calls UnsubscribeSelf.
        /// </summary>
        public virtual void SubscribeSelf()
        {
        }

        public virtual void UnsubscribeSelf()
        {
        }

        #endregion

        #region Public

        public virtual void Activate(IAvConversation conv)
        {
            Initialize(conv);
        }

        #endregion

        #region Private


        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void Initialize(IAvConversation conv)
        {
            Cleanup();
        }

        #endregion
    }
}

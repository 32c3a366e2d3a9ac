/*
 * Base for activities tied to the active call. The constructor subscribes to the phone's
 * ActiveCallFinishedEvent; when the call ends, the subscription is dropped and the subclass hook
 * DoComplitActivityOnConversationFinished runs. In the activities shown, that hook signals their
 * pending wait.
 */
using RenlaVik.ConX.Model;
using System;

namespace RenlaVik.ConX.Activities
{
    public abstract class ConversationActivityBase : ActivityBase
    {
        public event EventHandler CanExecuteChanged;

        public ConversationActivityBase(Infrastructure.WellKnownServices services, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            services.AvPhone.ActiveCallFinishedEvent += AvPhone_ActiveCallFinishedEvent;
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    _services.AvPhone.ActiveCallFinishedEvent -= AvPhone_ActiveCallFinishedEvent;
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }
        /// <summary>
        /// Subclasses also call this directly when they find no live conversation, so the hook runs
        /// on either path and the call-finished handler is detached each time.
        /// </summary>
        protected void ComplitActivityOnConversationFinished()
        {
            _services.AvPhone.ActiveCallFinishedEvent -= AvPhone_ActiveCallFinishedEvent;
            DoComplitActivityOnConversationFinished();
        }
        private void AvPhone_ActiveCallFinishedEvent(object sender, EventArgs e)
        {
            ComplitActivityOnConversationFinished();
        }
        protected abstract void DoComplitActivityOnConversationFinished();
    }
}

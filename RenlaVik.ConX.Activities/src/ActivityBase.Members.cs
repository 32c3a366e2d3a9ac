using System;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of ActivityBase: the phone and the conversation its activities work on, and the
    /// short forms of the completion helpers.
    /// </summary>
    public partial class ActivityBase
    {
        protected IAvConversation _conversation;
        protected IAvPhone _phone;

        /// <summary>
        /// Completes with no error and no data through the callback given to the constructor.
        /// </summary>
        protected void DoCompletionAction()
        {
            DoCompletionAction(null, null, null);
        }

        protected void CompletionEventSetWithParams(string eventKey)
        {
            CompletionEventSetWithParams(eventKey, null, null);
        }

        protected void CompletionEventSetWithLogError(string eventKey, Exception ex)
        {
            CompletionEventSetWithLogError(eventKey, ex, null);
        }
    }
}

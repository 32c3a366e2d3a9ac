using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.FSM;
using MediaEngineLib;

namespace RenlaVik.ConX.Activities
{
    public partial class DialingState : BaseState
    {
        /// <summary>
        /// Exit runs only on the first dispose, so handlers are unhooked and the completion event
        /// is released once before the base class marks the state disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
                Exit();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Entry method executes the currently set conversation.
        /// </summary>
        /// <param name="prevstate"></param>
        /// <param name="param"></param>
        public override Task Enter(IAsyncState prevState, object param)
        {
            var state = Convert.ToString(param);
            try
            {
                // Dial runs synchronously on the caller's thread, so a failure here is recorded as
                // a Cause before any background work starts.
                _conversation = _phone.Dial(_userName, _uri, _isAudioOnly, _isMicMute, _isVideoMute);
            }
            catch (Exception e)
            {
                e.Data.Add("Cause", new Cause(true) {Message = e.Message});
                SetError(e);
                // A finished no-op task lets OnComplete see HasError and report the failure
                // through the state machine instead of throwing from Enter.
                return Task.Run(() => { return; });
            }
            // Data exposes the dialed conversation to whatever reads the state's result.
            Data = _conversation;
            return Task.Run(InternalEnter, TokenSource.Token);
        }

        public override void Exit()
        {
            TokenSource?.Cancel();
            _completionEvent?.Dispose();
            if (_conversation != null)
            {
                _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
                _conversation = null;
                _phone = null;
            }
        }

        /// <summary>
        ///     Complete of task works controller logic signalling this state can move into the next state.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="state"></param>
        public override void OnComplete(Task t, object state)
        {
            if (t.IsFaulted)
                SetError(t.Exception.InnerException);

            // The task can end normally while a handler has already set an error, so HasError is
            // checked as well as the task status.
            if (HasError || t.IsFaulted)
                (state as IAsyncStateMachine)?.OnStateFailed(this);

            // FinishedState is entered only on a clean run; cancellation leads to neither failure
            // nor transition.
            if (t.IsCompleted && !HasError && !t.IsCanceled && !t.IsFaulted)
            {
                (state as IAsyncStateMachine)?.TransitionTo("FinishedState");
            }
        }

        /// <summary>
        ///     Event handler for changes to the current conversation state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _conversation_StateChangedEvent(object sender, EventArgs e)
        {
            var ea = e as ConversationStateChangedEventArgs;
            // States with no mapped action are ignored.
            if (_conversationStateActions.ContainsKey(ea.State))
                _conversationStateActions[ea.State].Invoke(ea);
        }

        private void OnConversationConnecting(ConversationStateChangedEventArgs ea)
        {
            if (_conversation != null)
                EventBase<ConversationConnectingState, IAvConversation>.PublishEvent(_conversation);
        }

        private void OnConversationEstablished(ConversationStateChangedEventArgs ea)
        {
            // The handler unhooks itself before releasing the waiting task so that later state
            // changes cannot set the event again.
            _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
            _completionEvent.Set();
        }

        private void OnConversationFinished(ConversationStateChangedEventArgs ea)
        {
            _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
            var mode = _phone.Mode;
            // The failure cause is derived from the call result codes together with the current
            // phone mode.
            var cause = CallReasonCodes.GetCause(ea.Code, ea.ResultCode, ea.InviteWarningMessage, ea.InviteWarningCode, mode);
            var e = new Exception(cause.Message);
            e.Data.Add("Cause", cause);
            SetError(e);
            _completionEvent.Set();
        }

        /// <summary>
        ///     Interal processing logic for this state, hooks in an event to listen to the conversation, initializes the
        ///     conversation
        ///     then waits until the conversation is in a state that can allow the state that lead to this state to complete.
        /// </summary>
        private void InternalEnter()
        {
            // The handler is subscribed before Initialize so that no early state change is missed.
            _conversation.StateChangedEvent += _conversation_StateChangedEvent;
            _conversation.Initialize();
            // This blocks the worker thread until an established or finished conversation state
            // sets the event, or Exit cancels the state's token.
            WaitHandle.WaitAny(new WaitHandle[] { _completionEvent, TokenSource.Token.WaitHandle });
            if (TokenSource.Token.IsCancellationRequested)
                TokenSource.Token.ThrowIfCancellationRequested();
        }
    }
}

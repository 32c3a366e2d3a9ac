using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public partial class PhoneSipRegistrationState : BaseState
    {
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
                Exit();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Entry method waits until the phone has completed its SIP registration, if one is needed.
        /// </summary>
        /// <param name="prevstate"></param>
        /// <param name="param"></param>
        public override Task Enter(IAsyncState prevState, object param)
        {
            // No handler is subscribed in this task, so the wait depends on the registration
            // handler being hooked elsewhere.
            return Task.Run(() =>
            {
                // The state skips waiting when registration is disabled, already done, or not
                // configured; a null PhoneSettings counts as not configured.
                if (_isRegistrationDisabled ||
                    _phone.RegistrationState == PhoneRegistrationState.Registered ||
                    _phone.PhoneSettings == null || !_phone.PhoneSettings.IsSIPRegistrationEnabled)
                    return;

                WaitHandle.WaitAny(new WaitHandle[] { _completionEvent, TokenSource.Token.WaitHandle });
                if (TokenSource.Token.IsCancellationRequested)
                    TokenSource.Token.ThrowIfCancellationRequested();
            }, TokenSource.Token);
        }

        public override void Exit()
        {
            TokenSource?.Cancel();
            _completionEvent?.Dispose();
            _completionEvent = null;
            EventHandlers_Cleanup();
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

            if (HasError || t.IsFaulted)
                (state as IAsyncStateMachine)?.OnStateFailed(this);

            if (t.IsCompleted && !HasError && !t.IsCanceled && !t.IsFaulted)
                (state as IAsyncStateMachine)?.TransitionTo(_nextState);
        }

        private void _phone_RegistrationStateChangedEvent(object sender, EventArgs e)
        {
            var ea = e as PhoneRegistrationStateChangedEventArgs;
            // Every registration state must have an entry in the action map, otherwise the lookup
            // throws.
            _phoneRegistrationStateActions[ea.State].Invoke(ea.Code);
        }

        /// <summary>
        ///     Event handler when a phone is not registered.
        /// </summary>
        private void OnNotRegistered(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            // This event gets called too often, to lessen the impact of this I added an extra check .. only process when not a network rest code
            if (rc != MediaEngineLib.DVSIPRegistrationReasonCode.DVSR_NetworkReset)
            {
                // RegistrationComplete is published for any non-reset code, so listeners stop
                // waiting even when the cause is not a failure.
                EventBase<RegistrationComplete, Object>.PublishEvent(null);
                var cause = RegistrationReasonCodes.GetCause(rc);
                if (cause.IsFailure)
                {
                    Exception e = new Exception(cause.Message);
                    e.Data.Add("Cause", cause);
                    SetError(e);
                    EventHandlers_Cleanup();
                    _completionEvent.Set();
                }
            }
        }

        /// <summary>
        ///     Event handler when a phone is registering.
        /// </summary>
        private void OnRegistering(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            if (_phone.IsReady())
            {
                EventBase<RegistrationStarted, Object>.PublishEvent(null);
            }
        }

        /// <summary>
        ///     Event handler when a phone is registered.
        /// </summary>
        private void OnRegistered(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            // Completion requires both the registered state and a ready phone.
            if (_phone.IsReady())
            {
                EventBase<RegistrationComplete, Object>.PublishEvent(null);
                EventHandlers_Cleanup();
                _completionEvent.Set();
            }
        }

        /// <summary>
        ///     Unhooks the phone event handlers of this state.
        /// </summary>
        private void EventHandlers_Cleanup()
        {
            _phone.RegistrationStateChangedEvent -= _phone_RegistrationStateChangedEvent;
        }
    }
}

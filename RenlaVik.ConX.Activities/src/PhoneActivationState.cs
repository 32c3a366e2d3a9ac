using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public partial class PhoneActivationState : BaseState
    {
        /*
         * Supplied to be called when NewCallAllowedState has changed, during registration.
         * Example:
         * This can occur when the SIP gateway that the phone manages is changed or removed 
         */
        private void _phone_NewCallAllowedStateEvent(object sender, EventArgs e)
        {
            var ea = e as NewCallAllowedStateEventArgs;
            // Only a change to "not allowed" matters here; it ends activation with a failure
            // cause.
            if (!ea.NewState)
            {
                var cause = NewCallAllowedReasonCodes.GetCause(ea.ReasonCode);
                Exception exc = new Exception(cause.Message);
                exc.Data.Add("Cause", cause);
                SetError(exc);
                // Handlers are unhooked before the event is set so that no later callback touches
                // a released wait handle.
                EventHandlers_Cleanup();
                _completionEvent.Set();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
                Exit();
            base.Dispose(disposing);
        }

        public override Task Enter(IAsyncState prevState, object param)
        {
            // The parameter is passed to Activate as the license string; a null parameter becomes
            // an empty string.
            var licenseString = Convert.ToString(param);

            return Task.Run(() =>
            {
                _phone.Activate(_phoneActivationMode, false, string.Empty, licenseString);

                // Activation completes only when a registration or phone-state handler sets this
                // event; Exit cancels the state's token, which ends the wait too.
                WaitHandle.WaitAny(new WaitHandle[] { _completionEvent, TokenSource.Token.WaitHandle });
                if (TokenSource.Token.IsCancellationRequested)
                    TokenSource.Token.ThrowIfCancellationRequested();
            }, TokenSource.Token);
        }

        public override void Exit()
        {
            TokenSource?.Cancel();
            _completionEvent?.Dispose();
            // Clearing the field lets later callers see the event is gone, using the
            // null-conditional dispose.
            _completionEvent = null;
            EventHandlers_Cleanup();
        }

        public override void OnComplete(Task t, object state)
        {
            if (t.IsFaulted)
                SetError(t.Exception.InnerException);

            if (HasError || t.IsFaulted)
                (state as IAsyncStateMachine)?.OnStateFailed(this);

            if (t.IsCompleted && !HasError && !t.IsCanceled && !t.IsFaulted)
            {
                (state as IAsyncStateMachine)?.TransitionTo(_nextState);
            }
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
                // RegistrationComplete is published for any non-reset code, even when the cause is
                // not a failure.
                EventBase<RegistrationComplete, Object>.PublishEvent(null);
                var cause = RegistrationReasonCodes.GetCause(rc);
                // A non-failure cause leaves activation waiting for a later event.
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
            // The IsReady result is ignored here; the call happens only for its effect.
            _phone.IsReady();
        }

        /// <summary>
        ///     Event handler when a phone is registered.
        /// </summary>
        private void OnRegistered(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            // Registration counts as complete only when the phone also reports ready, otherwise
            // the state keeps waiting.
            if (_phone.IsReady())
            {
                EventBase<RegistrationComplete, Object>.PublishEvent(null);
                EventHandlers_Cleanup();
                _completionEvent.Set();
            }
        }

        /// <summary>
        ///     Event handler for changes to the current phone state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phone_StateChangedEvent(object sender, EventArgs e)
        {
            var ea = e as PhoneStateChangedEventArgs;
            if (_phoneStateActions.ContainsKey(ea.State))
                _phoneStateActions[ea.State].Invoke(ea.Code);
        }

        private void OnPhoneNotReady(NewConversationAllowedReasonCode code)
        {
            // The registration handler is removed first so that no registration callback can run
            // while the failure is being recorded.
            _phone.RegistrationStateChangedEvent -= _phone_RegistrationStateChangedEvent;
            var cause = NewCallAllowedReasonCodes.GetCause(code);
            Exception e = new Exception(cause.Message);
            e.Data.Add("Cause", cause);
            SetError(e);
            EventHandlers_Cleanup();
            _completionEvent.Set();
        }

        private void OnPhoneReady(NewConversationAllowedReasonCode code)
        {
            if (code == NewConversationAllowedReasonCode.Success)
            {
                // With no settings, with SIP registration turned off, or registered while the phone
                // was not yet ready, the ready state alone finishes activation; otherwise it waits
                // for OnRegistered.
                if (_phone.PhoneSettings == null || !_phone.PhoneSettings.IsSIPRegistrationEnabled ||
                    _phone.IsRegistered())
                {
                    EventHandlers_Cleanup();
                    _completionEvent.Set();
                }
            }
        }

        /// <summary>
        ///     Unhooks the phone event handlers of this state.
        /// </summary>
        private void EventHandlers_Cleanup()
        {
            _phone.StateChangedEvent -= _phone_StateChangedEvent;
            _phone.RegistrationStateChangedEvent -= _phone_RegistrationStateChangedEvent;
            _phone.NewCallAllowedStateEvent -= _phone_NewCallAllowedStateEvent;
        }
    }
}

using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public partial class PhoneReconfiguringState : BaseState
    {
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
                Exit();
            base.Dispose(disposing);
        }

        public override Task Enter(IAsyncState prevState, object param)
        {
            return Task.Run(InternalEnter, TokenSource.Token);
        }

        public override void Exit()
        {
            TokenSource?.Cancel();
            _completionEvent?.Dispose();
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
        ///     Event handler when a phone has complete registration.
        /// </summary>
        /// <param name="rc"></param>
        private void OnRegistered(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            if (_phone.IsReady())
            {
                EventBase<RegistrationComplete, Object>.PublishEvent(null);
                EventHandlers_Cleanup();
                _completionEvent.Set();
            }
        }

        /// <summary>
        ///     Event handler when a phone is registering.
        /// </summary>
        /// <param name="rc"></param>
        private void OnRegistering(MediaEngineLib.DVSIPRegistrationReasonCode rc)
        {
            if (_phone.IsReady())
            {
                EventBase<RegistrationStarted, Object>.PublishEvent(null);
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
                // As in activation, no settings or registration off means ready is enough; a
                // registration that finished before the phone was ready is not waited for again.
                if (_isRegistrationDisabled || _phone.PhoneSettings == null || !_phone.PhoneSettings.IsSIPRegistrationEnabled ||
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
            // Only these two handlers are hooked in this state, so only these two are removed.
            _phone.StateChangedEvent -= _phone_StateChangedEvent;
            _phone.RegistrationStateChangedEvent -= _phone_RegistrationStateChangedEvent;
        }

        private void InternalEnter()
        {
            // The state handler is hooked before the mode is changed so that a ready or not-ready
            // transition caused by the change is caught.
            _phone.StateChangedEvent += _phone_StateChangedEvent;

            _logger.Debug("PhoneReconfiguringState.Enter() - Begin");

            _phone.Mode = _mode;

            // If the phone is already registered and ready there is nothing to wait for, so the
            // method returns early without blocking.
            if (!_isRegistrationDisabled && _phone.PhoneSettings != null && _phone.PhoneSettings.IsSIPRegistrationEnabled &&
                _phone.RegistrationState == PhoneRegistrationState.Registered && _phone.IsReady())
            {
                _logger.Debug("PhoneReconfiguringState.Enter() - End");
                return;
            }

            // When registration is disabled, only a phone-state change can finish this wait.
            if (!_isRegistrationDisabled)
            {
                _phone.RegistrationStateChangedEvent += _phone_RegistrationStateChangedEvent;
            }

            // This blocks until a handler sets the event or Exit cancels the state's token; nothing
            // here times out.
            WaitHandle.WaitAny(new WaitHandle[] { _completionEvent, TokenSource.Token.WaitHandle });
            if (TokenSource.Token.IsCancellationRequested)
                TokenSource.Token.ThrowIfCancellationRequested();

            _logger.Debug("PhoneReconfiguringState.Enter() - End");
        }
    }
}

/*
 * Brings the phone up by running an activation state machine that is created once, in the
 * constructor, and publishing progress events while it runs. Execute flags initialisation as in
 * progress, disables dialing, subscribes, and starts a task that enters PhoneActivationState and
 * then blocks on a ManualResetEvent. The handler flags SIP registration when that state is
 * entered. On FinishedState it clears the flags, re-enables dialing, publishes any failure,
 * disposes the machine and releases the task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public class PhoneActivationActivity : ActivityBase
    {
        public PhoneActivationActivity(WellKnownServices services, PhoneMode mode = PhoneMode.VideoAndShare):
            base(services, null)
        {
            // Built once for each activity, not in Execute, so Execute reuses this instance.
            _fsm = new PhoneActivationFSM(services.Dispatcher, services.Logger, services.AvPhone, mode);
        }

        protected override void Dispose(bool disposing)
        {
            if ( !Disposed )
            {
                _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                _fsm.Dispose();
                _fsm = null;
                // Setting the event releases a task that is still blocked in Execute.
                _completionEvent?.Set();
                _completionEvent = null;

                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            PhoneInintialisationProgress.PublishEvent(true);
            PhoneDialingEnabled.PublishEvent(false);

            _fsm.StateChangedEvent += _fsm_StateChangedEvent;
            _completionEvent = new ManualResetEvent(false);
            var completionEvent = _completionEvent;

            return Task.Run(() =>
            {
                _fsm.TransitionTo("PhoneActivationState", null);

                completionEvent.WaitOne();
                completionEvent.Dispose();
            });
        }

        private void _fsm_StateChangedEvent(object sender, EventArgs e)
        {
            var fsm = sender as IAsyncStateMachine;
            var args = e as FsmStateChangedEventArgs;
            if (args.NewState.Key == "PhoneSipRegistrationState")
            {
                PhoneSipRegistration.PublishEvent(true);
            }

            // All three flags are reset whether activation succeeded or not. A non-null
            // FailedState also publishes its Error through PhoneActivationFailed.
            if ( args.NewState.Key == "FinishedState" )
            {
                PhoneInintialisationProgress.PublishEvent(false);
                PhoneSipRegistration.PublishEvent(false);
                PhoneDialingEnabled.PublishEvent(true);

                if ( fsm.FailedState != null )
                {
                    PhoneActivationFailed.PublishEvent(fsm.FailedState.Error);
                }

                _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                _fsm.Dispose();
                // Wakes the Execute task, which disposes the event through its captured copy.
                _completionEvent.Set();
                _completionEvent = null;
            }
        }

        private IAsyncStateMachine _fsm;
        private ManualResetEvent _completionEvent = null;
    }
}

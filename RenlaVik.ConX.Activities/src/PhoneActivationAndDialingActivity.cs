/*
 * Runs one PhoneActivationAndDialingFSM that first activates the phone and then dials, and turns
 * its state changes into UI progress events and navigation to the call view. Execute publishes the
 * starting flags, subscribes, and starts the machine at PhoneActivationState on a worker task.
 * That task then waits on a ManualResetEvent that only OnFinishedState or Dispose sets. State
 * changes are routed by key through a lookup table, under the same _syncRoot lock that Dispose and
 * the first transition take. The machine is created once, in the constructor, and disposed when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using Prism.Regions;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Activates the phone and then dials in one machine, moving the UI from activation progress to
    /// call progress and opening the call view.
    /// </summary>
    public class PhoneActivationAndDialingActivity : ActivityBase
    {
        /// <summary>
        /// The region, target view and conversation handoff are kept for OnDialingState; the
        /// audio-only and mic flags go only to the machine and are not stored.
        /// </summary>
        public PhoneActivationAndDialingActivity(WellKnownServices services, PhoneMode mode, bool isAudioOnly, bool isMicMute, string userName, string destinationAddr, string regionName, Uri targetView, bool isVideoMute) :
            base(services, null)
        {
            _userName = userName;
            _destinationAddr = destinationAddr;
            _targetView = targetView;
            _regionName = regionName;
            _mode = mode;
            _isVideoMute = isVideoMute;

            // When no licensing service exists, the flag passed is true, as it is when the license
            // is not valid.
            _fsm = new PhoneActivationAndDialingFSM(services.Dispatcher, services.Logger, services.AvPhone, _mode, isAudioOnly, isMicMute, _userName, _destinationAddr, !_services.LicensingService?.ValidationInfo.IsValid ?? true, _isVideoMute);
            // Keys are the machine's state names; a state without an entry passes with no action
            // taken.
            _fsmStateActions = new Dictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>>()
            {
                { "PhoneActivationState", OnPhoneActivationState },
                { "DialingState", OnDialingState },
                { "FinishedState", OnFinishedState },
            };
        }

        /// <summary>
        /// Setting the completion event here releases a worker still waiting in Execute even if the
        /// machine never reaches FinishedState.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock ( _syncRoot )
            {
                if ( !Disposed )
                {
                    _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                    _fsm.Dispose();
                    _fsm = null;
                    _completionEvent?.Set();
                    _completionEvent = null;

                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Neither param nor onComplete is used; the outcome is reported only through published
        /// events.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            PhoneInintialisationProgress.PublishEvent(true);
            PhoneDialingEnabled.PublishEvent(false);

            _fsm.StateChangedEvent += _fsm_StateChangedEvent;
            _completionEvent = new ManualResetEvent(false);
            // The local copy lets the worker wait on and dispose this same event after the field
            // is set to null by OnFinishedState or Dispose.
            var completionEvent = _completionEvent;

            return Task.Run(() =>
            {
                lock ( _syncRoot )
                {
                    // If the transition raises state changes on this thread, the handler's lock on
                    // _syncRoot re-enters without blocking, since C# locks are reentrant.
                    _fsm.TransitionTo("PhoneActivationState", null);
                }

                completionEvent.WaitOne();
                completionEvent.Dispose();
            });
        }

        private void _fsm_StateChangedEvent(object sender, EventArgs e)
        {
            var args = e as FsmStateChangedEventArgs;

            // Handlers run under the lock shared with Dispose so _fsm is not cleared while a state
            // is handled.
            lock ( _syncRoot )
            {
                if ( _fsmStateActions.ContainsKey(args.NewState.Key) )
                {
                    _fsmStateActions[args.NewState.Key].Invoke(sender as IAsyncStateMachine, args);
                }
            }
        }

        /// <summary>
        /// Restores activation progress and clears call progress whenever the machine enters this
        /// state.
        /// </summary>
        private void OnPhoneActivationState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneInintialisationProgress.PublishEvent(true);
            PhoneCallStartInProgress.PublishEvent(false);
        }

        /// <summary>
        /// Swaps the two progress flags, so the UI moves from activation to call progress before
        /// the view opens.
        /// </summary>
        private void OnDialingState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneInintialisationProgress.PublishEvent(false);
            PhoneCallStartInProgress.PublishEvent(true);
            NavigationParameters navParams = new NavigationParameters();
            navParams.Add("CONVERSATION", args.NewState.Data);
            // Navigates directly from the state-change thread, unlike DialingActivity, which
            // dispatches navigation.
            _services.RegionManager.RequestNavigate(_regionName, _targetView, navParams);
        }

        /// <summary>
        /// Clears both progress flags and re-enables dialing on every finish, whether activation or
        /// dialing succeeded or failed.
        /// </summary>
        private void OnFinishedState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneInintialisationProgress.PublishEvent(false);
            PhoneCallStartInProgress.PublishEvent(false);
            PhoneDialingEnabled.PublishEvent(true);

            var error = sender.FailedState;
            if ( error != null )
            {
                // Only activation failures are shown here; dialing failures produce no message
                // from this activity.
                if ( error.Key == "PhoneActivationState" )
                {
                    ExceptionShower.ShowException(error.Error);
                }
            }

            // Unsubscribing and disposing from inside the handler runs while the lock from
            // _fsm_StateChangedEvent is held.
            _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
            _fsm.Dispose();
            // Releases the worker, which then disposes the event; clearing the field lets Dispose
            // skip it through its null check.
            _completionEvent.Set();
            _completionEvent = null;
        }

        private IAsyncStateMachine _fsm;
        private string _userName = String.Empty;
        private string _destinationAddr = String.Empty;
        private string _regionName = String.Empty;
        private Uri _targetView;
        private PhoneMode _mode;
        /// <summary>
        /// Created in each Execute; null before Execute and after finish or Dispose.
        /// </summary>
        private ManualResetEvent _completionEvent = null;
        private IDictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>> _fsmStateActions;
        private bool _isVideoMute;
    }
}

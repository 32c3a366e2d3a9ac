/*
 * Places an outgoing call by driving a dialing state machine from a background task and reports
 * its progress through published events. Execute announces that a call start is in progress and
 * disables dialing, replaces any earlier machine, subscribes to its state changes, and runs a task
 * that enters DialingState and then blocks on a ManualResetEvent. State changes go through a table
 * keyed by state name. DialingState navigates the region to the target view, and FinishedState
 * reports the outcome, tears the machine down and releases the task. Dispose also sets the event
 * so that a waiting task can end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.DialogOptions;

namespace RenlaVik.ConX.Activities
{
    public class DialingActivity : ActivityBase
    {
        /// <summary>
        /// Only stores the call settings. The state machine is built from them in Execute, so each
        /// run starts from these same values.
        /// </summary>
        public DialingActivity(WellKnownServices services, bool isAudioOnly, bool isMicMute, string userName, string destinationAddr, string regionName, Uri targetView, bool isVideoMute):
            base(services, null)
        {
            _userName = userName;
            _destinationAddr = destinationAddr;
            _targetView = targetView;
            _regionName = regionName;
            _isAudioOnly = isAudioOnly;
            _isMicMute = isMicMute;
            _isVideoMute = isVideoMute;

            // State keys that are absent from this table are ignored by _fsm_StateChangedEvent. To
            // react to another state, add its key and handler here.
            _fsmStateActions = new Dictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>>()
            {
                { "DialingState", OnDialingState },
                { "FinishedState", OnFinishedState },
            };
        }

        protected override void Dispose(bool disposing)
        {
            // This is the same lock the Execute task holds while it starts the first transition,
            // so teardown cannot interleave with that call. The Disposed check makes repeat calls
            // no-ops.
            lock ( _syncRoot )
            {
                if ( !Disposed )
                {
                    if ( _fsm != null )
                    {
                        _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                        _fsm.Dispose();
                        _fsm = null;
                    }
                    // Setting the event unblocks an Execute task that is still waiting. That task
                    // disposes the event through its own copy, so only the field is cleared here.
                    _completionEvent?.Set();
                    _completionEvent = null;

                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            PhoneCallStartInProgress.PublishEvent(true);
            PhoneDialingEnabled.PublishEvent(false);

            // A repeated Execute replaces the earlier machine. Unsubscribing first keeps late
            // state changes from the old machine out of this activity's handlers.
            if ( _fsm != null )
            {
                _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                _fsm.Dispose();
            }
            _fsm = new DialingFSM(_services.Dispatcher, _services.Logger, _services.AvPhone, _isAudioOnly, _isMicMute, _userName, _destinationAddr, _isVideoMute);
            _fsm.StateChangedEvent += _fsm_StateChangedEvent;
            _completionEvent = new ManualResetEvent(false);
            // The task captures a local copy because OnFinishedState and Dispose set the field to
            // null. Reading the field after the wait would give null.
            var completionEvent = _completionEvent;

            return Task.Run(() =>
            {
                lock ( _syncRoot )
                {
                    _fsm.TransitionTo("DialingState", null);
                }

                // The task finishes only when OnFinishedState or Dispose sets this event; otherwise
                // the task never completes.
                completionEvent.WaitOne();
                completionEvent.Dispose();
            });
        }

        private void _fsm_StateChangedEvent(object sender, EventArgs e)
        {
            var args = e as FsmStateChangedEventArgs;
            // Requires e to be FsmStateChangedEventArgs and dispatches on NewState.Key.
            if ( _fsmStateActions.ContainsKey(args.NewState.Key) )
            {
                _fsmStateActions[args.NewState.Key].Invoke(sender as IAsyncStateMachine, args);
            }
        }

        private void OnDialingState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            // Navigation happens only when DialingState is entered without error. An errored
            // DialingState does nothing in this handler.
            if ( !args.NewState.HasError )
            {
                NavigationParameters navParams = new NavigationParameters();
                navParams.Add("CONVERSATION", args.NewState.Data);

                // Queued through BeginInvoke, so RequestNavigate runs through _disp instead of on
                // the thread that raised the state change. When _disp is null, no navigation
                // happens. The state's Data is passed to the view as "CONVERSATION".
                _disp?.BeginInvoke(() =>
                {
                    _services.RegionManager.RequestNavigate(_regionName, _targetView, navParams);
                });
            }
        }

        private void OnFinishedState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneCallStartInProgress.PublishEvent(false);
            var error = sender.FailedState;
            // Dialing is re-enabled only when the call did not survive: the machine has a failed
            // state, there is no active conversation, or that conversation is Finished. For
            // example, a successful dial whose conversation is still live leaves dialing disabled
            // and publishes nothing more.
            if ( ( error != null ) || ( _services.AvPhone.ActiveConversation == null ) || ( _services.AvPhone.ActiveConversation.State == ConversationState.Finished ) )
            {
                PhoneDialingEnabled.PublishEvent(true);
                if ( error == null )
                {
                    ConversationFinishedState.PublishEvent(null);
                }
                else
                {
                    // A warning appears only when the error's Data holds an ICause under "Cause"
                    // that reports IsFailure. Any other error ends with dialing re-enabled and no
                    // message.
                    if ( error.Error.Data.Contains("Cause") )
                    {
                        var cause = error.Error.Data["Cause"] as ICause;
                        if ( ( cause != null ) && ( cause.IsFailure ) )
                        {
                            ShowWarning(cause.Message);
                        }
                    }
                }
            }

            // Runs on every finish, success or failure, so the machine stops raising events into
            // this activity.
            _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
            _fsm.Dispose();
            // Releases the waiting Execute task, which disposes the event after its wait.
            _completionEvent.Set();
            _completionEvent = null;
        }

        /// <summary>
        /// Kept apart from OnFinishedState, so the dialog's type is loaded only when a dialog is
        /// shown.
        /// </summary>
        private static void ShowWarning(string message)
        {
            ShowDialog.PublishRequest(new WarningDialogOptionsEx(message, null, true));
        }

        /// <summary>
        /// Replaced on each Execute and unsubscribed before it is disposed.
        /// </summary>
        private IAsyncStateMachine _fsm;
        private string _userName = String.Empty;
        private string _destinationAddr = String.Empty;
        private string _regionName = String.Empty;
        private bool _isAudioOnly;
        private bool _isMicMute;
        private bool _isVideoMute;
        private Uri _targetView;
        /// <summary>
        /// Created for each Execute and set once, by whichever of OnFinishedState or Dispose runs
        /// first.
        /// </summary>
        private ManualResetEvent _completionEvent = null;
        private IDictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>> _fsmStateActions;
    }
}

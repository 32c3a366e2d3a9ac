/*
 * Drives phone reconfiguration through an asynchronous state machine and publishes UI progress
 * events around it. The first activity only reconfigures. The second also places a call and
 * navigates a region to a view when the machine enters DialingState. Both publish "initialising"
 * and "dialing disabled" before starting the machine at PhoneReconfiguringState. Both unsubscribe
 * from and dispose the machine once FinishedState arrives. The dialing activity also returns a
 * task that stays pending until FinishedState or Dispose sets a ManualResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.FSM;
using RenlaVik.ConX.Model.Licensing;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Implements a phone re-configuration activity
    /// </summary>
    public class PhoneReconfigActivity : ActivityBase
    {
        /// <summary>
        /// Set to null only by Dispose. After that, Execute or the state handler would dereference
        /// null.
        /// </summary>
        IAsyncStateMachine _fsm;

        readonly PhoneMode _mode;

        /// <summary>
        /// The last FSM argument is true when there is no licensing service (`?.` yields null, `!`
        /// keeps it null, and `?? true` gives true) or when the license is not valid. It is false
        /// only for a valid license.
        /// </summary>
        public PhoneReconfigActivity(WellKnownServices services, PhoneMode mode) : base(services)
        {
            _mode = mode;
            // Build FSM
            _fsm = new PhoneReconfigFSM(_services.Dispatcher, _services.Logger, _services.AvPhone, _mode, !_services.LicensingService?.ValidationInfo.IsValid ?? true);
        }

        /// <summary>
        /// The Disposed check makes a second call do nothing. The handler is removed before the
        /// machine is disposed, so no state change arrives during teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                    _fsm.Dispose();
                    _fsm = null;
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// The returned task is the one from TransitionTo, so its meaning comes from the state
        /// machine and not from this activity.
        /// </summary>
        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            PhoneInintialisationProgress.PublishEvent(true);
            PhoneDialingEnabled.PublishEvent(false);
            // Subscribing before TransitionTo ensures a fast path to FinishedState is not missed.
            _fsm.StateChangedEvent += _fsm_StateChangedEvent;

            // Start the state machine and execute the first state - so all work is done in a managed state model.
            return _fsm.TransitionTo("PhoneReconfiguringState");
        }

        /// <summary>
        /// Every state except FinishedState is ignored. This handler is the only place where the
        /// progress and dialing events are reversed.
        /// </summary>
        void _fsm_StateChangedEvent(object sender, EventArgs e)
        {
            if ((e as FsmStateChangedEventArgs).NewState.Key != "FinishedState")
                return;
            lock (_syncRoot)
            {
                PhoneInintialisationProgress.PublishEvent(false);
                PhoneDialingEnabled.PublishEvent(true);
                // A non-null FailedState marks a failed run. The exception is shown only when its
                // Data holds an ICause under "Cause" whose IsFailure is true. Failures without
                // such a cause are not shown.
                IAsyncState Failed = (sender as IAsyncStateMachine).FailedState;
                if (Failed != null)
                {
                    if (Failed.Error.Data.Contains("Cause"))
                    {
                        ICause cause = Failed.Error.Data["Cause"] as ICause;
                        if (cause != null)
                        {
                            if (cause.IsFailure)
                                ExceptionShower.ShowException(Failed.Error);
                        }
                    }
                }
                // The machine is disposed here without nulling `_fsm`. A later Dispose still sees
                // the object and unsubscribes and disposes it again.
                _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
                _fsm.Dispose();
            }
        }
    }

    /// <summary>
    /// Implements a phone re-configuration activity
    /// </summary>
    public class PhoneReconfigAndDialingActivity : ActivityBase
    {
        IAsyncStateMachine _fsm;
        string _userName = string.Empty;
        string _destinationAddr = string.Empty;
        string _regionName = string.Empty;
        Uri _targetView;
        ManualResetEvent _completionEvent;
        readonly PhoneMode _mode;
        /// <summary>
        /// Maps a state key to its handler. Keys not in the map, such as PhoneReconfiguringState,
        /// are ignored by the state handler.
        /// </summary>
        readonly IDictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>> _fsmStateActions;
        bool _isVideoMute;

        /// <summary>
        /// isAudioOnly and isMicMute go only to the FSM, while the remaining arguments are kept for
        /// navigation and dialing. The licensing flag uses the same null-or-invalid rule as the
        /// reconfigure-only activity.
        /// </summary>
        public PhoneReconfigAndDialingActivity(WellKnownServices services, PhoneMode mode, bool isAudioOnly, bool isMicMute, string userName, string destinationAddr, string regionName, Uri targetView, bool isVideoMute) : base(services)
        {
            _userName = userName;
            _destinationAddr = destinationAddr;
            _targetView = targetView;
            _regionName = regionName;
            _mode = mode;
            _isVideoMute = isVideoMute;
            // Build FSM
            _fsm = new PhoneReconfigAndDialingFSM(_services.Dispatcher, _services.Logger, _services.AvPhone, _mode, isAudioOnly, isMicMute, _userName, _destinationAddr, !_services.LicensingService?.ValidationInfo.IsValid ?? true, _isVideoMute);

            _fsmStateActions = new Dictionary<string, Action<IAsyncStateMachine, FsmStateChangedEventArgs>>
            {
                { "DialingState", OnDialingState },
                { "FinishedState", OnFinishedState }
            };
        }

        /// <summary>
        /// Setting `_completionEvent` releases a task still blocked in Execute, so disposing the
        /// activity also ends that task.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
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
        /// Unlike the reconfigure-only activity, the returned task ignores the TransitionTo task
        /// and completes only when the completion event is set.
        /// </summary>
        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            PhoneInintialisationProgress.PublishEvent(true);
            PhoneDialingEnabled.PublishEvent(false);
            _fsm.StateChangedEvent += _fsm_StateChangedEvent;
            // Created per Execute call and set only in OnFinishedState or Dispose, so the returned task
            // stays unfinished until the machine reaches FinishedState or the activity is disposed.
            _completionEvent = new ManualResetEvent(false);
            // A local copy lets the task wait on and dispose this event even after OnFinishedState
            // or Dispose sets the field to null.
            ManualResetEvent completionEvent = _completionEvent;

            // Start the state machine and execute the first state - so all work is done in a managed state model.
            return System.Threading.Tasks.Task.Run(() =>
                {
                    // TransitionTo's own task is not awaited; only the start runs under the lock.
                    lock (_syncRoot)
                    {
                        _fsm.TransitionTo("PhoneReconfiguringState");
                    }
                    // Blocks a pool thread until OnFinishedState or Dispose sets the event; otherwise
                    // the task never completes.
                    completionEvent.WaitOne();
                    completionEvent.Dispose();
                }
            );
        }

        /// <summary>
        /// Dispatches under `_syncRoot`, so state handlers never run at the same time as Dispose or
        /// the start of the machine.
        /// </summary>
        void _fsm_StateChangedEvent(object sender, EventArgs e)
        {
            FsmStateChangedEventArgs args = e as FsmStateChangedEventArgs;
            lock (_syncRoot)
            {
                if (_fsmStateActions.ContainsKey(args.NewState.Key))
                {
                    _fsmStateActions[args.NewState.Key](sender as IAsyncStateMachine, args);
                }
            }
        }

        /// <summary>
        /// The new state's Data is passed as the "CONVERSATION" navigation parameter, so the target
        /// view gets whatever the DialingState carries.
        /// </summary>
        void OnDialingState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneInintialisationProgress.PublishEvent(false);
            PhoneCallStartInProgress.PublishEvent(true);
            Prism.Regions.NavigationParameters parameters = new Prism.Regions.NavigationParameters();
            parameters.Add("CONVERSATION", args.NewState.Data);
            _services.RegionManager.RequestNavigate(_regionName, _targetView, parameters);
        }

        /// <summary>
        /// Runs under the lock taken by the state handler. It needs `_completionEvent` to be
        /// non-null, which means Execute must have run and Dispose must not have.
        /// </summary>
        void OnFinishedState(IAsyncStateMachine sender, FsmStateChangedEventArgs args)
        {
            PhoneCallStartInProgress.PublishEvent(false);
            IAsyncState failed = sender.FailedState;
            // Either we have failed or the user has stopped dialing process before a call was established
            if (failed != null || (_services.AvPhone?.ActiveConversation == null || _services.AvPhone.ActiveConversation.State == ConversationState.Finished))
            {
                // On success with a live call, dialing stays disabled, since nothing here
                // publishes PhoneDialingEnabled(true).
                PhoneDialingEnabled.PublishEvent(true);
                if (failed == null)
                {
                    // Only the no-failure case (no call, or the call already finished) publishes
                    // ConversationFinishedState.
                    ConversationFinishedState.PublishEvent(null);
                }
                else
                {
                    if (failed.Error.Data.Contains("Cause"))
                    {
                        var cause = failed.Error.Data["Cause"];
                    }
                }
            }
            // As in the reconfigure-only activity, `_fsm` stays non-null after this, so a later
            // Dispose repeats the unsubscribe and dispose.
            _fsm.StateChangedEvent -= _fsm_StateChangedEvent;
            _fsm.Dispose();
            // The waiting task disposes the event once it is released.
            _completionEvent.Set();
            _completionEvent = null;
        }
    }
}

/*
 * Starts or continues sharing a monitor or an application window in the conversation that was
 * active at construction, and waits for the result. Execute subscribes to the conversation's
 * outgoing sharing-state and target-changed events. Then, on a pool thread, it registers the wait
 * key and calls the start action chosen by the target's type. The event handlers queue results
 * under that key, and DoCompletionOnEvent delivers each queued result to the callback. If the call
 * ends, or no conversation exists, the finished hook detaches the handlers and completes with no
 * data.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.DataSharing;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class DataSharingStartActivity : ConversationActivityBase
    {
        /// <summary>
        /// Maps each supported TargetType to its start routine; only Monitor and AppWindow have
        /// entries.
        /// </summary>
        private IDictionary<TargetType, Action<ITarget>> _startActions;
        const string DataSharingStartEventKey = "DataSharingStartEventKey";

        public DataSharingStartActivity(WellKnownServices services,
            Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
            // Captured once, so a conversation started later is not seen by this instance.
            _conversation = services.AvPhone.ActiveConversation;
            _startActions = new Dictionary<TargetType, Action<ITarget>>
            {
                {TargetType.Monitor, OnStarMonitor},
                {TargetType.AppWindow, OnStarApp}
            };
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    if (_conversation != null)
                    {
                        _conversation.OutgoingDataSharingStateChangedEvent -= _conversation_OutgoingDataSharingStateChangedEvent;
                        _conversation.DataSharingTargetChangedEvent -= _conversation_DataSharingTargetChangedEvent;
                        _conversation = null;
                    }
                    base.Dispose(disposing);
                }
            }
        }
        /// <summary>
        /// Subscribing happens on the caller's thread before the task starts. Either an
        /// active-state event or a target-changed event completes the wait.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            var target = param as ITarget;
            if (_conversation != null)
            {
                _conversation.OutgoingDataSharingStateChangedEvent += _conversation_OutgoingDataSharingStateChangedEvent;
                _conversation.DataSharingTargetChangedEvent += _conversation_DataSharingTargetChangedEvent;
            }
            return Task.Run(() =>
            {
                try
                {
                    RegistrCompletionEvent(DataSharingStartEventKey, new ManualResetEvent(false));
                    lock (_syncRoot)
                    {
                        // This check and the start run under _syncRoot, the same lock Dispose
                        // takes before clearing _conversation.
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            // A target type without an entry throws KeyNotFoundException, and a
                            // null target throws NullReferenceException; both end in the catch
                            // below.
                            _startActions[target.Type](target);
                        }
                    }

                    DoCompletionOnEvent(DataSharingStartEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception )
                {
                    // Every exception, including the TimeoutException from the wait, is replaced
                    // by one carrying the active-presentation-exists resource text, with null
                    // data. The original error is not passed to the callback.
                    ErrorHandler(new Exception(Resources.DVPR_ActivePresentationExists_Text), null, onComplete);
                }
            });
        }

        /// <summary>
        /// When sharing is already active it continues with the new target instead of starting a second share.
        /// </summary>
        private void OnStarMonitor(ITarget t)
        {
            if (_conversation.OutgoingDataSharingState == DataSharingState.Active)
            {
                _conversation.ContinueMonitorDataSharing(t);
            }
            else
            {
                _conversation.StartMonitorDataSharing(t);
            }
        }
        /// <summary>
        /// Makes the same active-or-start choice as OnStarMonitor, applied to application windows.
        /// </summary>
        private void OnStarApp(ITarget t)
        {
            if (_conversation.OutgoingDataSharingState == DataSharingState.Active)
            {
                _conversation.ContinueApplicationDataSharing(t);
            }
            else
            {
                _conversation.StartApplicationDataSharing(t);
            }
        }


        private void _conversation_OutgoingDataSharingStateChangedEvent(object sender, EventArgs e)
        {
            DataSharingStateChangedEventArgs args = e as DataSharingStateChangedEventArgs;
            // An active state carries the shared target as the result; an inactive state with a reason
            // code becomes an error whose data is the mapped cause.
            if (args.State == DataSharingState.Active && !Disposed)
            {
                // NOTE: do not remove event subscription to keep the maximum number of parameters. remove subscriptoin is in the method DoComplitActivityOnConversationFinished
                CompletionEventSetWithParams(DataSharingStartEventKey, null, args.Target);

            }
            else if (!Disposed && args.State == DataSharingState.Inactive && args.Code != MediaEngineLib.DVPresentationReasonCode.DVPR_Success)
            {
                ICause cause = PresentationReasonCodes.GetCause(args.Code);
                // Goes through CompletionEventSetWithLogError, so a debug line is written before
                // the error is queued.
                CompletionEventSetWithLogError(DataSharingStartEventKey, new Exception(cause.Message), cause);
            }
        }

        /// <summary>
        /// A target change counts as completion, and its raw EventArgs become the callback's data.
        /// </summary>
        private void _conversation_DataSharingTargetChangedEvent(object sender, EventArgs e)
        {
            CompletionEventSetWithParams(DataSharingStartEventKey, null, e);
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            if (_conversation != null)
            {
                _conversation.OutgoingDataSharingStateChangedEvent -= _conversation_OutgoingDataSharingStateChangedEvent;
                _conversation.DataSharingTargetChangedEvent -= _conversation_DataSharingTargetChangedEvent;
            }
            // Completes with a null exception and null data; with the handlers detached, no later
            // sharing event adds entries under this key.
            CompletionEventSetWithLogError(DataSharingStartEventKey, null, null);
        }
    }
}

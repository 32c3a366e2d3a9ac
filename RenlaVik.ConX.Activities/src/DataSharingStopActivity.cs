/*
 * Stops outgoing data sharing in the active conversation and completes when the conversation
 * reports the sharing state as Inactive. Execute subscribes to the state event on the caller's
 * thread. On a worker task it registers the handle and, under _syncRoot, does one of three things:
 * it takes the finished-conversation path, asks the conversation to stop, or, when sharing is not
 * active, queues the parameter as an immediate result. The handler and the finished path each
 * remove the subscription before queuing their result, and Dispose removes it as well.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class DataSharingStopActivity : ConversationActivityBase
    {
        const string DataSharingStopEventKey = "DataSharingStopEventKey";

        public DataSharingStopActivity(WellKnownServices services,
            Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
            _conversation = services.AvPhone.ActiveConversation;
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    if (_conversation != null)
                    {
                        _conversation.OutgoingDataSharingStateChangedEvent -= _conversation_DataSharingStateChangedEvent;
                        _conversation = null;
                    }
                    base.Dispose(disposing);
                }
            }
        }
        /// <summary>
        /// Replaces the constructor callback with this call's callback, which may be null.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            _onComplete= onComplete;
            // The subscription is made before the task starts, so an Inactive change raised while
            // StopDataSharing runs is not missed.
            if (_conversation != null)
                _conversation.OutgoingDataSharingStateChangedEvent += _conversation_DataSharingStateChangedEvent;
            return Task.Run(() =>
            {
                try
                {
                    RegistrCompletionEvent(DataSharingStopEventKey, new ManualResetEvent(false));
                    lock (_syncRoot)
                    {
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else if (_conversation.OutgoingDataSharingState == DataSharingState.Active ||
                            _conversation.OutgoingDataSharingState == DataSharingState.Active)
                        {
                            // Nothing is queued here. The wait below completes only when an
                            // Inactive event arrives, or it throws after 30000 ms.
                            _conversation.StopDataSharing();
                        }
                        else
                        {
                            CompletionEventSetWithParams(DataSharingStopEventKey, null, param);
                        }
                    }

                    DoCompletionOnEvent(DataSharingStopEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception ex)
                {
                    // Unlike the other activities, this error carries null data rather than the
                    // parameter.
                    ErrorHandler(ex, null, onComplete);
                }
            });
        }

        private void _conversation_DataSharingStateChangedEvent(object sender, EventArgs e)
        {
            var args = e as DataSharingStateChangedEventArgs;
            if (args.State == DataSharingState.Inactive)
            {
                (sender as IAvConversation).OutgoingDataSharingStateChangedEvent -= _conversation_DataSharingStateChangedEvent;
                // The result is the event's target. After Dispose the handler still unsubscribes,
                // but it queues nothing, because Dispose has cleared the dictionaries.
                if (!Disposed) 
                {
                    CompletionEventSetWithParams(DataSharingStopEventKey, null, args.Target);
                }

            }
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            if (_conversation != null)
                _conversation.OutgoingDataSharingStateChangedEvent -= _conversation_DataSharingStateChangedEvent;
            CompletionEventSetWithParams(DataSharingStopEventKey, null, null);
        }
    }
}

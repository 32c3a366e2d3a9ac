/*
 * Turns the data-sharing video layout on or off for the conversation captured at construction,
 * completing through a keyed wait. Turning on creates a 320×240 D3D texture target through the
 * services dispatcher and assigns it to the conversation. When that target reports it is attached,
 * the texture is published as DataSharingVideoSourceReady and the activity completes with true.
 * Turning off, a finished conversation, or a switch to another sink view model all complete with
 * false. Dispose and the finished path detach the attach handler from whatever target the
 * conversation holds.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Prism.Events;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class TurnDataSharingVideoLayoutActivity : ConversationActivityBase
    {
        #region constrants
        private const string TurnDataSharingVideoLayoutActivityEventKey = "TurnDataSharingVideoLayoutActivityEventKey";
        #endregion constrants

        #region constructors
        public TurnDataSharingVideoLayoutActivity(WellKnownServices services) : base(services, null)
        {
            // Captured once here; Execute and TurnON act on this conversation even if another
            // becomes active later.
            _conversation = services.AvPhone.ActiveConversation;
        }
        #endregion constructors

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (_conversation?.DataSharingVideoTarget != null)
                {
                    _conversation.DataSharingVideoTarget.AttachedEvent -= Target_AttachedEvent;
                }

                // Removes the sink-change listener that Execute added, so a disposed activity no
                // longer receives those events.
                UnsubscribeFromCancellationEvents();

                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            var info = param as VideoLayoutInfo;
            return Task.Run(() =>
            {
                try
                {
                    RegistrCompletionEvent(TurnDataSharingVideoLayoutActivityEventKey, new ManualResetEvent(false));
                    // Subscribed after the key is registered, so a sink change arriving
                    // immediately can still signal it and end the wait with false.
                    SubscribeToCancellationEvents();

                    if (_conversation == null || _conversation.State == ConversationState.Finished)
                    {
                        ComplitActivityOnConversationFinished();
                    }
                    else if (info.IsTurnedOn)
                    {
                        // TurnON only hands work to the dispatcher and returns. The result arrives
                        // later through Target_AttachedEvent or the error path, while Execute
                        // waits below.
                        TurnON(info);
                    }
                    else
                    {
                        // Turning the layout off prepares no surface and completes with false.
                        CompletionEventSetWithParams(TurnDataSharingVideoLayoutActivityEventKey, null, false);
                    }

                    DoCompletionOnEvent(TurnDataSharingVideoLayoutActivityEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        protected void TurnON(VideoLayoutInfo info)
        {
            var dispatcher = new Dispatcher(_services.Dispatcher);
            // The texture is created inside the dispatched delegate, so failures there are caught
            // inside it and signal the key with the error. Execute's catch cannot see them.
            dispatcher.BeginInvoke<VideoLayoutInfo>((layoutInfo) =>
            {
                try
                {
                    var target = _services.AvPhone.VideoTargetFactory.CreateD3DTextureTarget(320, 240);
                    // The handler is attached before the target is assigned to the conversation,
                    // so an attach raised by that assignment is not missed.
                    target.AttachedEvent += Target_AttachedEvent;
                    _conversation.DataSharingVideoTarget = target;
                }
                catch (Exception ex)
                {
                    CompletionEventSetWithLogError(TurnDataSharingVideoLayoutActivityEventKey, ex, layoutInfo);
                }
            }, info);
        }

        private void Target_AttachedEvent(object sender, EventArgs e)
        {
            try
            {
                (sender as Model.IAvD3DTexture).AttachedEvent -= Target_AttachedEvent;
                EventBase<DataSharingVideoSourceReady, Model.IAvD3DTexture>.PublishEvent(sender as Model.IAvD3DTexture);
                CompletionEventSetWithParams(TurnDataSharingVideoLayoutActivityEventKey, null, true);
            }
            catch (Exception ex)
            {
                // Even on failure the result passed alongside the error is true.
                CompletionEventSetWithLogError(TurnDataSharingVideoLayoutActivityEventKey, ex, true);
            }
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            if (_conversation?.DataSharingVideoTarget != null)
            {
                _conversation.DataSharingVideoTarget.AttachedEvent -= Target_AttachedEvent;
            }

            CompletionEventSetWithParams(TurnDataSharingVideoLayoutActivityEventKey, null, false);
        }

        private void SubscribeToCancellationEvents()
        {
            // Handlers are delivered on the UI thread through Prism's ThreadOption.
            EventBase<SinkViewModelChanged, string>.SubscribeTo(OnEvent_SinkViewModelChanged, ThreadOption.UIThread);
        }

        private void UnsubscribeFromCancellationEvents()
        {
            EventBase<SinkViewModelChanged, string>.UnsubscribeFrom(OnEvent_SinkViewModelChanged);
        }

        private void OnEvent_SinkViewModelChanged(object obj)
        {
            var objStr = obj as string;
            // Null or non-string payloads are ignored, as is the data-sharing sink itself. For
            // example, "DataSharingVideoSinkViewModel" keeps the activity waiting, while any other
            // name cancels it with false.
            if (objStr != null && objStr != "DataSharingVideoSinkViewModel")
            {
                CompletionEventSetWithParams(TurnDataSharingVideoLayoutActivityEventKey, null, false);
            }
        }
    }
}

/*
 * Answers an incoming call and, once it starts connecting, navigates a region to a target view.
 * Execute takes the mute, camera and audio-only choices from a ConversationAcceptActivityParams,
 * subscribes to state changes and then calls Accept. The handler maps the Connecting and Finished
 * states to actions, and each action unsubscribes, so only the first of them runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class ConversationAcceptActivity : ActivityBase
    {
        public ConversationAcceptActivity(WellKnownServices services, IAvConversation conversation = null) : base(services) 
        {
            _regionName = string.Empty;
            // With no conversation given, the phone's active conversation at construction time is
            // answered; if that is null, Execute does nothing.
            _conversation = conversation ?? services.AvPhone.ActiveConversation;
            // Only these two states have actions; every other state change is ignored by the
            // handler.
            _conversationStateActions = new Dictionary<ConversationState, Action<ConversationState, MediaEngineLib.DVCallReasonCode>>
            {
                {ConversationState.Connecting, (s,r) => OnConversationConnecting(s,r) },
                {ConversationState.Finished, (s,r) => OnConversationFinished(s,r) }
            };
        }

        /// <summary>
        /// The Disposed check makes a repeat call do nothing, and the lock keeps it from
        /// interleaving with Execute's subscribe-and-accept.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    if (_conversation != null)
                    {
                        _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
                    }
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            ConversationAcceptActivityParams conversationAcceptActivityParams;
            conversationAcceptActivityParams = param as ConversationAcceptActivityParams;
            // A missing or wrongly typed parameter throws here, synchronously and before any task
            // starts, so the caller sees it directly rather than through the task or onComplete.
            if(conversationAcceptActivityParams == null)
            {
                throw new ArgumentException();
            }
            
            _regionName = conversationAcceptActivityParams.RegionName;
            _targetView = conversationAcceptActivityParams.TargetView;

            

            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        if (_conversation != null)
                        {
                            // Subscribing before Accept keeps a state change raised during Accept
                            // from being missed.
                            _conversation.StateChangedEvent += _conversation_StateChangedEvent;
                            _conversation.MicMute = conversationAcceptActivityParams.IsMicMuted;

                            // The start-with-video-muted setting and the current camera mute both
                            // take the same IsCamMuted flag.
                            _conversation.StartCallsWithVideoMuteOn = conversationAcceptActivityParams.IsCamMuted;
                            _conversation.CamMute = conversationAcceptActivityParams.IsCamMuted;

                            _conversation.Accept(conversationAcceptActivityParams.IsAudioOnly);
                        }
                    }
                }

                catch (Exception ex)
                {
                    // onComplete is reached only here, on failure; success leads instead to
                    // navigation or the finished event.
                    ErrorHandler(ex, _conversation, onComplete);
                }
            });
        }

        private void _conversation_StateChangedEvent(object sender, EventArgs e)
        {
            var args = e as ConversationStateChangedEventArgs;

            if (_conversationStateActions.ContainsKey(args.State))
            {
                _conversationStateActions[args.State](args.State, args.Code);
            }
        }

        private void OnConversationConnecting(ConversationState state, MediaEngineLib.DVCallReasonCode code)
        {
            // Unsubscribing here means a later Finished state is no longer seen, so the finished
            // event is published only if the call ends before it reaches Connecting.
            _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
            // Navigation is posted through _disp when it is set and skipped when it is null.
            _disp?.BeginInvoke(new Action(() =>
           {
               _services.RegionManager.RequestNavigate(_regionName, _targetView);
           }));
        }

        private void OnConversationFinished(ConversationState state, MediaEngineLib.DVCallReasonCode code)
        {
            _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
            Infrastructure.Events.ConversationFinishedState.PublishEvent(null);
        }

        private string _regionName;
        private Uri _targetView;
        private readonly IDictionary<ConversationState, Action<ConversationState, MediaEngineLib.DVCallReasonCode>> _conversationStateActions;
    }

}

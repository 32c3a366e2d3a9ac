/*
 * Relays notifications from one audio/video conversation onto the application's event and request
 * buses, so other parts can react without holding the conversation. The constructor picks the
 * conversation and builds lookup tables that map conversation and data-sharing states to handlers.
 * Nothing is attached until Execute runs. Execute publishes a snapshot of the current duration,
 * state and video, then subscribes to conversation, phone, feedback-toggle and power events. Most
 * handlers forward their payload unchanged. The finished-state handler uses two flags, set by the
 * power-mode and feedback-toggle handlers, to decide which dialog, if any, to show before
 * announcing the end.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using Microsoft.Win32;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public partial class ConversationStateTrackingActivity : ActivityBase
    {
        /// <summary>
        /// When no conversation is passed, the phone's active conversation at construction time is
        /// used. That may itself be null, in which case Execute attaches nothing.
        /// </summary>
        public ConversationStateTrackingActivity(WellKnownServices services, IAvConversation conversation = null)
          : base(services, null)
        {
            this._conversation = conversation ?? services.AvPhone.ActiveConversation;
            // The outgoing and incoming data-sharing tables each cover the four DataSharingState
            // values listed. The sharing handlers index these tables directly, so a state not
            // listed here would throw KeyNotFoundException.
            this._dsOutgoingStateActions = new Dictionary<DataSharingState, Action<DataSharingStateChangedEventArgs>>()
      {
        {
          DataSharingState.Inactive,
          new Action<DataSharingStateChangedEventArgs>(this.OnOutgoingDataSharingInactiveState)
        },
        {
          DataSharingState.Active,
          new Action<DataSharingStateChangedEventArgs>(this.OnOutgoingDataSharingActiveState)
        },
        {
          DataSharingState.Starting,
          new Action<DataSharingStateChangedEventArgs>(this.OnOutgoingDataSharingStartingState)
        },
        {
          DataSharingState.Stopping,
          new Action<DataSharingStateChangedEventArgs>(this.OnOutgoingDataSharingStoppingState)
        }
      };
            this._dsIncomingStateActions = new Dictionary<DataSharingState, Action<DataSharingStateChangedEventArgs>>()
      {
        {
          DataSharingState.Inactive,
          new Action<DataSharingStateChangedEventArgs>(this.OnIncomingDataSharingInactiveState)
        },
        {
          DataSharingState.Active,
          new Action<DataSharingStateChangedEventArgs>(this.OnIncomingDataSharingActiveState)
        },
        {
          DataSharingState.Starting,
          new Action<DataSharingStateChangedEventArgs>(this.OnIncomingDataSharingStartingState)
        },
        {
          DataSharingState.Stopping,
          new Action<DataSharingStateChangedEventArgs>(this.OnIncomingDataSharingStoppingState)
        }
      };
            // Only these five states have handlers. _conversation_StateChangedEvent checks
            // ContainsKey and silently ignores any other state value.
            this._conversationStateActions = new Dictionary<ConversationState, Action<IAvConversation, ConversationStateChangedEventArgs>>()
      {
        {
          ConversationState.Connecting,
          new Action<IAvConversation, ConversationStateChangedEventArgs>(this.OnConversationConnectingState)
        },
        {
          ConversationState.Established,
          new Action<IAvConversation, ConversationStateChangedEventArgs>(this.OnConversationEstablishedState)
        },
        {
          ConversationState.Escalating,
          new Action<IAvConversation, ConversationStateChangedEventArgs>(this.OnConversationEscalatingState)
        },
        {
          ConversationState.ActiveConference,
          new Action<IAvConversation, ConversationStateChangedEventArgs>(this.OnConversationActiveConferenceState)
        },
        {
          ConversationState.Finished,
          new Action<IAvConversation, ConversationStateChangedEventArgs>(this.OnConversationFinishedState)
        }
      };
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed guard keeps a second Dispose call from repeating cleanup and the
            // request unsubscribe.
            if (!this.Disposed)
            {
                // Runs while _conversation is still set, before the reference is cleared on the
                // next line.
                this.EventHandlers_Cleanup();
                this._conversation = (IAvConversation)null;
                // Undoes the feedback-toggle subscription made in Execute.
                RequestBase<ConversationFinished_TurnFeedbackDialog, bool>.UnsubscribeFrom(new Action<bool>(this.OnRequest_TurnFeedbackDialog));
                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Without a conversation nothing is subscribed. Every path of this method returns null
            // instead of a Task.
            if (this._conversation == null)
                return (Task)null;
            // Duration ticks are attached before the Finished early return below, so they stay
            // attached even when the other handlers are never added.
            this._conversation.CallDurationChangedEvent += new EventHandler(this._conversation_CallDurationChangedEvent);
            // Resets listeners' duration display to zero, in the same (hh:mm:ss) shape that the
            // duration handler produces.
            EventBase<ConversationDurationChanged, string>.PublishEvent("(00:00:00)");
            // The extended-state and incoming-text snapshots are published up front only for a
            // conversation that has already ended.
            if (this._conversation.StateEx == ConversationStateEx.EndedEx)
            {
                EventBase<ConversationStateExChanged, IAvConversation>.PublishEvent(this._conversation);
                EventBase<InTextStateChanged, bool>.PublishEvent(this._conversation.HasInText);
            }
            // Replays the current state for listeners that missed the transition, because the
            // state handlers are attached only afterwards. Connecting and any other unlisted state
            // publish nothing here.
            switch (this._conversation.State)
            {
                case ConversationState.Established:
                    EventBase<ConversationCallEstablishedState, IAvConversation>.PublishEvent(this._conversation);
                    this._services.Logger.Warning("!! Already in ConversationState.Established");
                    break;
                case ConversationState.Escalating:
                    // Neither the escalating handler nor the conference handler reads its args, so
                    // null is passed.
                    this.OnConversationEscalatingState(this._conversation, (ConversationStateChangedEventArgs)null);
                    this._services.Logger.Warning("!! Already in ConversationState.Escalating");
                    break;
                case ConversationState.ActiveConference:
                    this.OnConversationActiveConferenceState(this._conversation, (ConversationStateChangedEventArgs)null);
                    this._services.Logger.Warning("!! Already in ConversationState.ActiveConference");
                    break;
                // A finished conversation publishes the finished event with no cause and returns
                // before any other subscription. No warning or feedback dialog is shown on this
                // path.
                case ConversationState.Finished:
                    EventBase<ConversationFinishedState, ICause>.PublishEvent((ICause)null);
                    return (Task)null;
            }
            this._conversation.StateChangedEvent += new EventHandler(this._conversation_StateChangedEvent);
            this._conversation.StateExChangedEvent += new EventHandler(this._conversation_StateExChangedEvent);
            this._conversation.DataSharingTargetChangedEvent += new EventHandler(this._conversation_DataSharingTargetChangedEvent);
            this._conversation.OutgoingDataSharingStateChangedEvent += new EventHandler(this._conversation_OutgoingDataSharingStateChangedEvent);
            this._conversation.IncomingDataSharingStateChangedEvent += new EventHandler(this._conversation_IncomingDataSharingStateChangedEvent);
            this._conversation.IncomingMsgEvent += new EventHandler(this._conversation_IncomingMsgEvent);
            this._conversation.EditMsgEvent += new EventHandler(this._conversation_EditMsgEvent);
            this._conversation.OutVideoStateChangedEvent += new EventHandler(this._conversation_OutVideoStateChangedEvent);
            this._conversation.InVideoStateChangedEvent += new EventHandler(this._conversation_InVideoStateChangedEvent);
            this._conversation.InTextStateChangedEvent += new EventHandler(this._conversation_InTextStateChangedEvent);
            this._conversation.MuteAllChangedEvent += new EventHandler(this._conversation_MuteAllChangedEvent);
            this._conversation.LockChangedEvent += new EventHandler(this._conversation_LockChangedEvent);
            this._conversation.PendingUserActionEvent += new EventHandler(this._conversation_PendingUserActionEvent);
            this._conversation.ParticipantLeaveConferenceEvent += new EventHandler(this._conversation_ParticipantLeaveConferenceEvent);
            this._conversation.UserActionCompleteEvent += new EventHandler(this._conversation_UserActionCompleteEvent);
            this._conversation.PresenterChangedEvent += new EventHandler(this._conversation_PresenterChangedEvent);
            this._conversation.StatsReportUpdatedEvent += this._conversation_StatsReportUpdatedEvent;
            this._conversation.MicUnmuteParticipantByHostEvent += new EventHandler(this._conversation_UnmuteParticipantMicrophoneEvent);
            this._conversation.MicMuteParticipantByHostEvent += new EventHandler(_conversation_MicMuteParticipantByHostEvent);
            // Recording changes come from the phone, not from the conversation.
            this._services.AvPhone.RecordingStateChangedEvent += new EventHandler(this.AvPhone_RecordingStateChangedEvent);
            // Feedback-dialog toggles are delivered on the UI thread and set _isFeedbackDialogOn,
            // which OnConversationFinishedState reads.
            RequestBase<ConversationFinished_TurnFeedbackDialog, bool>.SubscribeTo(new Action<bool>(this.OnRequest_TurnFeedbackDialog), ThreadOption.UIThread);
            // Power events feed _isSleepReason, so a drop caused by suspend is not reported as a
            // warning.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);
            // Video snapshots and mic-state forwarding are set up only when this is the phone's
            // current active conversation. For any other conversation, mic changes are never
            // published.
            if (this._conversation == this._services.AvPhone.ActiveConversation)
            {
                EventBase<OutVideoStateChanged, bool>.PublishEvent(this._conversation.HasOutVideo);
                EventBase<InVideoStateChanged, bool>.PublishEvent(this._conversation.HasInVideo);
                this._conversation.MicStateChangedEvent += new EventHandler(this._conversation_MicStateChangedEvent);
            }
            return (Task)null;
        }

        private void _conversation_UnmuteParticipantMicrophoneEvent(object sender, EventArgs e)
        {
            EventBase<MicUnmuteParticipantByHost, object>.PublishEvent(null);
        }
        private void _conversation_MicMuteParticipantByHostEvent(object sender, EventArgs e)
        {
            EventBase<MicMuteParticipantByHost, object>.PublishEvent(null);
        }

        /// <summary>
        /// Only Suspend sets the flag, and resuming does not clear it. It is cleared at the end of
        /// OnConversationFinishedState.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode != PowerModes.Suspend)
                return;
            this._isSleepReason = true;
        }

        private void _conversation_StatsReportUpdatedEvent(object sender, EventArgs e)
        {
            // The as cast yields null for args of another type, and that null is what gets
            // published.
            EventBase<StatsReportUpdated, StatsReportUpdatedEventArgs>.PublishEvent(e as StatsReportUpdatedEventArgs);
        }

        /// <summary>
        /// Every recording change also requests that the DTMF keypad be hidden.
        /// </summary>
        private void AvPhone_RecordingStateChangedEvent(object sender, EventArgs e)
        {
            EventBase<RecordingStateChanged, object>.PublishEvent(e);
            RequestBase<DTMFKeypad_Turn, object>.PublishRequest(false);
        }

        /// <summary>
        /// For an auto-attendant call, the DTMF keypad is shown for the pending input. Otherwise a
        /// PIN dialog opens and the keypad is hidden. The check uses the phone's active
        /// conversation, not the sender.
        /// </summary>
        private void _conversation_PendingUserActionEvent(object sender, EventArgs e)
        {
            if (this._services.AvPhone?.ActiveConversation != null && this._services.AvPhone.ActiveConversation.IsAutoAttendant())
            {
                RequestBase<DTMFKeypad_Turn, object>.PublishRequest(true);
            }
            else
            {
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest((IDialogOptionsEx)new PinDialogOptions((Action)null));
                RequestBase<DTMFKeypad_Turn, object>.PublishRequest(false);
            }
        }

        /// <summary>
        /// A failed action reopens the PIN dialog and hides the keypad. Success, or args that are
        /// not UserActionCompletedEventArgs, closes the current dialog instead.
        /// </summary>
        private void _conversation_UserActionCompleteEvent(object sender, EventArgs e)
        {
            UserActionCompletedEventArgs actionCompletedEventArgs = e as UserActionCompletedEventArgs;
            if (actionCompletedEventArgs != null && !actionCompletedEventArgs.IsSucceeded)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest((IDialogOptionsEx)new PinDialogOptions((Action)null));
                RequestBase<DTMFKeypad_Turn, object>.PublishRequest(false);
            }
            else
                RequestBase<Dialog_Close, object>.PublishRequest(null);
        }

        private void _conversation_EditMsgEvent(object sender, EventArgs e)
        {
            EventBase<EditMsg, TextMessageEditEventArgs>.PublishEvent(e as TextMessageEditEventArgs);
        }

        private void _conversation_LockChangedEvent(object sender, EventArgs e)
        {
            // Expects ConversationLockChangedEventArgs. Args of any other type make the as cast
            // null, and reading NewValue then throws NullReferenceException.
            EventBase<ConversationLockChanged, bool>.PublishEvent((e as ConversationLockChangedEventArgs).NewValue);
        }

        private void _conversation_MuteAllChangedEvent(object sender, EventArgs e)
        {
            // Same pattern as the lock handler: args of another type throw when NewValue is read.
            EventBase<ConversationMuteAllChanged, bool>.PublishEvent((e as ConversationMuteAllChangedEventArgs).NewValue);
        }

        /// <summary>
        /// Looks up the new state in the conversation-state table and passes the sender, not
        /// _conversation, to the matching handler. States without an entry are dropped.
        /// </summary>
        private void _conversation_StateChangedEvent(object sender, EventArgs e)
        {
            ConversationStateChangedEventArgs state = e as ConversationStateChangedEventArgs;
            if (!this._conversationStateActions.ContainsKey(state.State))
                return;
            this._conversationStateActions[state.State].Invoke(sender as IAvConversation, state);
        }

        private void OnConversationConnectingState(IAvConversation conf, ConversationStateChangedEventArgs e)
        {
            // Only the connecting handler checks for a null conversation, which occurs when the
            // sender is not an IAvConversation.
            if (conf == null)
                return;
            EventBase<ConversationConnectingState, IAvConversation>.PublishEvent(conf);
        }

        private void OnConversationEstablishedState(IAvConversation conf, ConversationStateChangedEventArgs e)
        {
            EventBase<ConversationCallEstablishedState, IAvConversation>.PublishEvent(conf);
        }

        private void OnConversationEscalatingState(IAvConversation conf, ConversationStateChangedEventArgs e)
        {
            EventBase<ConversationEscalatingState, IAvConversation>.PublishEvent(conf);
        }

        /// <summary>
        /// Reads e.Code directly, so it expects real state-change args. Execute's replay never
        /// routes Finished here.
        /// </summary>
        private void OnConversationFinishedState(IAvConversation conf, ConversationStateChangedEventArgs e)
        {
            // Video-sink cleanup is requested only once the phone has no active conversation left.
            if (!this._services.AvPhone.HasActiveConversation())
                RequestBase<Conversation_CleanupVideoSink, object>.PublishRequest(null);
            // A nonzero reason code shows a warning with the cause message, except
            // DVCRC_NoConnection after a suspend. For example, NoConnection with _isSleepReason
            // true skips the warning and falls through to the feedback or plain path. Each dialog
            // gets a callback that publishes ConversationFinishedState, instead of publishing it
            // directly.
            if ((int)e.Code != 0 && (!this._isSleepReason || e.Code != MediaEngineLib.DVCallReasonCode.DVCRC_NoConnection))
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest((IDialogOptionsEx)new WarningDialogOptionsEx(CallReasonCodes.GetCause(e.Code, e.ResultCode, e.InviteWarningMessage, e.InviteWarningCode, PhoneMode.VideoAndShare).Message, (Action)(() => EventBase<ConversationFinishedState, ICause>.PublishEvent((ICause)null)), true));
            else if (this._isFeedbackDialogOn)
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest((IDialogOptionsEx)new FeedbackDialogOptionsEx((Action)(() => EventBase<ConversationFinishedState, ICause>.PublishEvent((ICause)null))));
            else
                EventBase<ConversationFinishedState, ICause>.PublishEvent((ICause)null);
            // Releases the self-view target of this activity's own conversation, not the sender's.
            this._services.AvPhone.ReleasePreviewVideoTarget(this._conversation.SelfViewVideoTargetKey);
            // Clears the suspend flag so it affects only the call that just ended.
            this._isSleepReason = false;
        }

        private void _conversation_MicStateChangedEvent(object sender, EventArgs e)
        {
            EventBase<MicStateChanged, bool>.PublishEvent((e as MicStateChangedEventArgs).IsMicMuted);
        }

        private void _conversation_OutVideoStateChangedEvent(object sender, EventArgs e)
        {
            EventBase<OutVideoStateChanged, bool>.PublishEvent((e as ConversationVideoStateChangedEventArgs).HasVideo);
        }

        private void _conversation_InVideoStateChangedEvent(object sender, EventArgs e)
        {
            EventBase<InVideoStateChanged, bool>.PublishEvent((e as ConversationVideoStateChangedEventArgs).HasVideo);
        }

        private void _conversation_InTextStateChangedEvent(object sender, EventArgs e)
        {
            EventBase<InTextStateChanged, bool>.PublishEvent((e as ConversationTextStateChangedEventArgs).HasText);
        }

        private void _conversation_StateExChangedEvent(object sender, EventArgs e)
        {
            EventBase<ConversationStateExChanged, IAvConversation>.PublishEvent(sender as IAvConversation);
        }

        private void _conversation_CallDurationChangedEvent(object sender, EventArgs e)
        {
            CallDurationChangedEventArgs durationChangedEventArgs = e as CallDurationChangedEventArgs;
            // Formats the TimeSpan with escaped colons. For example, 1 h 5 min 9 s gives
            // (01:05:09). hh is the hour component only, so days are not shown.
            EventBase<ConversationDurationChanged, string>.PublishEvent(string.Format("({0:hh\\:mm\\:ss})", (object)durationChangedEventArgs.Time));
        }

        private void _conversation_DataSharingTargetChangedEvent(object sender, EventArgs e)
        {
            EventBase<DataSharingTargetChanged, DataSharingTargetChangedEventArgs>.PublishEvent(e as DataSharingTargetChangedEventArgs);
        }

        private void _conversation_IncomingDataSharingStateChangedEvent(object sender, EventArgs e)
        {
            // Indexes the incoming table directly. Null args, or a state missing from the table,
            // throw.
            this._dsIncomingStateActions[(e as DataSharingStateChangedEventArgs).State](e as DataSharingStateChangedEventArgs);
        }

        private void _conversation_OutgoingDataSharingStateChangedEvent(object sender, EventArgs e)
        {
            // Same direct lookup against the outgoing table, with the same throwing behaviour for
            // null args or an unlisted state.
            this._dsOutgoingStateActions[(e as DataSharingStateChangedEventArgs).State](e as DataSharingStateChangedEventArgs);
        }

        private void _conversation_IncomingMsgEvent(object sender, EventArgs e)
        {
            EventBase<IncomingMsg, TextMessageReceivedEventArgs>.PublishEvent(e as TextMessageReceivedEventArgs);
        }

        private void OnOutgoingDataSharingStoppingState(DataSharingStateChangedEventArgs e)
        {
            EventBase<OutgoingDataSharingStopping, object>.PublishEvent(null);
        }

        private void OnOutgoingDataSharingStartingState(DataSharingStateChangedEventArgs e)
        {
            EventBase<OutgoingDataSharingStarting, object>.PublishEvent(null);
        }

        private void OnOutgoingDataSharingInactiveState(DataSharingStateChangedEventArgs e)
        {
            // The outgoing stopped and started events carry the sharing target. The starting and
            // stopping events carry nothing.
            EventBase<OutgoingDataSharingStopped, object>.PublishEvent((object)e.Target);
        }

        private void OnOutgoingDataSharingActiveState(DataSharingStateChangedEventArgs e)
        {
            EventBase<OutgoingDataSharingStarted, object>.PublishEvent((object)e.Target);
        }

        private void OnIncomingDataSharingInactiveState(DataSharingStateChangedEventArgs e)
        {
            EventBase<IncomingDataSharingStopped, object>.PublishEvent(null);
        }

        private void OnIncomingDataSharingActiveState(DataSharingStateChangedEventArgs e)
        {
            // Publishes null rather than e, so subscribers receive no details about the incoming
            // share. The starting handler below does the same.
            EventBase<IncomingDataSharingStarted, DataSharingStateChangedEventArgs>.PublishEvent((DataSharingStateChangedEventArgs)null);
        }

        private void OnIncomingDataSharingStartingState(DataSharingStateChangedEventArgs e)
        {
            EventBase<IncomingDataSharingStarting, DataSharingStateChangedEventArgs>.PublishEvent((DataSharingStateChangedEventArgs)null);
        }

        private void OnIncomingDataSharingStoppingState(DataSharingStateChangedEventArgs e)
        {
            EventBase<IncomingDataSharingStopping, object>.PublishEvent(null);
        }

        private void _conversation_PresenterChangedEvent(object sender, EventArgs e)
        {
            EventBase<DataSharingPresenterChanged, object>.PublishEvent((object)e);
        }

        /// <summary>
        /// Forwards only the new lock value, dropping the sender and the reason code.
        /// </summary>
        private void LowLevelConference_ConferenceLockChangedEvent(MediaEngineLib.Conference sender, bool newLockValue, MediaEngineLib.DVConferenceControlReasonCode reasonCode)
        {
            EventBase<ConversationLockChanged, bool>.PublishEvent(newLockValue);
        }

        /// <summary>
        /// Set through the feedback-toggle request. It decides whether an ordinary hang-up shows
        /// the feedback dialog or just publishes the finished event.
        /// </summary>
        private void OnRequest_TurnFeedbackDialog(bool isOn)
        {
            this._isFeedbackDialogOn = isOn;
        }

        private void _conversation_ParticipantLeaveConferenceEvent(object sender, EventArgs e)
        {
            // Reacts only when the local user leaves. MeetingEnded fires if the sender
            // conversation then reports zero connected participants. A null list, or a sender that
            // is not a conversation, publishes nothing.
            if ((e as ParticipantLeaveConferenceEventArgs).Participant.IsSelf)
            {
                IList<IAvParticipant> list = (sender as IAvConversation)?.ConnectedParticipants;
                if (list != null && list.Count == 0)
                    EventBase<MeetingEnded, object>.PublishEvent(null);
            }
        }
    }
}

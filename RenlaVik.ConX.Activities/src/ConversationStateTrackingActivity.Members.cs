/*
 * Holds ConversationStateTrackingActivity's maps from state to handler and its two flags. It
 * republishes the active-conference state through EventBase, and detaches every conversation,
 * AvPhone and power-mode handler in one place.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of ConversationStateTrackingActivity: its handler maps and flags, the conference
    /// state it republishes, and the unhooking of everything Execute hooked.
    /// </summary>
    public partial class ConversationStateTrackingActivity
    {
        /// <summary>
        /// The field is readonly, so the map reference is fixed once the object is built, though
        /// its entries can still change; outgoing and incoming sharing states have separate maps.
        /// </summary>
        private readonly IDictionary<DataSharingState, Action<DataSharingStateChangedEventArgs>> _dsOutgoingStateActions;
        private readonly IDictionary<DataSharingState, Action<DataSharingStateChangedEventArgs>> _dsIncomingStateActions;
        /// <summary>
        /// Its handler shape matches OnConversationActiveConferenceState below, so that method can
        /// be stored as a value here.
        /// </summary>
        private readonly IDictionary<ConversationState, Action<IAvConversation, ConversationStateChangedEventArgs>> _conversationStateActions;
        private bool _isFeedbackDialogOn;
        private bool _isSleepReason;

        /// <summary>
        /// Ignores e and publishes only the conversation through the
        /// ConversationActiveConferenceState event.
        /// </summary>
        private void OnConversationActiveConferenceState(IAvConversation conf, ConversationStateChangedEventArgs e)
        {
            EventBase<ConversationActiveConferenceState, IAvConversation>.PublishEvent(conf);
        }

        private void EventHandlers_Cleanup()
        {
            // When _conversation is null it returns before any unsubscription, including the
            // AvPhone and SystemEvents handlers below.
            if (_conversation == null)
                return;
            // Each -= must name the same method that was added; delegates compare by target and
            // method, and removing one that was never added does nothing.
            _conversation.CallDurationChangedEvent -= _conversation_CallDurationChangedEvent;
            _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
            _conversation.StateExChangedEvent -= _conversation_StateExChangedEvent;
            _conversation.DataSharingTargetChangedEvent -= _conversation_DataSharingTargetChangedEvent;
            _conversation.OutgoingDataSharingStateChangedEvent -= _conversation_OutgoingDataSharingStateChangedEvent;
            _conversation.IncomingDataSharingStateChangedEvent -= _conversation_IncomingDataSharingStateChangedEvent;
            _conversation.IncomingMsgEvent -= _conversation_IncomingMsgEvent;
            _conversation.EditMsgEvent -= _conversation_EditMsgEvent;
            _conversation.OutVideoStateChangedEvent -= _conversation_OutVideoStateChangedEvent;
            _conversation.InVideoStateChangedEvent -= _conversation_InVideoStateChangedEvent;
            _conversation.InTextStateChangedEvent -= _conversation_InTextStateChangedEvent;
            _conversation.MuteAllChangedEvent -= _conversation_MuteAllChangedEvent;
            _conversation.LockChangedEvent -= _conversation_LockChangedEvent;
            _conversation.PendingUserActionEvent -= _conversation_PendingUserActionEvent;
            _conversation.ParticipantLeaveConferenceEvent -= _conversation_ParticipantLeaveConferenceEvent;
            _conversation.UserActionCompleteEvent -= _conversation_UserActionCompleteEvent;
            _conversation.PresenterChangedEvent -= _conversation_PresenterChangedEvent;
            _conversation.StatsReportUpdatedEvent -= _conversation_StatsReportUpdatedEvent;
            // The handler name differs from the event name, so any matching += must use this same
            // method.
            _conversation.MicUnmuteParticipantByHostEvent -= _conversation_UnmuteParticipantMicrophoneEvent;
            _conversation.MicMuteParticipantByHostEvent -= _conversation_MicMuteParticipantByHostEvent;
            _conversation.MicStateChangedEvent -= _conversation_MicStateChangedEvent;
            _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
            // SystemEvents.PowerModeChanged is static, so a handler left attached keeps this
            // instance reachable for the life of the process.
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
        }
    }
}

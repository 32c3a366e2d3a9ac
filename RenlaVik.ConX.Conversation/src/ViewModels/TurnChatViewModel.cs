/*
 * Drives a chat button for the current call, tracking whether it is shown and enabled; its command
 * brings the shell forward and switches the meeting information panel to chat. Initialize captures
 * the phone's active conversation and subscribes to an enable request and the call-established
 * event, which sets visibility from that captured call. Dispose and CleanUp remove the
 * subscriptions.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using System;
using System.ComponentModel.Composition;
using Requests = RenlaVik.ConX.Infrastructure.Requests;
using Events = RenlaVik.ConX.Infrastructure.Events;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("TurnChatViewModel", typeof(Prism.Regions.INavigationAware))]
    public partial class TurnChatViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        private bool _isChatEnabled;
        private bool _isChatButtonVisible;
        public TurnChatViewModel()
        {
            TurnChatCommand = new DelegateCommand(OnCommand_TurnChat);
        }
        
        protected override void Dispose(bool disposing)
        {
            // The Disposed flag makes repeated Dispose calls unsubscribe only once.
            if (!Disposed)
            {
                CleanUp();
                Disposed = true;
            }
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }
        
        public bool IsChatButtonVisible { get { return _isChatButtonVisible; } set { SetProperty(ref _isChatButtonVisible, value); } }
        public bool IsChatEnabled { get { return _isChatEnabled; } set { SetProperty(ref _isChatEnabled, value); } }
        public virtual void SubscribeSelf()
        {
            RequestBase<Requests.EnableMeetingInformationManagment, bool>.SubscribeTo(OnRequest_EnableMeetingInformationManagment, ThreadOption.UIThread);
            EventBase<Events.ConversationCallEstablishedState, IAvConversation>.SubscribeTo(OnEvent_ConversationCallEstablishedState, ThreadOption.UIThread);
        }
        public virtual void UnsubscribeSelf()
        {
            RequestBase<Requests.EnableMeetingInformationManagment, bool>.UnsubscribeFrom(OnRequest_EnableMeetingInformationManagment);
            EventBase<Events.ConversationCallEstablishedState, IAvConversation>.UnsubscribeFrom(OnEvent_ConversationCallEstablishedState);
        }
        public void Initialize()
        {
            _conversation = WellKnownServices.AvPhone.ActiveConversation;
            // Unsubscribing first keeps a repeated Initialize from registering the handlers twice.
            CleanUp();
            SubscribeSelf();
            // Chat starts disabled until an EnableMeetingInformationManagment request sets it.
            IsChatEnabled = false;
        }
        public void CleanUp()
        {
            UnsubscribeSelf();
        }
        public DelegateCommand TurnChatCommand { get; }
        private void OnCommand_TurnChat()
        {
            // The shell is activated before the panel is asked to turn to "Chat".
            RequestBase<Requests.Shell_Activate, object>.PublishRequest(null);
            RequestBase<Requests.MeetingInformationPanel_Turn, object>.PublishRequest("Chat");
        }
        private void OnRequest_EnableMeetingInformationManagment(bool enabled)
        {
            IsChatEnabled = enabled;
        }
        private void OnEvent_ConversationCallEstablishedState(IAvConversation conversation)
        {
            // Visibility comes from the conversation captured in Initialize, not from the event's
            // argument, so a conference call shows the button.
            IsChatButtonVisible = _conversation.LowLevelCall.CallInfo.IsConference();
        }
    }
}

/*
 * Keeps a participants button for the active conversation up to date: whether it is shown, whether
 * it can be used, and a caption that carries the participant count. Initialize binds the view
 * model to WellKnownServices.AvPhone.ActiveConversation. It then attaches to two app-wide
 * notifications and to that conversation's join and leave events. CleanUp detaches them again and
 * must see the same conversation that was subscribed. Every count change goes through
 * _participantsCount and UpdateParticipantCountString, while the command only publishes requests.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
  [Export("ManageParticipantsViewModel", typeof (INavigationAware))
  ]
  public partial class ManageParticipantsViewModel : ObservableObject, IEventSubscriber
  {
    /// <summary>
    /// -1 marks a count not yet taken; Initialize resets it, and the caption shows no number until
    /// a join, leave or enable notification recounts.
    /// </summary>
    int _participantsCount = -1;
    string _participantsCountString;
    bool _isParticipantManagementEnabled;
    bool _isParticipantsButtonVisible;
    public ManageParticipantsViewModel()
    {
      ManageParticipantsCommand = new DelegateCommand(OnCommand_ManageParticipants);
    }

    ~ManageParticipantsViewModel()
    {
      Dispose(false);
    }

    /// <summary>
    /// The Disposed flag makes repeat calls do nothing; both the finalizer and an explicit dispose
    /// detach the handlers through CleanUp.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!Disposed)
      {
        CleanUp();
        Disposed = true;
      }
    }

    [Import("Services")]
    public WellKnownServices WellKnownServices { get; set; }

    public bool IsParticipantManagementEnabled
    {
      get { return _isParticipantManagementEnabled; }
      set { SetProperty(ref _isParticipantManagementEnabled, value, "IsParticipantManagementEnabled"); }
    }

    public string ParticipantsCountString
    {
      get { return _participantsCountString; }
      set { SetProperty(ref _participantsCountString, value, "ParticipantsCountString"); }
    }

    public bool IsParticipantsButtonVisible
    {
      get { return _isParticipantsButtonVisible; }
      set { SetProperty(ref _isParticipantsButtonVisible, value, "IsParticipantsButtonVisible"); }
    }

    /// <summary>
    /// Must run after _conversation is set, because two of the four subscriptions attach to that
    /// conversation's own events.
    /// </summary>
    virtual public void SubscribeSelf()
    {
      EnableMeetingInformationManagment.SubscribeTo(OnRequest_EnableMeetingInformationManagment);
      ConversationCallEstablishedState.SubscribeTo(OnEvent_ConversationCallEstablishedState);
      _conversation.ParticipantConnectedToConferenceEvent += _conversation_ParticipantConnectedToConferenceEvent;
      _conversation.ParticipantLeaveConferenceEvent += _conversation_ParticipantLeaveConferenceEvent;
    }

    virtual public void UnsubscribeSelf()
    {
      EnableMeetingInformationManagment.UnsubscribeFrom(OnRequest_EnableMeetingInformationManagment);
      ConversationCallEstablishedState.UnsubscribeFrom(OnEvent_ConversationCallEstablishedState);
      _conversation.ParticipantConnectedToConferenceEvent -= _conversation_ParticipantConnectedToConferenceEvent;
      _conversation.ParticipantLeaveConferenceEvent -= _conversation_ParticipantLeaveConferenceEvent;
    }

    public void Initialize()
    {
      _participantsCount = -1;
      // Unsubscribing first means a repeated Initialize does not attach each handler a second
      // time. CleanUp runs before _conversation is replaced, so it detaches from the previous
      // conversation's events, and SubscribeSelf then attaches to the new one.
      if (_conversation != null)
      {
        CleanUp();
      }
      _conversation = WellKnownServices.AvPhone.ActiveConversation;
      SubscribeSelf();
      ParticipantsCountString = Resources.ParticipantsPanelCaption_Text;
      IsParticipantManagementEnabled = false;
    }

    public void CleanUp()
    {
      UnsubscribeSelf();
    }


    public DelegateCommand ManageParticipantsCommand { get; private set; }
    private void _conversation_ParticipantConnectedToConferenceEvent(object sender, EventArgs e)
    {
      var evtArgs = e as ParticipantConnectedToConferenceEventArgs;
      // The user's own joining does not trigger a recount; any other join replaces the count with
      // the size of ConnectedParticipants.
      if (evtArgs.Participant == _conversation.SelfParticipant)
      {
        return;
      }
      _participantsCount = _conversation.ConnectedParticipants.Count;
      UpdateParticipantCountString();
    }

    private void _conversation_ParticipantLeaveConferenceEvent(object sender, EventArgs e)
    {
      // There is no self check here, so the count is whatever ConnectedParticipants holds when the
      // event is handled.
      _participantsCount = _conversation.ConnectedParticipants.Count;
      UpdateParticipantCountString();
    }

    private void OnEvent_ConversationCallEstablishedState(IAvConversation conversation)
    {
      // The button shows only when the established call is a conference; the conversation argument
      // is ignored in favour of _conversation.
      IsParticipantsButtonVisible = _conversation.LowLevelCall.CallInfo.IsConference();
    }

    private void OnCommand_ManageParticipants()
    {
      // The shell is activated first, then the meeting information panel is asked to turn to
      // "Participants".
      Shell_Activate.PublishRequest(null);
      MeetingInformationPanel_Turn.PublishRequest("Participants");
    }

    private void OnRequest_EnableMeetingInformationManagment(bool enabled)
    {
      _participantsCount = _conversation.ConnectedParticipants.Count;
      // The user is added when not already listed, so the caption includes them either way; for
      // example 3 connected others without the user give 4 and a caption ending in " (4)".
      if (!_conversation.ConnectedParticipants.Contains(_conversation.SelfParticipant))
      {
        _participantsCount++;
      }
      UpdateParticipantCountString();
      IsParticipantManagementEnabled = enabled;
    }

    private void UpdateParticipantCountString()
    {
      ParticipantsCountString = string.Format("{0} ({1})", Resources.ParticipantsPanelCaption_Text,
                                              _participantsCount);
    }
  }
}

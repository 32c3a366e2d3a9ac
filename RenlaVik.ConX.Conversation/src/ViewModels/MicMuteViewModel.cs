/*
 * Drives a microphone mute button from app-wide notifications. Every mute change, whether from the
 * button, the host, a participant action or mute-all, arrives as a request that sets IsMicMuted at
 * once and disables the button. The matching completion notification then enables it again.
 * Initialize detaches and reattaches all ten handlers and starts with the button disabled. It
 * reads the current mute state from the active conversation, taking false when there is none, and
 * EnableMicControl requests then decide when the button becomes usable.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
  [Export("MicMuteViewModel", typeof (INavigationAware))]
  public class MicMuteViewModel : ObservableObject, IEventSubscriber
  {
    bool _isMicMuted;
    /// <summary>
    /// The true initializer does not survive Initialize, which disables the button until an
    /// EnableMicControl request or a completion arrives.
    /// </summary>
    bool _isMicMuteEnabled = true;

    public MicMuteViewModel()
    {
      MicMuteCommand = new DelegateCommand<object>(OnCommand_MicMute);
    }

    ~MicMuteViewModel()
    {
      Dispose(false);
    }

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

    public bool IsMicMuted
    {
      get { return _isMicMuted; }
      set { SetProperty(ref _isMicMuted, value, "IsMicMuted"); }
    }

    public bool IsMicMuteEnabled
    {
      get { return _isMicMuteEnabled; }
      set { SetProperty(ref _isMicMuteEnabled, value, "IsMicMuteEnabled"); }
    }

    virtual public void SubscribeSelf()
    {
      MicStateChanged.SubscribeTo(OnEvent_MicStateChanged);
      EnableMicControl.SubscribeTo(OnRequest_EnableMicControl);

      MicMuteRequest.SubscribeTo(OnActivity_MicMuteRequest);
      MicMuteComplite.SubscribeTo(OnActivity_MicMuteComplite);

      ParticipantMuteRequest.SubscribeTo(OnActivity_ParticipantMuteRequest);
      ParticipantMuteComplite.SubscribeTo(OnActivity_ParticipantMuteComplite);

      ConfrenceMuteAllRequest.SubscribeTo(OnActivity_ConfrenceMuteAllRequest);
      ConfrenceMuteAllComplite.SubscribeTo(OnActivity_ConfrenceMuteAllComplite);

      MicMuteParticipantByHost.SubscribeTo(OnEvent_MicMuteParticipantByHost);
      MicUnmuteParticipantByHost.SubscribeTo(OnEvent_MicUnmuteParticipantByHost);
    }

    virtual public void UnsubscribeSelf()
    {
      MicStateChanged.UnsubscribeFrom(OnEvent_MicStateChanged);
      EnableMicControl.UnsubscribeFrom(OnRequest_EnableMicControl);

      MicMuteRequest.UnsubscribeFrom(OnActivity_MicMuteRequest);
      MicMuteComplite.UnsubscribeFrom(OnActivity_MicMuteComplite);

      ParticipantMuteRequest.UnsubscribeFrom(OnActivity_ParticipantMuteRequest);
      ParticipantMuteComplite.UnsubscribeFrom(OnActivity_ParticipantMuteComplite);

      ConfrenceMuteAllRequest.UnsubscribeFrom(OnActivity_ConfrenceMuteAllRequest);
      ConfrenceMuteAllComplite.UnsubscribeFrom(OnActivity_ConfrenceMuteAllComplite);

      MicMuteParticipantByHost.UnsubscribeFrom(OnEvent_MicMuteParticipantByHost);
      MicUnmuteParticipantByHost.UnsubscribeFrom(OnEvent_MicUnmuteParticipantByHost);
    }

    public void Initialize()
    {
      // Detaching before attaching keeps a repeated Initialize from registering each handler
      // twice.
      CleanUp();
      SubscribeSelf();
      IsMicMuteEnabled = false;
      IsMicMuted = WellKnownServices.AvPhone?.ActiveConversation?.MicMute ?? false;
    }

    public void CleanUp()
    {
      UnsubscribeSelf();
    }

    public DelegateCommand<object> MicMuteCommand { get; private set; }

    private void OnCommand_MicMute(object mute)
    {
      // The command parameter is passed on unchanged; OnActivity_MicMuteRequest, subscribed to the
      // same request, turns it into the displayed state.
      MicMuteRequest.PublishRequest(mute);
    }

    private void OnEvent_MicStateChanged(bool isMuted)
    {
      IsMicMuted = isMuted;
    }

    private void OnEvent_MicMuteParticipantByHost(object o)
    {
      // A host mute goes through the same MicMuteRequest path as the button, with no setting to
      // refuse it, unlike the unmute below.
      MicMuteRequest.PublishRequest(true);
    }

    private void OnEvent_MicUnmuteParticipantByHost(object o)
    {
      // The host's request to unmute is followed only when the user allows it in the settings.
      if (Convert.ToBoolean(WellKnownServices.GlobalConfig.Get("IsAllowHostToUnmuteMyself")))
        MicMuteRequest.PublishRequest(false);
    }

    private void OnRequest_EnableMicControl(bool enabled)
    {
      IsMicMuteEnabled = enabled;
    }

    private void OnActivity_MicMuteRequest(object obj)
    {
      // Convert.ToBoolean accepts a bool or a string such as "True"; a null parameter converts to
      // false and shows the mic as unmuted.
      IsMicMuted = Convert.ToBoolean(obj);
      IsMicMuteEnabled = false;
    }

    private void OnActivity_MicMuteComplite(ICompliteParams obj)
    {
      IsMicMuteEnabled = true;
    }

    private void OnActivity_ParticipantMuteRequest(object obj)
    {
      var eventParams = obj as ParticipantMuteActivityParams;
      if (eventParams == null) return;
      // Only mute requests aimed at the user's own participant change this button; requests for
      // others, and parameters of any other type, are ignored.
      if (!eventParams.Participant.IsSelf) return;
      IsMicMuted = eventParams.Mute;
      IsMicMuteEnabled = false;
    }

    private void OnActivity_ParticipantMuteComplite(ICompliteParams e)
    {
      // The button is re-enabled before the exception check, so a failed participant mute still
      // frees it while keeping the state set by the request.
      IsMicMuteEnabled = true;
      if (null != e.Exception) return;
      var paramsData = e.Data as ParticipantMuteActivityParams;
      if (paramsData == null) return;
    }

    private void OnActivity_ConfrenceMuteAllRequest(object obj)
    {
      // Only the false case acts, showing the mic as unmuted and disabling the button; a true
      // argument leaves both unchanged until completion re-enables the button.
      if (!Convert.ToBoolean(obj))
      {
        IsMicMuteEnabled = false;
        IsMicMuted = false;
      }
    }

    private void OnActivity_ConfrenceMuteAllComplite(ICompliteParams obj)
    {
      IsMicMuteEnabled = true;
    }
  }
}

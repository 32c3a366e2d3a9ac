/*
 * Drives a speaker mute button from app-wide notifications: a SpeakerMuteRequest sets
 * IsSpeakerMuted at once and disables the button, and SpeakerMuteComplite enables it again.
 * Initialize detaches and reattaches the four handlers. It starts with the speaker shown unmuted
 * and the button disabled until an EnableSpeakerControl request arrives. Unlike the mic view
 * model, it imports no services and reads no current state at start.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
  [Export("SpeakerMuteViewModel", typeof (INavigationAware))]
  public class SpeakerMuteViewModel : ObservableObject, IEventSubscriber
  {
    bool _isSpeakerMuted;
    bool _isSpeakerMuteControlEnabled = true;

    public SpeakerMuteViewModel()
    {
      SpeakerMuteCommand = new DelegateCommand<object>(OnCommand_SpeakerMute);
    }

    ~SpeakerMuteViewModel()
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

    public bool IsSpeakerMuted
    {
      get { return _isSpeakerMuted; }
      set { SetProperty(ref _isSpeakerMuted, value, "IsSpeakerMuted"); }
    }

    public bool IsSpeakerMuteControlEnabled
    {
      get { return _isSpeakerMuteControlEnabled; }
      set { SetProperty(ref _isSpeakerMuteControlEnabled, value, "IsSpeakerMuteControlEnabled"); }
    }

    virtual public void SubscribeSelf()
    {
      SpeakerMuteRequest.SubscribeTo(OnActivity_SpeakerMuteRequest);
      SpeakerMuteComplite.SubscribeTo(OnActivity_SpeakerMuteComplite);
      EnableSpeakerControl.SubscribeTo(OnRequest_EnableSpeakerControl);

      SetAudioOutputVolumeComplite.SubscribeTo(OnActivity_SetAudioOutputVolumeComplite);
    }

    virtual public void UnsubscribeSelf()
    {
      SpeakerMuteRequest.UnsubscribeFrom(OnActivity_SpeakerMuteRequest);
      SpeakerMuteComplite.UnsubscribeFrom(OnActivity_SpeakerMuteComplite);
      EnableSpeakerControl.UnsubscribeFrom(OnRequest_EnableSpeakerControl);

      SetAudioOutputVolumeComplite.UnsubscribeFrom(OnActivity_SetAudioOutputVolumeComplite);
    }

    public void Initialize()
    {
      CleanUp();
      SubscribeSelf();
      IsSpeakerMuted = false;
      IsSpeakerMuteControlEnabled = false;
    }

    public void CleanUp()
    {
      UnsubscribeSelf();
    }

    public DelegateCommand<object> SpeakerMuteCommand { get; private set; }
    private void OnCommand_SpeakerMute(object mute)
    {
      // The command parameter goes out unchanged; OnActivity_SpeakerMuteRequest, subscribed to the
      // same request, converts it for display.
      SpeakerMuteRequest.PublishRequest(mute);
    }

    private void OnActivity_SpeakerMuteRequest(object obj)
    {
      // A null parameter converts to false and shows the speaker as unmuted.
      IsSpeakerMuted = Convert.ToBoolean(obj);
      IsSpeakerMuteControlEnabled = false;
    }

    private void OnActivity_SetAudioOutputVolumeComplite(ICompliteParams e)
    {
      // Any completed output volume change shows the speaker as unmuted, whatever the result in e,
      // and leaves the button's enabled state alone.
      IsSpeakerMuted = false;
    }

    private void OnActivity_SpeakerMuteComplite(ICompliteParams obj)
    {
      // Completion re-enables the button whether or not the mute succeeded; IsSpeakerMuted keeps
      // the value set by the request.
      IsSpeakerMuteControlEnabled = true;
    }

    private void OnRequest_EnableSpeakerControl(bool enabled)
    {
      IsSpeakerMuteControlEnabled = enabled;
    }
  }
}

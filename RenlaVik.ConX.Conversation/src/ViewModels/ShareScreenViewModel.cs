/*
 * Backs a screen-sharing button. IsScreenShared mirrors TurnOutgoingDataSharingState requests and
 * is reset to false by Initialize, and the command opens either the sharing dialog or a warning
 * through ShowDialog requests. Initialize detaches before attaching the single handler, so
 * repeating it leaves one subscription.
 */
using System.ComponentModel.Composition;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
  [Export("ShareScreenViewModel", typeof (INavigationAware))]
  public class ShareScreenViewModel : ObservableObject, IEventSubscriber
  {
    bool _isScreenShared;
    bool _isIncomingDataSharingActive;

    public ShareScreenViewModel()
    {
      ShareScreenCommand = new DelegateCommand(OnCommand_ShareScreen);
    }

    ~ShareScreenViewModel()
    {
      Dispose(false);
    }

    /// <summary>
    /// Disposed keeps CleanUp from running twice; the finalizer reaches it too.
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


    public bool IsScreenShared
    {
      get { return _isScreenShared; }
      set { SetProperty(ref _isScreenShared, value, "IsScreenShared"); }
    }


    virtual public void SubscribeSelf()
    {
      TurnOutgoingDataSharingState.SubscribeTo(OnRequest_TurnOutgoingDataSharingState);
    }

    virtual public void UnsubscribeSelf()
    {
      TurnOutgoingDataSharingState.UnsubscribeFrom(OnRequest_TurnOutgoingDataSharingState);
    }

    public void Initialize()
    {
      CleanUp();
      SubscribeSelf();
      IsScreenShared = false;
    }

    public void CleanUp()
    {
      UnsubscribeSelf();
    }


    public DelegateCommand ShareScreenCommand { get; private set; }
    private void OnCommand_ShareScreen()
    {
      // Only one sharing direction is offered at a time: while incoming sharing is active the user
      // gets a try-later warning instead of the sharing dialog. The conversation is read from
      // AvPhone.ActiveConversation at click time rather than from a stored field.
      if (!WellKnownServices.AvPhone.ActiveConversation.IsIncomingDataSharingActive())
      {
        ShowDialog.PublishRequest(new DataSharingDialogOptionsEx(null));
      }
      else
      {
        ShowDialog.PublishRequest(new SimpleWarningDialogOptionsEx(Resources.WarningDialog_SharingActiveTryLater_Text,
                                                                 Resources.Sharing_Warning_Caption_Text,
                                                                 true,
                                                                 null));
      }
    }

    private void OnRequest_TurnOutgoingDataSharingState(bool isOn)
    {
      // The button state follows the published request itself; no completion is awaited.
      IsScreenShared = isOn;
    }
  }
}

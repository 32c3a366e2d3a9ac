/*
 * Turns an exception into a warning dialog request published through RequestBase; a null exception
 * publishes nothing. Cases are tested top to bottom, so the expired-license case is matched before
 * the general license case. Only the fallback case passes true as the last dialog option.
 */
using System;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure
{
  public static class ExceptionShower
  {
    public static void ShowException(Exception ex)
    {
      if (ex != null)
        switch (ex)
        {
          // An expired license shows fixed resource text, while the other cases show the
          // exception's own message.
          case LicenseExpiredException e:
            RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(Resources.Licensing_Expired_Message, null, false));
            break;
          case LicenseException e:
            RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(e.Message, null, false));
            break;
          case ObtainingLicenseFailedException e:
            RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(e.Message, null, false));
            break;
          default:
            RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, true));
            break;
        }
    }
  }
}

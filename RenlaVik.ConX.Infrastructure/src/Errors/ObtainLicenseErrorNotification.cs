/*
 * Turns a license result code into a cause and publishes it on the application's event aggregator,
 * running an optional callback first.
 */
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class ObtainLicenseErrorNotification : ObtainLicenseErrorInfoNotification
    {
        public static void PublishError(LicenseObtainResultCode code, Action beforePublish = null)
        {
            if (beforePublish != null)
                beforePublish();

            // The cause comes from LicenseReasonCodes; if beforePublish throws, this line is never
            // reached.
            ICause cause = LicenseReasonCodes.GetCause(code);
            Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Prism.Events.IEventAggregator>().GetEvent<ObtainLicenseErrorInfoNotification>().Publish(cause);
        }
    }
}

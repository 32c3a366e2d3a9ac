/*
 * Wraps an exception as a call-failure cause and publishes it through the event aggregator found
 * via the service locator, after an optional callback.
 */
using RenlaVik.ConX.Model.Causes;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class PartyInitializationErrorNotification : OperationExceptionInfoNotification
    {
        public static void PublishError(Exception ex, Action beforePublish = null)
        {
            if (beforePublish != null)
                beforePublish();

            Cause cause = new Cause(true);

            // ex must not be null; it is read only after beforePublish has run. Code is the
            // exception's HResult.
            cause.Message = ex.Message;
            cause.Severity = "Call Failure";
            cause.Code = ex.HResult;

            Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Prism.Events.IEventAggregator>().GetEvent<OperationExceptionInfoNotification>().Publish(cause);
        }
    }
}

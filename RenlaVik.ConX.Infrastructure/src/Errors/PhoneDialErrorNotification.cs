/*
 * Publishes a dialing exception as a cause with severity "Call Failure", message and HResult
 * copied from it, on the shared operation-exception event.
 */
using RenlaVik.ConX.Model.Causes;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class PhoneDialErrorNotification : OperationExceptionInfoNotification
    {
        public static void PublishError(System.Exception ex, System.Action beforePublish = null)
        {
            if (beforePublish != null)
                beforePublish();

            // Built the same way as the party-initialization error, so subscribers cannot tell the
            // two apart by the cause alone.
            Cause cause = new Cause(true);
            
            cause.Message = ex.Message;
            cause.Severity = "Call Failure";
            cause.Code = ex.HResult;

            Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Prism.Events.IEventAggregator>().GetEvent<OperationExceptionInfoNotification>().Publish(cause);
        }
    }
}

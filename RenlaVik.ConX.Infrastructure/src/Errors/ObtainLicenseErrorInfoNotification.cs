/*
 * Static helpers subscribe and unsubscribe handlers for a Prism event that carries an ICause.
 * Publishing goes through the inherited Publish on the instance that GetEvent returns.
 */
using RenlaVik.ConX.Model.Causes;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class ObtainLicenseErrorInfoNotification : PubSubEvent<ICause>
    {
        public static void SubscribeTo(Action<ICause> action, ThreadOption threadOption = ThreadOption.UIThread)
        {
            // Delivery defaults to the UI thread.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ObtainLicenseErrorInfoNotification>().Subscribe(action, threadOption);
        }

        public static void UnsubscribeFrom(Action<ICause> action)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ObtainLicenseErrorInfoNotification>().Unsubscribe(action);
        }
    }
}

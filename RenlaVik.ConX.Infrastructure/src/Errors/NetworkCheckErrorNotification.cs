/*
 * Wraps a Prism event for network-check errors in static helpers that fetch the IEventAggregator
 * from ServiceLocator.Current on every call. The locator must be configured before any helper
 * runs.
 */
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class NetworkCheckErrorNotification : PubSubEvent<object>
	{
		public static void PublishError(object p = null)
		{
			// When PublishError is called with no argument, subscribers receive null.
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NetworkCheckErrorNotification>().Publish(p);
		}

		public static void SubscribeTo(Action<object> action, ThreadOption threadOption = ThreadOption.UIThread)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NetworkCheckErrorNotification>().Subscribe(action, threadOption);
		}

		public static void UnsubscribeFrom(Action<object> action)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NetworkCheckErrorNotification>().Unsubscribe(action);
		}
	}
}

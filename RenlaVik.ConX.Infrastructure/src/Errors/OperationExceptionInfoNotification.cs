/*
 * Static helpers subscribe and unsubscribe handlers for a Prism event with an ICause payload,
 * resolving the shared IEventAggregator through ServiceLocator.Current on each call.
 */
using RenlaVik.ConX.Model.Causes;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class OperationExceptionInfoNotification : PubSubEvent<ICause>
	{
		public static void SubscribeTo(Action<ICause> action, ThreadOption threadOption = ThreadOption.UIThread)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<OperationExceptionInfoNotification>().Subscribe(action, threadOption);
		}

		public static void UnsubscribeFrom(Action<ICause> action)
		{
			// Removal matches by delegate, so pass the same instance given to SubscribeTo.
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<OperationExceptionInfoNotification>().Unsubscribe(action);
		}
	}
}

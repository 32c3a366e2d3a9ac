/*
 * Sends an ICause to subscribers of a Prism event, and PublishError can run an optional callback
 * first. Subscribing and unsubscribing use the same aggregator, resolved from
 * ServiceLocator.Current.
 */
using RenlaVik.ConX.Model.Causes;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Errors
{
    public class PartyCallErrorInfoNotification : PubSubEvent<ICause>
	{
        public static void PublishError(ICause info, Action beforePublish = null)
        {
            // beforePublish runs synchronously on the caller's thread, and if it throws, the event
            // is not published.
            if (beforePublish != null)
            {
                beforePublish();
            }
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PartyCallErrorInfoNotification>().Publish(info);
        }

        public static void SubscribeTo(Action<ICause> action, ThreadOption threadOption = ThreadOption.UIThread)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PartyCallErrorInfoNotification>().Subscribe(action, threadOption);
		}

		public static void UnsubscribeFrom(Action<ICause> action)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PartyCallErrorInfoNotification>().Unsubscribe(action);
		}
	}
}

/*
 * Static publish, subscribe and unsubscribe helpers for any event type. Each call resolves the
 * event aggregator from the global service locator and acts on that aggregator's event instance of
 * type TName.
 */
using System;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;

namespace RenlaVik.ConX.Infrastructure.Activity
{
    public class ActivityRequestBase<TName, TPayload> : PubSubEvent<TPayload>
        where TName : PubSubEvent<TPayload>, new()
    {
        public static void PublishRequest(TPayload p)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Publish(p);
        }

        /// <summary>
        /// Handlers run on the UI thread unless another ThreadOption is given. Prism holds this
        /// subscription weakly, so a handler whose target object is collected stops firing.
        /// </summary>
        public static void SubscribeTo(Action<TPayload> action, ThreadOption threadOption = ThreadOption.UIThread)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Subscribe(action, threadOption);
        }

        public static void UnsubscribeFrom(Action<TPayload> action)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Unsubscribe(action);
        }
    }
}

/*
 * A disposable contract with paired methods for an object to subscribe and unsubscribe itself.
 */
using System;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IEventSubscriber : IDisposable
    {
        void SubscribeSelf();

        void UnsubscribeSelf();
    }
}

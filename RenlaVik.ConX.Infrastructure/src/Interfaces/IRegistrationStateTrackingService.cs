/*
 * A disposable contract with one read-write flag, SupressEventInvocation, and nothing else.
 */
using System;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IRegistrationStateTrackingService : IDisposable
    {
        bool SupressEventInvocation { get; set; }
    }
}

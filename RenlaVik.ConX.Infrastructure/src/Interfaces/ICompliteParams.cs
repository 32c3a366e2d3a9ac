/*
 * A read-only view of a completion result, implemented by CompliteParams.
 */
using System;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface ICompliteParams
    {
        object Activity { get; }
        object Data { get; }
        Exception Exception { get; }
    }
}

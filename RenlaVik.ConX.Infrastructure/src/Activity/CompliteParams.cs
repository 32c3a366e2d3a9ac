/*
 * Immutable completion result: the constructor takes activity, exception and data in that order
 * and sets the three get-only properties once, and nothing changes them afterwards.
 */
using System;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Infrastructure.Activity
{
    public class CompliteParams : ICompliteParams
    {
        public CompliteParams(object activity, Exception exception, object data)
        {
            Activity = activity;
            Data = data;
            Exception = exception;
        }
        public object Activity { get; }
        public object Data { get; }
        public Exception Exception { get; }
    }
}

/*
 * Holds the exception and data of one completion signal while it waits in a per-key queue.
 */
using System;

namespace RenlaVik.ConX.Activities
{
    internal class EventParams
    {
        public EventParams(Exception ex, object data)
        {
            Ex = ex;
            Data = data;
        }

        public Exception Ex { get; set; }
        public object Data { get; set; }
    }
}

/*
 * Declares a disposable activity that runs as a task, with an optional parameter, an optional
 * completion callback and a settable context.
 */
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Model.Activities
{
    public interface IAsyncActivity : IDisposable
    {
        Task Execute(object param = null, Action<Exception, object> onComplete = null);

        object Context { get; set; }
    }
}

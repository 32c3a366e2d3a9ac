/*
 * A request event that carries a Thread object as its typed payload.
 */
using System.Threading;

namespace RenlaVik.ConX.Infrastructure.Activity
{
    public class CreateActivityServiceDispatcherRequest: ActivityRequestBase<CreateActivityServiceDispatcherRequest, Thread>
    {
    }
}

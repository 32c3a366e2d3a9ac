/*
 * A read-only contract with a single flag, IsClosedByUser; implementers decide when it changes.
 */
namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IPipWindowService
    {
        bool IsClosedByUser { get; }
    }
}

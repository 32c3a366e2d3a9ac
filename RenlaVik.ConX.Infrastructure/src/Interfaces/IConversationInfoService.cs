/*
 * A contract with one read-write remote display name string.
 */
namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IConversationInfoService
    {
        string RemoteDisplayName { get; set; }
    }
}

/*
 * Implements IConversationInfoService by storing the remote display name given at construction;
 * the setter can replace it later.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Infrastructure.Services
{
  public class ConversationInfoService : IConversationInfoService
  {
    public string RemoteDisplayName { get; set; }

    public ConversationInfoService(string remoteDisplayName)
    {
      RemoteDisplayName = remoteDisplayName;
    }

  }
}

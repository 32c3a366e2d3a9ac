using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.Controllers
{
    internal partial class VideoConversationToolbarController
    {
        /// <summary>
        /// The phone's active conversation when the controller was made.
        /// </summary>
        private readonly IAvConversation _conversation;
    }
}

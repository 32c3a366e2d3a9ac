using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    public partial class TurnChatViewModel
    {
        /// <summary>
        /// The phone's active conversation, taken when the view model is initialized.
        /// </summary>
        private IAvConversation _conversation;
    }
}

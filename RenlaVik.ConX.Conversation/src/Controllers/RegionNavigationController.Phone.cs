using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.Controllers
{
    partial class RegionNavigationController
    {
        /// <summary>
        /// The phone of the services the controller was made with; the views it picks follow its
        /// mode and active conversation.
        /// </summary>
        private IAvPhone _phone;
    }
}

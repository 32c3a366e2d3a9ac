using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Conversation.Controllers
{
    /// <summary>
    /// What the conversation screen's controllers have in common: the conversation view model
    /// creates one of each for the conversation it shows, subscribes it, and disposes it (which
    /// unsubscribes it) when the screen goes.
    /// </summary>
    internal interface IWmController : IEventSubscriber
    {
    }
}

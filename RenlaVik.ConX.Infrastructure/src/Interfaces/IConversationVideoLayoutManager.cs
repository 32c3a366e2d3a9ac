/*
 * A disposable contract to start participant tracking and to show a titled pane, returning a bool.
 */
using System;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IConversationVideoLayoutManager : IDisposable
    {
        void StartTrackingParticipants();

        bool ShowParticipantVideoPaneWithTitle(string title);
    }
}

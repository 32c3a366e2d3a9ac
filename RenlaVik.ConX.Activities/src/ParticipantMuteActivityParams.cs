/*
 * Immutable pair of the participant to act on and whether to mute (true) or unmute (false) them.
 */
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class ParticipantMuteActivityParams
    {
        public ParticipantMuteActivityParams(IAvParticipant participant, bool mute)
        {
            Participant = participant;
            Mute = mute;
        }

        public IAvParticipant Participant { get; }

        public bool Mute { get; }
    }
}

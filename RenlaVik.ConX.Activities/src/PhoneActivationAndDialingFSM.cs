/*
 * Activates the phone and then dials one call as a chain of states run by the base state machine,
 * which receives the dispatcher and four states. Activation is given "DialingState" as its next
 * state; a successful dial moves on to "FinishedState", and a failed one reports the failure to
 * the machine.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public class PhoneActivationAndDialingFSM : SimpleStateMachine
    {
        public PhoneActivationAndDialingFSM(
            Dispatcher disp,
            ILogger logger,
            IAvPhone phone,
            PhoneMode mode,
            bool isAudioOnly,
            bool isMicMute,
            string userName,
            string uri,
            bool isRegistrationDisabled,
            bool isVideoMute) :
            base(disp, "PhoneActivationAndDialingFSM", new List<IAsyncState>
            {
                new PendingState(new List<string> {"FinishedState", "PhoneActivationState"}),
                new PhoneActivationState(logger, phone, mode, "DialingState"),
                new DialingState(logger, phone, isAudioOnly, isMicMute, userName, uri, isVideoMute),
                new FinishedState()
            })
        {
            TransitionTo("PendingState");
        }
    }
}

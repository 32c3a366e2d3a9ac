/*
 * Builds a state machine that only changes the phone's mode: from PendingState,
 * PhoneReconfiguringState sets the mode and, once the phone is ready, moves straight to
 * FinishedState instead of dialing.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public class PhoneReconfigFSM : SimpleStateMachine
    {
        /// <summary>
        /// With isRegistrationDisabled true, a ready phone finishes reconfiguring without waiting
        /// for SIP registration.
        /// </summary>
        public PhoneReconfigFSM(Dispatcher disp, ILogger logger, IAvPhone phone, PhoneMode mode,
            bool isRegistrationDisabled) :
            base(disp, "PhoneReconfigFSM", new List<IAsyncState>
            {
                new PendingState(new List<string> {"FinishedState", "PhoneReconfiguringState"}),
                new PhoneReconfiguringState(logger, phone, mode, isRegistrationDisabled, "FinishedState"),
                new FinishedState()
            })
        {
            // The machine starts in PendingState as soon as it is built.
            TransitionTo("PendingState");
        }
    }
}

/*
 * Activates the phone without dialing, using the same pending, activation and finished states as
 * the dialing machine, except that activation names "FinishedState" as its next state.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public class PhoneActivationFSM : SimpleStateMachine
    {
        public PhoneActivationFSM(Dispatcher disp, ILogger logger, IAvPhone phone, PhoneMode phoneActivationMode)
            : base(disp, "PhoneActivationFSM",
                new List<IAsyncState>
                {
                    new PendingState(new List<string> {"FinishedState", "PhoneActivationState"}),
                    new PhoneActivationState(logger, phone, phoneActivationMode, "FinishedState"),
                    new FinishedState()
                })
        {
            // This runs from the constructor, so the pending state is current as soon as the
            // machine is built.
            TransitionTo("PendingState");
        }
    }
}

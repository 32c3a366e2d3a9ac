/*
 * Builds a state machine that changes the phone's mode and then dials. PendingState leads either
 * straight to FinishedState or to PhoneReconfiguringState, which sets the mode, waits for the
 * phone to be ready, and hands over to DialingState. A clean dial ends in FinishedState.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    public class PhoneReconfigAndDialingFSM : SimpleStateMachine
    {
        /// <summary>
        /// isRegistrationDisabled goes only to PhoneReconfiguringState, where it lets a ready phone
        /// finish reconfiguring without waiting for SIP registration.
        /// </summary>
        public PhoneReconfigAndDialingFSM(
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
            base(disp, "PhoneReconfigAndDialingFSM", new List<IAsyncState>
            {
                new PendingState(new List<string> {"FinishedState", "PhoneReconfiguringState"}),
                new PhoneReconfiguringState(logger, phone, mode, isRegistrationDisabled, "DialingState"),
                new DialingState(logger, phone, isAudioOnly, isMicMute, userName, uri, isVideoMute),
                new FinishedState()
            })
        {
            // The machine starts in PendingState as soon as it is built.
            TransitionTo("PendingState");
        }
    }
}

/*
 * Sets up a three-state dialing machine on the given dispatcher that starts pending and can then
 * move to dialing or finished.
 */
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;
using System.Collections.Generic;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;

namespace RenlaVik.ConX.Activities
{
    public class DialingFSM : SimpleStateMachine
    {
        public DialingFSM(Dispatcher disp, ILogger logger, IAvPhone phone, bool isAudioOnly, bool isMicMute, string userName, string uri, bool isVideoMute)
               : base(disp, "DialingFSM", (IList<IAsyncState>)new List<IAsyncState>()
        {
        // The pending state lists, by name, the states it may move to next.
        new PendingState((IList<string>) new List<string>()
        {
          "FinishedState",
          "DialingState"
        }),
        (IAsyncState) new DialingState(logger, phone, isAudioOnly, isMicMute, userName, uri, isVideoMute),
        (IAsyncState) new FinishedState()
        })
        {
            // Enters the pending state immediately on construction, with no argument.
            this.TransitionTo("PendingState", null);
        }
    }
}

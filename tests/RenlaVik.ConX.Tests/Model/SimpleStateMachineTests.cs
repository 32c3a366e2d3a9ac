using System;
using System.Collections.Generic;
using RenlaVik.ConX.Model.FSM;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class SimpleStateMachineTests
    {
        [Fact]
        public void A_transition_the_current_state_does_not_allow_is_refused()
        {
            var other = new BaseState("OtherState", null);
            var fsm = new SimpleStateMachine(System.Windows.Threading.Dispatcher.CurrentDispatcher, "Test",
                new List<IAsyncState> { new PendingState(new[] { FinishedState.KEY }), new FinishedState(), other });

            fsm.TransitionTo(PendingState.KEY);
            Action toOther = () => fsm.TransitionTo("OtherState");
            Assert.Throws<ArgumentException>(toOther);
            Assert.Equal(PendingState.KEY, fsm.State.Key);

            fsm.TransitionTo(FinishedState.KEY);
            Action back = () => fsm.TransitionTo(PendingState.KEY);
            Assert.Throws<ArgumentException>(back);
            Assert.Equal(FinishedState.KEY, fsm.State.Key);
        }
    }
}

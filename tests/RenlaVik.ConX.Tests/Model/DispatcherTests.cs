using System;
using System.Windows.Threading;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class DispatcherTests
    {
        [Fact]
        public void BeginInvoke_hands_every_argument_to_the_callback_on_the_dispatcher_thread()
        {
            var disp = new RenlaVik.ConX.Model.Dispatcher(Dispatcher.CurrentDispatcher);
            string seen = null;
            var frame = new DispatcherFrame();

            disp.BeginInvoke<int, string, object>((a, b, c) => { seen = $"{a} {b} {c ?? "null"}"; frame.Continue = false; }, 7, "x", null);
            Assert.Null(seen);
            Dispatcher.PushFrame(frame);

            Assert.Equal("7 x null", seen);
        }
    }
}

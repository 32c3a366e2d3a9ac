using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Conversation
{
    /// <summary>
    /// Sharing, on the conversation screen. Under Mono a share can't be chosen: the monitors' and
    /// windows' lists come from user32, and every share target (ITarget) holds a WPF ImageSource,
    /// as does each item of the sources' lists. The region controller that picks the sink views,
    /// the outliner and the external toolbar's view model hold WPF windows.
    /// </summary>
    public partial class ConversationTests
    {
        /// <summary>
        /// The presentation is started at the engine, as AvConversation.StartMonitorDataSharing
        /// does; DataSharing_Stop is what the external toolbar's stop button and the outliner
        /// publish.
        /// </summary>
        [Fact]
        public void Stopping_the_share_ends_the_presentation_and_the_screen_shows_nothing_shared()
        {
            OpenScreen();
            var share = _toolbar.ShareScreenViewModel;
            var sink = new SharingStateSinkViewModel { WellKnownServices = Services, Config = Services.GlobalConfig };
            sink.OnNavigatedTo(null);
            _call.LowLevelCall.OutgoingPresentation.StartMonitorPresentation(1);
            Until(() => share.IsScreenShared && sink.IsOutgoingDataSharingActive);

            DataSharing_Stop.PublishRequest(null);

            Until(() => !share.IsScreenShared && !sink.IsOutgoingDataSharingActive);
            Assert.Equal(DataSharingState.Inactive, _call.OutgoingDataSharingState);
            sink.OnDisappearing();
        }

        /// <summary>
        /// The far end shares; the region controller shows this sink when no video comes with the
        /// share, and the region navigates its view model: it asks for the presentation's texture
        /// (which AvD3DTexture, a WPF D3DImage, can't give under Mono) and lets its holder go when
        /// the share stops.
        /// </summary>
        [Fact]
        public void The_sharing_only_sink_asks_for_the_presentation_and_lets_it_go_when_the_share_stops()
        {
            OpenScreen();
            var layouts = RecordActivity<TurnDataSharingVideoLayoutRequest>();
            Remote.StartPresentation(_call.LowLevelCall);
            Until(() => _call.IncomingDataSharingState == DataSharingState.Active);

            var sink = new DataSharingOnlySinkViewModel { WellKnownServices = Services };
            sink.OnNavigatedTo(null);
            Until(() => layouts.Count == 1);
            Assert.True(((VideoLayoutInfo)layouts[0]).IsTurnedOn);
            Assert.NotNull(sink.DataSharingVideoSourceHolder);

            Remote.StopPresentation(_call.LowLevelCall);
            Until(() => sink.DataSharingVideoSourceHolder == null);
            // The other handlers of the share's end run before the screen closes.
            DispatcherPump.Until(() => false, 200);
        }
    }
}

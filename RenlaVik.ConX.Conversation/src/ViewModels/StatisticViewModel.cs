/*
 * Turns call statistics reports, delivered as events, into bindable per-stream figures for audio,
 * video and data sharing, plus combined totals. Navigation hands Activate to the base class's
 * ConditionalInvoke. Activate drops any earlier subscription and subscribes
 * OnEvent_StatsReportUpdated for delivery on the UI thread. OnDisappearing, Dispose and the
 * finalizer all unsubscribe through Cleanup. Each event goes to ShowStatsReport, which reads the
 * three stream infos, puts 0 or an empty string in place of a missing stream, derives totals, and
 * writes everything through property setters; the report is then disposed. Resolution constraint
 * enums become localized resource text, and the local call URL from the imported WellKnownServices
 * fills the sent addresses.
 */
using Prism.Regions;
using Prism.Events;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using System;
using System.ComponentModel.Composition;
using MediaEngineLib;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Properties;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// Exported to MEF under the "StatisticViewModel" contract as INavigationAware, so it is found
    /// by that contract name and interface rather than by its class type.
    /// </summary>
    [Export("StatisticViewModel", typeof(INavigationAware))]
    public class StatisticViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        #region ~Import

        /// <summary>
        /// Set by MEF composition after construction, so it is still null inside the constructor;
        /// ShowStatsReport reads the active conversation's local URL through it.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        #endregion

        #region ~Ctor

        /// <summary>
        /// Does no setup: the subscription waits for Activate, and imports arrive only after
        /// construction.
        /// </summary>
        public StatisticViewModel()
        {

        }

        #endregion

        #region ~Dtor

        /// <summary>
        /// Finalizer route: Dispose(false) still reaches Cleanup, so the event handler is removed
        /// even when the object was never disposed explicitly.
        /// </summary>
        ~StatisticViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// The disposing flag is not consulted: both the explicit path and the finalizer path call
        /// Cleanup, and the Disposed flag turns any later call into a no-op.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();

                Disposed = true;
            }
        }

        #endregion

        #region INavigationAware implementation

        /// <summary>
        /// Hands Activate to the base class's ConditionalInvoke together with the navigation
        /// context and the name "DummyView"; this is where navigation leads to Activate and so to
        /// the event subscription.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        /// <summary>
        /// Leaving the view removes the subscription, so reports stop updating the properties while
        /// nothing is shown; a later navigation subscribes again.
        /// </summary>
        public override void OnDisappearing()
        {
            Cleanup();
        }

        #endregion

        #region IEventSubscriber implementation

        public void SubscribeSelf()
        {
            // ThreadOption.UIThread makes the handler run on the UI thread, so the property
            // setters called from it update bound values on the thread that owns them.
            EventBase<StatsReportUpdated, StatsReportUpdatedEventArgs>.SubscribeTo(OnEvent_StatsReportUpdated, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            // Removes the same method reference that SubscribeSelf registered; Cleanup calls this
            // on the first Initialize too, before any subscription exists.
            EventBase<StatsReportUpdated, StatsReportUpdatedEventArgs>.UnsubscribeFrom(OnEvent_StatsReportUpdated);
        }

        #endregion

        #region ~Public methods

        /// <summary>
        /// Entry point reached from navigation; calling it again resets the subscription instead of
        /// adding a second one.
        /// </summary>
        public void Activate()
        {
            // Initialize
            Initialize();
        }

        #endregion

        #region ~Private methods

        /// <summary>
        /// Cleanup runs first so that a repeated Activate leaves one subscription to
        /// OnEvent_StatsReportUpdated instead of two.
        /// </summary>
        private void Initialize()
        {
            // Cleanup
            Cleanup();

            // Subscribe to events
            SubscribeSelf();
        }

        /// <summary>
        /// Shared by Initialize, OnDisappearing and Dispose; it only unsubscribes and leaves the
        /// displayed values as they were.
        /// </summary>
        public void Cleanup()
        {
            // Unsubscribe from events
            UnsubscribeSelf();
        }

        private void OnEvent_StatsReportUpdated(StatsReportUpdatedEventArgs e)
        {
            // The conversation hands each report on undisposed: it is released once read.
            try
            {
                // Runs on the UI thread because of how SubscribeSelf registered the handler.
                ShowStatsReport(e);
            }
            finally
            {
                // The finally block disposes the report even if ShowStatsReport throws part way.
                // In that case, properties already written keep their new values and the rest keep
                // the old ones. The ?. lets an event without a report pass the disposal step.
                e.StatsReport?.Dispose();
            }
        }

        /// <summary>
        /// Copies one report into the properties. Rate totals are averaged over StreamsCount,
        /// counts and data rates are summed, and dropped and skipped rates are pooled ratios across
        /// streams.
        /// </summary>
        private void ShowStatsReport(StatsReportUpdatedEventArgs e)
        {
            // Any of the three stream infos may be null when that stream is absent; each figure
            // below then falls back to 0, or to an empty string for text.
            ICallRTPStreamInfo audioInfo = e.StatsReport.AudioStreamInfo;
            ICallRTPStreamInfo videoInfo = e.StatsReport.VideoStreamInfo;
            ICallRTPStreamInfo dataInfo = e.StatsReport.DataSharingStreamInfo;

            // The null checks are taken once and reused by every assignment below.
            var isAudioInfoNull = audioInfo == null;
            var isVideoInfoNull = videoInfo == null;
            var isDataInfoNull = dataInfo == null;

            // StreamsCount is the divisor for the averaged rate totals; it comes from the report
            // and is not recounted from the non-null infos.
            var streamsCount = e.StatsReport.StreamsCount;

            if (streamsCount == 0)
            {
                // With no streams the method returns before any setter runs, so the view keeps the
                // figures from the previous report instead of dividing by zero.
                return;
            }

            // Payload data rates come from the current receiving interval, while the lost-packet
            // counts further down come from the running totals.
            AvarageDataReceivedAudio = isAudioInfoNull ? 0 : audioInfo.CurrentReceiving.PayloadDataRate;
            AvarageDataReceivedVideo = isVideoInfoNull ? 0 : videoInfo.CurrentReceiving.PayloadDataRate;
            AvarageDataReceivedData = isDataInfoNull ? 0 : dataInfo.CurrentReceiving.PayloadDataRate;
            // Data rates add up across streams; for example, 64 + 1500 + 0 gives 1564 for audio,
            // video and an absent data stream.
            AvarageDataReceivedTotal = AvarageDataReceivedAudio + AvarageDataReceivedVideo + AvarageDataReceivedData;

            AvarageDataSentAudio = isAudioInfoNull ? 0 : audioInfo.CurrentSending.PayloadDataRate;
            AvarageDataSentVideo = isVideoInfoNull ? 0 : videoInfo.CurrentSending.PayloadDataRate;
            AvarageDataSentData = isDataInfoNull ? 0 : dataInfo.CurrentSending.PayloadDataRate;
            AvarageDataSentTotal = AvarageDataSentAudio + AvarageDataSentVideo + AvarageDataSentData;

            ReceiveLossRateAudio = isAudioInfoNull ? 0 : audioInfo.CurrentReceiving.PacketLossFraction;
            ReceiveLossRateVideo = isVideoInfoNull ? 0 : videoInfo.CurrentReceiving.PacketLossFraction;
            ReceiveLossRateData = isDataInfoNull ? 0 : dataInfo.CurrentReceiving.PacketLossFraction;
            // Loss fractions are averaged, not added. With audio 0.02, video 0.04, no data stream
            // and StreamsCount 2, the total is (0.02 + 0.04 + 0) / 2 = 0.03. A missing stream adds
            // 0 to the sum, but the divisor stays StreamsCount as reported.
            ReceiveLossRateTotal = (ReceiveLossRateAudio + ReceiveLossRateVideo + ReceiveLossRateData) / streamsCount;

            ReceiveRestoredPacketsRateAudio = isAudioInfoNull ? 0 : audioInfo.CurrentReceiving.RestoredPacketsFraction;
            ReceiveRestoredPacketsRateVideo = isVideoInfoNull ? 0 : videoInfo.CurrentReceiving.RestoredPacketsFraction;
            ReceiveRestoredPacketsRateData = isDataInfoNull ? 0 : dataInfo.CurrentReceiving.RestoredPacketsFraction;
            // Averaged over StreamsCount in the same way as the loss fractions.
            ReceiveRestoredPacketsRateTotal = (ReceiveRestoredPacketsRateAudio + ReceiveRestoredPacketsRateVideo + ReceiveRestoredPacketsRateData) / streamsCount;

            ReceivePacketsLostAudio = isAudioInfoNull ? 0 : audioInfo.TotalReceiving.LostPackets;
            ReceivePacketsLostVideo = isVideoInfoNull ? 0 : videoInfo.TotalReceiving.LostPackets;
            ReceivePacketsLostData = isDataInfoNull ? 0 : dataInfo.TotalReceiving.LostPackets;
            // Lost-packet counts are cumulative totals, so they are summed, not averaged.
            ReceivePacketsLostTotal = ReceivePacketsLostAudio + ReceivePacketsLostVideo + ReceivePacketsLostData;

            SentLossRateAudio = isAudioInfoNull ? 0 : audioInfo.CurrentSending.PacketLossFraction;
            SentLossRateVideo = isVideoInfoNull ? 0 : videoInfo.CurrentSending.PacketLossFraction;
            SentLossRateData = isDataInfoNull ? 0 : dataInfo.CurrentSending.PacketLossFraction;
            // The sending side uses the same averaging as the receiving loss rate.
            SentLossRateTotal = (SentLossRateAudio + SentLossRateVideo + SentLossRateData) / streamsCount;

            SentPacketsLostAudio = isAudioInfoNull ? 0 : audioInfo.TotalSending.LostPackets;
            SentPacketsLostVideo = isVideoInfoNull ? 0 : videoInfo.TotalSending.LostPackets;
            SentPacketsLostData = isDataInfoNull ? 0 : dataInfo.TotalSending.LostPackets;
            SentPacketsLostTotal = SentPacketsLostAudio + SentPacketsLostVideo + SentPacketsLostData;

            // The dropped rate pools both directions of a stream: dropped received plus dropped
            // sent, divided by received plus sent packets.
            var packetsAudio = isAudioInfoNull ? 0 : audioInfo.TotalReceiving.Packets + audioInfo.TotalSending.Packets;
            var dropppedPacketsAudio = isAudioInfoNull ? 0 : audioInfo.TotalReceiving.DroppedPackets + audioInfo.TotalSending.DroppedPackets;
            // The zero guard leaves 0 for a stream with no packets, and the cast to double keeps
            // the division from truncating when the counters are integral.
            DroppdPacketsRateAudio = packetsAudio == 0 ? 0 : (double)dropppedPacketsAudio / packetsAudio;

            var packetsVideo = isVideoInfoNull ? 0 : videoInfo.TotalReceiving.Packets + videoInfo.TotalSending.Packets;
            var dropppedPacketsVideo = isVideoInfoNull ? 0 : videoInfo.TotalReceiving.DroppedPackets + videoInfo.TotalSending.DroppedPackets;
            DroppdPacketsRateVideo = packetsVideo == 0 ? 0 : (double)dropppedPacketsVideo / packetsVideo;

            var packetsData = isDataInfoNull ? 0 : dataInfo.TotalReceiving.Packets + dataInfo.TotalSending.Packets;
            var dropppedPacketsData = isDataInfoNull ? 0 : dataInfo.TotalReceiving.DroppedPackets + dataInfo.TotalSending.DroppedPackets;
            DroppdPacketsRateData = packetsData == 0 ? 0 : (double)dropppedPacketsData / packetsData;

            var packetsTotal = packetsAudio + packetsVideo + packetsData;
            var dropppedPacketsTotal = dropppedPacketsAudio + dropppedPacketsVideo + dropppedPacketsData;
            // The total is a pooled ratio, not a mean of the three rates. Audio with 10 dropped of
            // 1000 and video with 90 dropped of 9000 give 100 / 10000 = 0.01, so busier streams
            // weigh more.
            DroppdPacketsRateTotal = packetsTotal == 0 ? 0 : (double)dropppedPacketsTotal / packetsTotal;

            // Skipped-frame rates follow the same pooling pattern as dropped packets, using frames
            // instead of packets.
            var skippedFramesAudio = isAudioInfoNull ? 0 : audioInfo.TotalReceiving.SkippedFrames + audioInfo.TotalSending.SkippedFrames;
            var framesAudio = isAudioInfoNull ? 0 : audioInfo.TotalReceiving.Frames + audioInfo.TotalSending.Frames;
            SkippedFrameRateAudio = framesAudio == 0 ? 0 : (double)skippedFramesAudio / framesAudio;

            var skippedFramesVideo = isVideoInfoNull ? 0 : videoInfo.TotalReceiving.SkippedFrames + videoInfo.TotalSending.SkippedFrames;
            var framesVideo = isVideoInfoNull ? 0 : videoInfo.TotalReceiving.Frames + videoInfo.TotalSending.Frames;
            SkippedFrameRateVideo = framesVideo == 0 ? 0 : (double)skippedFramesVideo / framesVideo;

            var skippedFramesData = isDataInfoNull ? 0 : dataInfo.TotalReceiving.SkippedFrames + dataInfo.TotalSending.SkippedFrames;
            var framesData = isDataInfoNull ? 0 : dataInfo.TotalReceiving.Frames + dataInfo.TotalSending.Frames;
            SkippedFrameRateData = framesData == 0 ? 0 : (double)skippedFramesData / framesData;

            var skippedFramesTotal = skippedFramesAudio + skippedFramesVideo + skippedFramesData;
            var framesTotal = framesAudio + framesVideo + framesData;
            // Pooled across streams in the same way as DroppdPacketsRateTotal.
            SkippedFrameRateTotal = framesTotal == 0 ? 0 : (double)skippedFramesTotal / framesTotal;

            // Each jitter buffer figure adds the receiving and sending delays of one stream; no
            // total across streams is kept.
            JitterBufferSizeAudio = isAudioInfoNull ? 0 : audioInfo.CurrentReceiving.JitterBufferDelay + audioInfo.CurrentSending.JitterBufferDelay;
            JitterBufferSizeVideo = isVideoInfoNull ? 0 : videoInfo.CurrentReceiving.JitterBufferDelay + videoInfo.CurrentSending.JitterBufferDelay;
            JitterBufferSizeData = isDataInfoNull ? 0 : dataInfo.CurrentReceiving.JitterBufferDelay + dataInfo.CurrentSending.JitterBufferDelay;

            // The service chain is walked on every report, so it reflects the call active at that
            // moment. Its local URL becomes the sent address for both audio and video.
            var senderAddress = WellKnownServices.AvPhone.ActiveConversation.LowLevelCall.CallInfo.LocalURL;

            // Video frame rates are rounded to two decimals; the data-sharing frame rates below
            // are passed through unrounded.
            VideoFrameRateSend = isVideoInfoNull ? 0 : Math.Round(videoInfo.CurrentSending.FrameRate, 2);
            VideoFrameRateReceived = isVideoInfoNull ? 0 : Math.Round(videoInfo.CurrentReceiving.FrameRate, 2);
            // Resolutions come from MediaInfo, not from the stream infos, so they are formatted
            // even when the video stream is missing; for example, 1280 and 720 give "1280 x 720".
            VideoResolutionSent = e.StatsReport.MediaInfo.VideoTransmitWidth + " x " + e.StatsReport.MediaInfo.VideoTransmitHeight;
            VideoResolutionReceived = e.StatsReport.MediaInfo.VideoPlaybackWidth + " x " + e.StatsReport.MediaInfo.VideoPlaybackHeight;
            // The constraint enums become localized text through the two converters below; sending
            // and receiving use different enum types.
            LimitedBySent = METxResolutionConstraintToString(e.StatsReport.MediaInfo.TransmitResolutionConstraint);
            LimitedByReceived = MERxResolutionConstraintToString(e.StatsReport.MediaInfo.ReceiveResolutionConstraint);
            VideoAddressSent = senderAddress;
            VideoAddressReceived = isVideoInfoNull ? "" : videoInfo.RemoteIP;
            // The sent port shows the local RTCP port and the received port shows the remote one;
            // both are 0 without a video stream.
            VideoOnPortSent = isVideoInfoNull ? 0 : videoInfo.LocalRTCPPort;
            VideoOnPortReceived = isVideoInfoNull ? 0 : videoInfo.RemoteRTCPPort;
            VideoCodecSent = isVideoInfoNull ? "" : videoInfo.CurrentSending.Codec;
            VideoCodecReceived = isVideoInfoNull ? "" : videoInfo.CurrentReceiving.Codec;

            AudioAddressSent = senderAddress;
            AudioAddressReceived = isAudioInfoNull ? "" : audioInfo.RemoteIP;
            AudioOnPortSent = isAudioInfoNull ? 0 : audioInfo.LocalRTCPPort;
            AudioOnPortReceived = isAudioInfoNull ? 0 : audioInfo.RemoteRTCPPort;
            AudioCodecSent = isAudioInfoNull ? "" : audioInfo.CurrentSending.Codec;
            AudioCodecReceived = isAudioInfoNull ? "" : audioInfo.CurrentReceiving.Codec;

            // Data-sharing resolutions use the presentation video dimensions from MediaInfo, in
            // the same "W x H" form.
            DataResolutionSent = e.StatsReport.MediaInfo.PresentationVideoTransmitWidth + " x " + e.StatsReport.MediaInfo.PresentationVideoTransmitHeight;
            DataResolutionReceived = e.StatsReport.MediaInfo.PresentationVideoPlaybackWidth + " x " + e.StatsReport.MediaInfo.PresentationVideoPlaybackHeight;
            DataFrameRateSent = isDataInfoNull ? 0 : dataInfo.CurrentSending.FrameRate;
            DataFrameRateReceived = isDataInfoNull ? 0 : dataInfo.CurrentReceiving.FrameRate;
            DataCodecSent = isDataInfoNull ? "" : dataInfo.CurrentSending.Codec;
            DataCodecReceived = isDataInfoNull ? "" : dataInfo.CurrentReceiving.Codec;
            DataOnPortSent = isDataInfoNull ? 0 : dataInfo.LocalRTCPPort;
            DataOnPortReceived = isDataInfoNull ? 0 : dataInfo.RemoteRTCPPort;
        }

        /// <summary>
        /// Maps each receive-side constraint to its resource string; any value not listed falls
        /// back to the not-available abbreviation.
        /// </summary>
        private string MERxResolutionConstraintToString(MERxResolutionConstraint constraint)
        {
            // The empty initial value is overwritten on every path, since the default branch also
            // assigns.
            string resourceString = string.Empty;

            switch (constraint)
            {
                case MERxResolutionConstraint.ME_RXRES_None:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_None;
                    break;
                case MERxResolutionConstraint.ME_RXRES_Bandwidth:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Bandwidth;
                    break;
                case MERxResolutionConstraint.ME_RXRES_Codec:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Codec;
                    break;
                case MERxResolutionConstraint.ME_RXRES_CPUSpeed:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_CPUSpeed;
                    break;
                case MERxResolutionConstraint.ME_RXRES_Mask:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Mask;
                    break;
                default:
                    resourceString = Resources.stats_item_not_available_abbr;
                    break;
            }
            return resourceString;
        }

        /// <summary>
        /// Sending-side counterpart with two extra cases, Camera and RemoteCapability. None,
        /// Bandwidth, Codec, CPUSpeed and Mask share their resource strings with the receive side.
        /// </summary>
        private string METxResolutionConstraintToString(METxResolutionConstraint constraint)
        {
            string resourceString = string.Empty;
            switch (constraint)
            {
                case METxResolutionConstraint.ME_TXRES_None:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_None;
                    break;
                case METxResolutionConstraint.ME_TXRES_Camera:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Camera;
                    break;
                case METxResolutionConstraint.ME_TXRES_Bandwidth:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Bandwidth;
                    break;
                case METxResolutionConstraint.ME_TXRES_Codec:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Codec;
                    break;
                case METxResolutionConstraint.ME_TXRES_CPUSpeed:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_CPUSpeed;
                    break;
                case METxResolutionConstraint.ME_TXRES_RemoteCapability:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_RemoteCapability;
                    break;
                case METxResolutionConstraint.ME_TXRES_Mask:
                    resourceString = Resources.stats_item_limited_by_resolutionConstraint_Mask;
                    break;
                default:
                    // Unlisted values show the not-available abbreviation rather than an empty
                    // string.
                    resourceString = Resources.stats_item_not_available_abbr;
                    break;
            }
            return resourceString;
        }
        #endregion

        #region ~Fields

        /// <summary>
        /// Backing fields for the bound properties. default(...) gives 0 for numbers and null for
        /// strings, so the text properties stay null until the first report with streams arrives.
        /// </summary>
        private double _avarageDataReceivedAudio = default(double);
        private double _avarageDataReceivedVideo = default(double);
        private double _avarageDataReceivedData = default(double);
        private double _avarageDataReceivedTotal = default(double);

        private double _avarageDataSentAudio = default(double);
        private double _avarageDataSentVideo = default(double);
        private double _avarageDataSentData = default(double);
        private double _avarageDataSentTotal = default(double);

        private double _receiveLossRateAudio = default(double);
        private double _receiveLossRateVideo = default(double);
        private double _receiveLossRateData = default(double);
        private double _receiveLossRateTotal = default(double);

        private double _receiveRestoredPacketsRateAudio = default(double);
        private double _receiveRestoredPacketsRateVideo = default(double);
        private double _receiveRestoredPacketsRateData = default(double);
        private double _receiveRestoredPacketsRateTotal = default(double);

        private double _receivePacketsLostAudio = default(double);
        private double _receivePacketsLostVideo = default(double);
        private double _receivePacketsLostData = default(double);
        private double _receivePacketsLostTotal = default(double);

        private double _sentLossRateAudio = default(double);
        private double _sentLossRateVideo = default(double);
        private double _sentLossRateData = default(double);
        private double _sentLossRateTotal = default(double);

        private double _sentPacketsLostAudio = default(double);
        private double _sentPacketsLostVideo = default(double);
        private double _sentPacketsLostData = default(double);
        private double _sentPacketsLostTotal = default(double);

        private double _droppdPacketsRateAudio = default(double);
        private double _droppdPacketsRateVideo = default(double);
        private double _droppdPacketsRateData = default(double);
        private double _droppdPacketsRateTotal = default(double);

        /// <summary>
        /// Backs SkippedFrameRateAudio; renaming it means changing both the field and that
        /// property's getter and setter.
        /// </summary>
        private double _skippedFrameRateRateAudio = default(double);
        private double _skippedFrameRateVideo = default(double);
        private double _skippedFrameRateData = default(double);
        private double _skippedFrameRateTotal = default(double);

        private double _jitterBufferSizeAudio = default(double);
        private double _jitterBufferSizeVideo = default(double);
        private double _jitterBufferSizeData = default(double);
        /// <summary>
        /// Video and data-sharing detail fields; the ports are int, while every rate and count
        /// above is double.
        /// </summary>
        private double _videoFrameRateSend = default(double);
        private double _videoFrameRateReceived = default(double);
        private string _videoResolutionSent = default(string); 
        private string _videoResolutionReceived = default(string);
        private string _limitedBySent = default(string);
        private string _limitedByReceived = default(string);

        private string _videoAddressSent = default(string);
        private string _videoAddressReceived = default(string);
        private int _videoOnPortSent = default(int);
        private int _videoOnPortReceived = default(int);
        private string _videoCodecSent = default(string);
        private string _videoCodecReceived = default(string);

        private string _audioAddressSent = default(string);
        private string _audioAddressReceived = default(string);
        private int _audioOnPortSent = default(int);
        private int _audioOnPortReceived = default(int);
        private string _audioCodecSent = default(string);
        private string _audioCodecReceived = default(string);

        private string _dataResolutionSent = default(string);
        private string _dataResolutionReceived = default(string);
        private double _dataFrameRateSent = default(double);
        private double _dataFrameRateReceived = default(double);
        private string _dataCodecSent = default(string);
        private string _dataCodecReceived = default(string);
        private int _dataOnPortSent = default(int);
        private int _dataOnPortReceived = default(int);
        #endregion

        #region ~Public properties

        /// <summary>
        /// Each property reads its backing field and writes through the base class's SetProperty;
        /// inside this class, ShowStatsReport is the only writer.
        /// </summary>
        public double AvarageDataReceivedAudio
        {
            get { return _avarageDataReceivedAudio; }
            set { SetProperty(ref _avarageDataReceivedAudio, value); }
        }
        public double AvarageDataReceivedVideo
        {
            get { return _avarageDataReceivedVideo; }
            set { SetProperty(ref _avarageDataReceivedVideo, value); }
        }
        public double AvarageDataReceivedData
        {
            get { return _avarageDataReceivedData; }
            set { SetProperty(ref _avarageDataReceivedData, value); }
        }
        /// <summary>
        /// Sum of the three received rates, assigned after them.
        /// </summary>
        public double AvarageDataReceivedTotal
        {
            get { return _avarageDataReceivedTotal; }
            set { SetProperty(ref _avarageDataReceivedTotal, value); }
        }

        public double AvarageDataSentAudio
        {
            get { return _avarageDataSentAudio; }
            set { SetProperty(ref _avarageDataSentAudio, value); }
        }
        public double AvarageDataSentVideo
        {
            get { return _avarageDataSentVideo; }
            set { SetProperty(ref _avarageDataSentVideo, value); }
        }
        public double AvarageDataSentData
        {
            get { return _avarageDataSentData; }
            set { SetProperty(ref _avarageDataSentData, value); }
        }
        public double AvarageDataSentTotal
        {
            get { return _avarageDataSentTotal; }
            set { SetProperty(ref _avarageDataSentTotal, value); }
        }

        public double ReceiveLossRateAudio
        {
            get { return _receiveLossRateAudio; }
            set { SetProperty(ref _receiveLossRateAudio, value); }
        }
        public double ReceiveLossRateVideo
        {
            get { return _receiveLossRateVideo; }
            set { SetProperty(ref _receiveLossRateVideo, value); }
        }
        public double ReceiveLossRateData
        {
            get { return _receiveLossRateData; }
            set { SetProperty(ref _receiveLossRateData, value); }
        }
        /// <summary>
        /// Averaged over StreamsCount, unlike the data-rate totals, which are sums.
        /// </summary>
        public double ReceiveLossRateTotal
        {
            get { return _receiveLossRateTotal; }
            set { SetProperty(ref _receiveLossRateTotal, value); }
        }

        public double ReceiveRestoredPacketsRateAudio
        {
            get { return _receiveRestoredPacketsRateAudio; }
            set { SetProperty(ref _receiveRestoredPacketsRateAudio, value); }
        }
        public double ReceiveRestoredPacketsRateVideo
        {
            get { return _receiveRestoredPacketsRateVideo; }
            set { SetProperty(ref _receiveRestoredPacketsRateVideo, value); }
        }
        public double ReceiveRestoredPacketsRateData
        {
            get { return _receiveRestoredPacketsRateData; }
            set { SetProperty(ref _receiveRestoredPacketsRateData, value); }
        }
        public double ReceiveRestoredPacketsRateTotal
        {
            get { return _receiveRestoredPacketsRateTotal; }
            set { SetProperty(ref _receiveRestoredPacketsRateTotal, value); }
        }

        public double ReceivePacketsLostAudio
        {
            get { return _receivePacketsLostAudio; }
            set { SetProperty(ref _receivePacketsLostAudio, value); }
        }
        public double ReceivePacketsLostVideo
        {
            get { return _receivePacketsLostVideo; }
            set { SetProperty(ref _receivePacketsLostVideo, value); }
        }
        public double ReceivePacketsLostData
        {
            get { return _receivePacketsLostData; }
            set { SetProperty(ref _receivePacketsLostData, value); }
        }
        /// <summary>
        /// Summed across streams from cumulative counts.
        /// </summary>
        public double ReceivePacketsLostTotal
        {
            get { return _receivePacketsLostTotal; }
            set { SetProperty(ref _receivePacketsLostTotal, value); }
        }

        public double SentLossRateAudio
        {
            get { return _sentLossRateAudio; }
            set { SetProperty(ref _sentLossRateAudio, value); }
        }
        public double SentLossRateVideo
        {
            get { return _sentLossRateVideo; }
            set { SetProperty(ref _sentLossRateVideo, value); }
        }
        public double SentLossRateData
        {
            get { return _sentLossRateData; }
            set { SetProperty(ref _sentLossRateData, value); }
        }
        public double SentLossRateTotal
        {
            get { return _sentLossRateTotal; }
            set { SetProperty(ref _sentLossRateTotal, value); }
        }

        public double SentPacketsLostAudio
        {
            get { return _sentPacketsLostAudio; }
            set { SetProperty(ref _sentPacketsLostAudio, value); }
        }
        public double SentPacketsLostVideo
        {
            get { return _sentPacketsLostVideo; }
            set { SetProperty(ref _sentPacketsLostVideo, value); }
        }
        public double SentPacketsLostData
        {
            get { return _sentPacketsLostData; }
            set { SetProperty(ref _sentPacketsLostData, value); }
        }
        public double SentPacketsLostTotal
        {
            get { return _sentPacketsLostTotal; }
            set { SetProperty(ref _sentPacketsLostTotal, value); }
        }


        public double DroppdPacketsRateAudio
        {
            get { return _droppdPacketsRateAudio; }
            set { SetProperty(ref _droppdPacketsRateAudio, value); }
        }
        public double DroppdPacketsRateVideo
        {
            get { return _droppdPacketsRateVideo; }
            set { SetProperty(ref _droppdPacketsRateVideo, value); }
        }
        public double DroppdPacketsRateData
        {
            get { return _droppdPacketsRateData; }
            set { SetProperty(ref _droppdPacketsRateData, value); }
        }
        /// <summary>
        /// A fraction computed as pooled dropped packets over total packets, so 0.01 means one
        /// percent.
        /// </summary>
        public double DroppdPacketsRateTotal
        {
            get { return _droppdPacketsRateTotal; }
            set { SetProperty(ref _droppdPacketsRateTotal, value); }
        }

        /// <summary>
        /// Backed by _skippedFrameRateRateAudio.
        /// </summary>
        public double SkippedFrameRateAudio
        {
            get { return _skippedFrameRateRateAudio; }
            set { SetProperty(ref _skippedFrameRateRateAudio, value); }
        }
        public double SkippedFrameRateVideo
        {
            get { return _skippedFrameRateVideo; }
            set { SetProperty(ref _skippedFrameRateVideo, value); }
        }
        public double SkippedFrameRateData
        {
            get { return _skippedFrameRateData; }
            set { SetProperty(ref _skippedFrameRateData, value); }
        }
        public double SkippedFrameRateTotal
        {
            get { return _skippedFrameRateTotal; }
            set { SetProperty(ref _skippedFrameRateTotal, value); }
        }

        /// <summary>
        /// Per-stream sum of receiving and sending jitter buffer delay; this group has no Total
        /// property.
        /// </summary>
        public double JitterBufferSizeAudio
        {
            get { return _jitterBufferSizeAudio; }
            set { SetProperty(ref _jitterBufferSizeAudio, value); }
        }
        public double JitterBufferSizeVideo
        {
            get { return _jitterBufferSizeVideo; }
            set { SetProperty(ref _jitterBufferSizeVideo, value); }
        }
        public double JitterBufferSizeData
        {
            get { return _jitterBufferSizeData; }
            set { SetProperty(ref _jitterBufferSizeData, value); }
        }

        /// <summary>
        /// Rounded to two decimals by ShowStatsReport.
        /// </summary>
        public double VideoFrameRateSend
        {
            get { return _videoFrameRateSend; }
            set { SetProperty(ref _videoFrameRateSend, value); }
        }

        public double VideoFrameRateReceived
        {
            get { return _videoFrameRateReceived; }
            set { SetProperty(ref _videoFrameRateReceived, value); }
        }

        /// <summary>
        /// Preformatted "W x H" text built from MediaInfo.
        /// </summary>
        public string VideoResolutionSent
        {
            get { return _videoResolutionSent; }
            set { SetProperty(ref _videoResolutionSent, value); }
        }

        public string VideoResolutionReceived
        {
            get { return _videoResolutionReceived; }
            set { SetProperty(ref _videoResolutionReceived, value); }
        }

        /// <summary>
        /// Localized constraint text from METxResolutionConstraintToString; LimitedByReceived uses
        /// the receive-side converter.
        /// </summary>
        public string LimitedBySent
        {
            get { return _limitedBySent; }
            set { SetProperty(ref _limitedBySent, value); }
        }

        public string LimitedByReceived
        {
            get { return _limitedByReceived; }
            set { SetProperty(ref _limitedByReceived, value); }
        }

        /// <summary>
        /// Holds the local call URL, the same value as AudioAddressSent.
        /// </summary>
        public string VideoAddressSent
        {
            get { return _videoAddressSent; }
            set { SetProperty(ref _videoAddressSent, value); }
        }

        public string VideoAddressReceived
        {
            get { return _videoAddressReceived; }
            set { SetProperty(ref _videoAddressReceived, value); }
        }

        /// <summary>
        /// Local RTCP port of the video stream, or 0 when there is none.
        /// </summary>
        public int VideoOnPortSent
        {
            get { return _videoOnPortSent; }
            set { SetProperty(ref _videoOnPortSent, value); }
        }

        public int VideoOnPortReceived
        {
            get { return _videoOnPortReceived; }
            set { SetProperty(ref _videoOnPortReceived, value); }
        }

        public string VideoCodecSent
        {
            get { return _videoCodecSent; }
            set { SetProperty(ref _videoCodecSent, value); }
        }

        public string VideoCodecReceived
        {
            get { return _videoCodecReceived; }
            set { SetProperty(ref _videoCodecReceived, value); }
        }

        /// <summary>
        /// Audio counterparts of the video address, port and codec properties, filled from the
        /// audio stream info.
        /// </summary>
        public string AudioAddressSent
        {
            get { return _audioAddressSent; }
            set { SetProperty(ref _audioAddressSent, value); }
        }

        public string AudioAddressReceived
        {
            get { return _audioAddressReceived; }
            set { SetProperty(ref _audioAddressReceived, value); }
        }

        public int AudioOnPortSent
        {
            get { return _audioOnPortSent; }
            set { SetProperty(ref _audioOnPortSent, value); }
        }

        public int AudioOnPortReceived
        {
            get { return _audioOnPortReceived; }
            set { SetProperty(ref _audioOnPortReceived, value); }
        }

        public string AudioCodecSent
        {
            get { return _audioCodecSent; }
            set { SetProperty(ref _audioCodecSent, value); }
        }

        public string AudioCodecReceived
        {
            get { return _audioCodecReceived; }
            set { SetProperty(ref _audioCodecReceived, value); }
        }

        /// <summary>
        /// Presentation video dimensions, set even when no data-sharing stream info is present.
        /// </summary>
        public string DataResolutionSent
        {
            get { return _dataResolutionSent; }
            set { SetProperty(ref _dataResolutionSent, value); }
        }

        public string DataResolutionReceived
        {
            get { return _dataResolutionReceived; }
            set { SetProperty(ref _dataResolutionReceived, value); }
        }

        /// <summary>
        /// Unrounded, unlike VideoFrameRateSend.
        /// </summary>
        public double DataFrameRateSent
        {
            get { return _dataFrameRateSent; }
            set { SetProperty(ref _dataFrameRateSent, value); }
        }

        public double DataFrameRateReceived
        {
            get { return _dataFrameRateReceived; }
            set { SetProperty(ref _dataFrameRateReceived, value); }
        }

        public string DataCodecSent
        {
            get { return _dataCodecSent; }
            set { SetProperty(ref _dataCodecSent, value); }
        }

        public string DataCodecReceived
        {
            get { return _dataCodecReceived; }
            set { SetProperty(ref _dataCodecReceived, value); }
        }

        /// <summary>
        /// Local RTCP port of the data-sharing stream; DataOnPortReceived holds the remote one.
        /// </summary>
        public int DataOnPortSent
        {
            get { return _dataOnPortSent; }
            set { SetProperty(ref _dataOnPortSent, value); }
        }

        public int DataOnPortReceived
        {
            get { return _dataOnPortReceived; }
            set { SetProperty(ref _dataOnPortReceived, value); }
        }
        #endregion
    }
}

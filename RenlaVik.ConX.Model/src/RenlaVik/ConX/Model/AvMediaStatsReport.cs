using System.Linq;
using System.Runtime.InteropServices;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// The call's media figures and its audio, video and data-sharing RTP streams at one moment.
    /// A stream the call does not carry is null and is not counted. Dispose releases the engine
    /// objects.
    /// </summary>
    public class AvMediaStatsReport : IAvMediaStatsReport
    {
        // Names under which the engine's RTP info holds each stream.
        public const string AudioStreamName = "audio";
        public const string VideoStreamName = "video";
        public const string DataSharingStreamName = "presentation";

        public AvMediaStatsReport(CallInfo info)
        {
            MediaInfo = info.MediaInfo;
            AudioStreamInfo = info.GetSafely_RtpInfo(AudioStreamName);
            VideoStreamInfo = info.GetSafely_RtpInfo(VideoStreamName);
            DataSharingStreamInfo = info.GetSafely_RtpInfo(DataSharingStreamName);
        }

        public ICallMediaInfo MediaInfo { get; private set; }

        public ICallRTPStreamInfo AudioStreamInfo { get; private set; }

        public ICallRTPStreamInfo VideoStreamInfo { get; private set; }

        public ICallRTPStreamInfo DataSharingStreamInfo { get; private set; }

        public int StreamsCount
        {
            get { return new object[] { AudioStreamInfo, VideoStreamInfo, DataSharingStreamInfo }.Count(s => s != null); }
        }

        public void Dispose()
        {
            foreach (var o in new object[] { MediaInfo, AudioStreamInfo, VideoStreamInfo, DataSharingStreamInfo })
            {
                if (o != null && Marshal.IsComObject(o))
                {
                    Marshal.ReleaseComObject(o);
                }
            }
            MediaInfo = null;
            AudioStreamInfo = VideoStreamInfo = DataSharingStreamInfo = null;
        }
    }
}

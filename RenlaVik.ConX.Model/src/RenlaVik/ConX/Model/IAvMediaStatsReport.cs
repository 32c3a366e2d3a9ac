/*
 * Groups MediaEngineLib media info, RTP stream info for audio, video and data sharing, and a
 * stream count behind a disposable interface that IAvConversation.QueryMediaStatsReport returns.
 */
using System;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    public interface IAvMediaStatsReport : System.IDisposable
    {
        ICallMediaInfo MediaInfo { get; }
        ICallRTPStreamInfo AudioStreamInfo { get; }
        ICallRTPStreamInfo VideoStreamInfo { get; }
        ICallRTPStreamInfo DataSharingStreamInfo { get; }
        int StreamsCount { get; }
    }
}

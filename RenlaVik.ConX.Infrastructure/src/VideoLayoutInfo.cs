/*
 * Immutable record of video state: whether video is on, the chosen layout, and whether the call is
 * a conference.
 */
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Infrastructure
{
  public class VideoLayoutInfo
  {
    public VideoLayoutInfo(bool isTurnedOn, ConversationVideoLayouts layout, bool isConference)
    {
      IsTurnedOn = isTurnedOn;
      Layout = layout;
      IsConference = isConference;
    }

    public bool                 IsTurnedOn   { get; }
    public bool                 IsConference { get; }
    public ConversationVideoLayouts Layout { get; }
  }
}

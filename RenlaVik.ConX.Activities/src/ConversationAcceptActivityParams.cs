/*
 * Immutable set of options for accepting a conversation: the region name and target view URI, plus
 * flags for audio-only, muted camera and muted microphone, all fixed by the constructor.
 */
using System;

namespace RenlaVik.ConX.Activities
{
    public class ConversationAcceptActivityParams
    {
        public ConversationAcceptActivityParams(string regionName, Uri targetView, bool isAudioOnly, bool isCamMuted, bool isMicMuted)
        {
            RegionName = regionName;
            TargetView = targetView;
            IsAudioOnly = isAudioOnly;
            IsCamMuted = isCamMuted;
            IsMicMuted = isMicMuted;
        }

        public bool IsAudioOnly { get; }

        public bool IsCamMuted { get; }

        public bool IsMicMuted { get; }

        public Uri TargetView { get; }

        public string RegionName { get; }
    }
}

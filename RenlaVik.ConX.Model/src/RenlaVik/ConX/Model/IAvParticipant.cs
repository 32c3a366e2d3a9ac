/*
 * Describes one conversation participant: identity, connection and mute state, the MediaEngineLib
 * participant, and commands for muting, clicks, video layout, tagging, speaker highlighting and
 * language. It raises PropertyChanged, must be disposed, and implements IComparable, so
 * participant lists can be sorted with the default comparer.
 */
using System;
using System.ComponentModel;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    public interface IAvParticipant : INotifyPropertyChanged, System.IDisposable, IComparable
    {
        string Id { get; }

        string DisplayName { get; } // Participant's DisplayName. If not available, the SIP URI of the remote participant is returned

        string URI { get; }

        string CallId { get; }

        bool IsSelf { get; }

        bool IsConnected { get; }

        /// <summary>
        /// Mute state can be set here directly as well as through Mute and Unmute below.
        /// </summary>
        bool IsMuted { get; set; }

        bool IsMuteEnabled { get; }

        Participant LowLevelParticipant { get; }

        bool IsMaintenance { get; }

        void Mute();

        void Unmute();

        void Click(int x, int y, int width, int height);

        void ModifyVideoLayout(string layout);

        void ModifyVideoLayoutPane(int pane, string layout);

        void EnableTagging(bool isEnabled);

        void EnableActiveSpeakerHighlighting(bool isEnabled);

        /// <summary>
        /// The parameters are typed object, so the argument types accepted are fixed by the
        /// implementation, not by this signature.
        /// </summary>
        void SetLanguage(object speaking, object translate, object transcription);
    }
}

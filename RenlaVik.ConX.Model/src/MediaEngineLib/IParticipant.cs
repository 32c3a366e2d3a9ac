/*
 * Represents one call participant over COM. Identity strings, the self flag, state, allowed
 * actions and mute state are read-only properties. Changes go through methods: muting, video
 * layout for the whole view or a single pane, tagging, speaker highlighting, clicks, mute
 * notifications and language choices.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("80F0A90B-4A57-4CA1-9F5F-3688FF8CBFCF")]
    public interface IParticipant
    {
        [DispId(1)]
        string ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string URI
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        string CallID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        bool IsSelf
        {
            [DispId(5)]
            get;
        }

        [DispId(6)]
        DVParticipantState State
        {
            [DispId(6)]
            get;
        }

        /// <summary>
        /// Comes back as a raw int rather than an enum type.
        /// </summary>
        [DispId(9)]
        int AllowedActions
        {
            [DispId(9)]
            get;
        }

        [DispId(13)]
        bool IsMaintenance
        {
            [DispId(13)]
            get;
        }

        /// <summary>
        /// Has no setter on this interface; Mute and Unmute are separate calls.
        /// </summary>
        [DispId(18)]
        bool IsAudioMute
        {
            [DispId(18)]
            get;
        }

        [DispId(30)]
        void Mute();

        [DispId(31)]
        void Unmute();

        [DispId(37)]
        void ModifyVideoLayout([In][MarshalAs(UnmanagedType.BStr)] string layout);

        [DispId(39)]
        void EnableTagging([In] bool EnableTagging);

        [DispId(40)]
        void EnableActiveSpeakerHighlighting([In] bool enableHighlighting);

        /// <summary>
        /// Sends the click position together with the window's width and height in one call, all as
        /// ints.
        /// </summary>
        [DispId(41)]
        void Click([In] int xPosition, [In] int yPosition, [In] int windowWidth, [In] int windowHeight);

        /// <summary>
        /// Like ModifyVideoLayout, plus an int that selects the pane; the layout travels as a BStr.
        /// </summary>
        [DispId(42)]
        void ModifyVideoLayoutPane([In] int pane, [In][MarshalAs(UnmanagedType.BStr)] string layout);

        /// <summary>
        /// Takes a bool, unlike Mute and Unmute, which take no arguments.
        /// </summary>
        [DispId(43)]
        void AudioMuteNotification([In] bool audio_mute);

        [DispId(44)]
        void VideoMuteNotification([In] bool video_mute);

        /// <summary>
        /// All three arguments are optional VARIANTs, so a caller may pass any subset of them;
        /// omitted ones are sent as missing parameters, not as empty values.
        /// </summary>
        [DispId(46)]
        void SetLanguage([In][Optional][MarshalAs(UnmanagedType.Struct)] object speaking, [In][Optional][MarshalAs(UnmanagedType.Struct)] object translate, [In][Optional][MarshalAs(UnmanagedType.Struct)] object transcription);
    }
}

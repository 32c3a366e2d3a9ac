/*
 * Late-bound COM view of a conference: identity and PIN strings, connection state, permission and
 * status flags, and actions for layout and muting, plus two methods that return a Call. Every
 * member is dispatched by its DispId, and strings cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [Guid("6A5EA39E-991A-43C0-9549-4D775B4AD81E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConference
    {
        [DispId(1)]
        Participants Participants
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        string ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(6)]
        string GuestPin
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(11)]
        DVConferenceConnectionState ConnectionState
        {
            get;
        }

        /// <summary>
        /// The Can* flags sit beside MuteAll and UnmuteAll, but nothing in this interface links
        /// them, so a caller that wants to honor them must read them before acting.
        /// </summary>
        [DispId(15)]
        bool CanMuteAll
        {
            get;
        }

        [DispId(16)]
        bool CanUnmuteAll
        {
            get;
        }

        [DispId(17)]
        bool CanMuteOtherParticipant
        {
            get;
        }

        [DispId(18)]
        bool CanUnmuteOtherParticipant
        {
            get;
        }

        [DispId(19)]
        bool IsLocked
        {
            get;
        }

        [DispId(20)]
        bool IsSTTEnabled
        {
            get;
        }

        /// <summary>
        /// IsMuteAll reports the current state and is separate from the MuteAll action at DispId
        /// 35.
        /// </summary>
        [DispId(22)]
        bool IsMuteAll
        {
            get;
        }

        /// <summary>
        /// Takes the layout mode by value as an [In] parameter and returns nothing, so this call
        /// gives no result back.
        /// </summary>
        [DispId(29)]
        void SetVideoLayoutMode([In]DVConferenceVideoLayoutMode VideoLayoutMode);
        /// <summary>
        /// Initialize and Accept each return a Call marshaled as an interface pointer.
        /// </summary>
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Call Initialize();

        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Call Accept();

        [DispId(34)]
        void Leave();

        [DispId(35)]
        void MuteAll();

        [DispId(36)]
        void UnmuteAll();

    }
}

/*
 * Late-bound COM view of a single call, with methods that drive the call and properties for its
 * state, media flags and related objects. The interface is dispatch-only, so each member is
 * reached through IDispatch by its DispId, and the numbers, not the names, must match the
 * component. Strings cross as BSTRs, and object-valued members come back as interface pointers
 * that the runtime wraps.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    [Guid("8310421E-9CAB-4AB5-9723-F918FCA29F9D")]
    public interface ICall
    {
        [DispId(2)]
        void Invite();

        [DispId(3)]
        void Answer();

        /// <summary>
        /// The code is a plain int rather than one of the reason-code enums, so callers pick the
        /// number themselves and nothing here limits its range.
        /// </summary>
        [DispId(4)]
        void Refuse([In] int code);

        [DispId(5)]
        void Hangup();

        [DispId(8)]
        void Reinvite();

        /// <summary>
        /// Returns a Call marshaled as an interface pointer rather than returning nothing like the
        /// other control methods.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Call AcceptTransfer();

        [DispId(16)]
        string CallID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(19)]
        DVCallState State
        {
            get;
        }

        [DispId(25)]
        bool HasVideo
        {
            get;
        }

        /// <summary>
        /// VideoMode is read-only and reports the current mode, while AllowedVideoMode at DispId 47
        /// is the settable one.
        /// </summary>
        [DispId(27)]
        DVMediaMode VideoMode
        {
            get;
        }

        [DispId(29)]
        DVMediaMode TextMode
        {
            get;
        }

        /* Remote peer type */
        [DispId(34)]
        DVRemotePeerType RemotePeerType
        {
            get;
        }

        [DispId(35)]
        SIPSubType SubType
        {
            get;
        }

        [DispId(36)]
        CallInfo CallInfo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Settable flags such as OfferVideo, AcceptVideo and OfferText mark their value as [In],
        /// so only the new value is passed to the component and nothing comes back through it.
        /// </summary>
        [DispId(40)]
        bool OfferVideo
        {
            get;
            [param: In]
            set;
        }

        [DispId(41)]
        bool AcceptVideo
        {
            get;
            [param: In]
            set;
        }

        [DispId(44)]
        bool OfferText
        {
            get;
            [param: In]
            set;
        }

        [DispId(47)]
        DVMediaMode AllowedVideoMode
        {
            get;
            [param: In]
            set;
        }

        [DispId(58)]
        IncomingPresentation IncomingPresentation
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(59)]
        OutgoingPresentation OutgoingPresentation
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// VideoTarget is the only property here whose setter takes an object, and it passes that
        /// object as an interface pointer.
        /// </summary>
        [DispId(61)]
        IVideoTarget VideoTarget
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(63)]
        TextManager TextManager
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

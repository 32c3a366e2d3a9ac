/*
 * Read-only COM dispatch view of a call's details: remote and local addresses as BSTR strings,
 * plus three nested info objects. Every member binds by its DispId, and each read is a separate
 * dispatch call.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MediaEngineLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F7903073-F75A-4076-A6DB-7D37C41E31EC")]
    public interface ICallInfo
    {
        [DispId(3)]
        string RemoteDisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        string RemoteURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string RemoteContact
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        string LocalURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// SignalingInfo, RTPInfo and MediaInfo each return a separate object marshaled as an
        /// interface, so a caller that needs one repeatedly can keep the reference instead of
        /// reading the property again.
        /// </summary>
        [DispId(12)]
        CallSignalingInfo SignalingInfo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(13)]
        CallRTPInfo RTPInfo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(14)]
        CallMediaInfo MediaInfo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

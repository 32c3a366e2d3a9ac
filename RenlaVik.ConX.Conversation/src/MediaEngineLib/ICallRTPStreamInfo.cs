/*
 * Declares a COM interface through which a call's RTP stream reports its RTCP ports, remote IP and
 * four statistics objects for current and total sending and receiving. Every member is a read-only
 * getter. The runtime carries each call to the underlying COM object, so no managed code runs for
 * these getters.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// COM interop interface for per-call RTP stream details. The DispIds and marshalling have to
    /// match the type library exactly.
    /// </summary>
    [ComImport, Guid("83DD8685-D387-43B7-842F-E9B60308B31D")]
    public interface ICallRTPStreamInfo
    {
        [DispId(3)]
        int LocalRTCPPort
        {
            // Each getter repeats its property's DispId, and the two values must stay equal; the
            // I4 return is a 32-bit signed port number.
            [return: MarshalAs(UnmanagedType.I4)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
            get;
        }

        [DispId(4)]
        string RemoteIP
        {
            // The runtime turns the returned BSTR into a managed string.
            [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
            get;
        }

        [DispId(6)]
        int RemoteRTCPPort
        {
            [return: MarshalAs(UnmanagedType.I4)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
            get;
        }

        /// <summary>
        /// The Current properties give current-rate figures and the Total properties give
        /// cumulative figures, each for sending or receiving.
        /// </summary>
        [DispId(9)]
        CallRTPCurrentInfo CurrentSending
        {
            // The returned COM interface pointer reaches managed code as a wrapper typed as
            // CallRTPCurrentInfo.
            [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
            get;
        }

        [DispId(10)]
        CallRTPCurrentInfo CurrentReceiving
        {
            [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
            get;
        }

        [DispId(11)]
        CallRTPTotalInfo TotalSending
        {
            [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
            get;
        }

        [DispId(12)]
        CallRTPTotalInfo TotalReceiving
        {
            [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
            get;
        }
    }
}

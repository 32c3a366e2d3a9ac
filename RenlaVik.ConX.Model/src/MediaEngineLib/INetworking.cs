/*
 * Reads and changes the engine's network settings over COM: SIP identity and transport, secure
 * SIP, proxy, H.323, RTP defaults, dual video, compatibility mode and media encryption policy.
 * Most values are read through get-only properties and written in groups through Set methods. The
 * arguments of those methods are optional VARIANTs, so a caller can omit any of them, and C# named
 * arguments make that practical.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("2FD69D94-CA3C-4181-9B1F-4AE48B0EB191")]
    public interface INetworking
    {
        [DispId(4)]
        string contactURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        string secureContactURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
        }

        [DispId(15)]
        string SIPDisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Read-only here; the SIPTransport argument of SetSIPSettings is the write path on this
        /// interface.
        /// </summary>
        [DispId(17)]
        DVSIPTransport SIPTransport
        {
            [DispId(17)]
            get;
        }

        /// <summary>
        /// An omitted argument is sent as a missing-parameter VARIANT. Passing null sends an empty
        /// VARIANT instead, which is a different value for the engine.
        /// </summary>
        [DispId(19)]
        void SetSIPSettings([In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPDisplayName, [In][Optional][MarshalAs(UnmanagedType.Struct)] object sipPort, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPTransport, [In][Optional][MarshalAs(UnmanagedType.Struct)] object MaximumSIPRequestSizeForUDP);

        /// <summary>
        /// Read-only here; SetSecureSIPSettings takes a SecureSIPTransport argument.
        /// </summary>
        [DispId(22)]
        DVSIPSecureTransport SecureSIPTransport
        {
            [DispId(22)]
            get;
        }

        [DispId(25)]
        void SetSecureSIPSettings([In][Optional][MarshalAs(UnmanagedType.Struct)] object secureSIPPort, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SecureSIPTransport, [In][Optional][MarshalAs(UnmanagedType.Struct)] object EnableBestEffortIncomingTLS, [In][Optional][MarshalAs(UnmanagedType.Struct)] object EnableBestEffortOutgoingTLS);

        /// <summary>
        /// Read-only like SIPProxy, SIPProxyUser and SIPProxyPassword; SetSIPProxy carries an
        /// argument for each of them.
        /// </summary>
        [DispId(27)]
        DVSIPProxyMode SIPProxyMode
        {
            [DispId(27)]
            get;
        }

        [DispId(28)]
        string SIPProxy
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(28)]
            get;
        }

        [DispId(31)]
        string SIPProxyUser
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        string SIPProxyPassword
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(32)]
            get;
        }

        /// <summary>
        /// Seven optional VARIANTs. AlternativeSIPProxy, SIPProxyDomainCallsOnly and savePassword
        /// have no matching getter on this interface.
        /// </summary>
        [DispId(34)]
        void SetSIPProxy([In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPProxyMode, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPProxy, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AlternativeSIPProxy, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPProxyUser, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPProxyPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPProxyDomainCallsOnly, [In][Optional][MarshalAs(UnmanagedType.Struct)] object savePassword);

        /// <summary>
        /// Takes a plain bool rather than a VARIANT, and this interface has no getter for it.
        /// </summary>
        [DispId(41)]
        void SetH323Enabled([In] bool enabled);

        /// <summary>
        /// Each value is an object, so its numeric type is whatever the caller boxes. None of these
        /// six values can be read back through this interface.
        /// </summary>
        [DispId(49)]
        void SetRTPDefaults([In][Optional][MarshalAs(UnmanagedType.Struct)] object firstRTPPort, [In][Optional][MarshalAs(UnmanagedType.Struct)] object lastRTPPort, [In][Optional][MarshalAs(UnmanagedType.Struct)] object MaximumRTPPacketSize, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AudioTOS, [In][Optional][MarshalAs(UnmanagedType.Struct)] object VideoTOS, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RtcpTOS);

        [DispId(56)]
        void SetDualVideo([In][Optional][MarshalAs(UnmanagedType.Struct)] object EnableLifeSizeDualVideo, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FavorPrimaryVideo, [In][Optional][MarshalAs(UnmanagedType.Struct)] object EnableBfcp);

        /// <summary>
        /// One of only two properties here with a setter, the other being MediaEncryptionPolicy.
        /// Both are assigned directly rather than through a Set method.
        /// </summary>
        [DispId(57)]
        DVSIPCompatibilityMode SIPCompatibilityMode
        {
            [DispId(57)]
            get;
            [param: In]
            [DispId(57)]
            set;
        }

        [DispId(58)]
        DVMediaEncryptionPolicy MediaEncryptionPolicy
        {
            [DispId(58)]
            get;
            [param: In]
            [DispId(58)]
            set;
        }
    }
}

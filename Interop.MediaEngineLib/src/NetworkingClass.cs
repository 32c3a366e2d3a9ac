/*
 * Declares the COM-imported networking class, whose extern members forward into the native object;
 * the managed class keeps no state of its own. Most setters take boxed values that are marshalled
 * as VARIANTs, so the native side receives each argument together with its type tag. Several
 * setters come in pairs, one for settings and one for defaults. Get-only properties with explicit
 * dispatch ids read back the current SIP, proxy, transport and URL values.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    /// <summary>
    /// Nearly every setter takes optional VARIANT arguments, so a caller may leave out any value it
    /// does not want to supply.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B90E18A0-5421-4AEB-9E0E-C159549C9723")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class NetworkingClass : INetworking, Networking, IValidationErrors
    {
        /// <summary>
        /// Both arguments marshal as VARIANTs; an omitted Optional argument is sent as a missing
        /// value rather than as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetPreferredInterface([Optional, In, MarshalAs(UnmanagedType.Struct)] object PreferredInterface, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UseOtherInterfacesIfPreferredNotAvailable);

        /// <summary>
        /// Same two-argument shape as SetPreferredInterface: the preference first, then the flag
        /// that allows the other address family.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetPreferredIpAddressFamily([Optional, In, MarshalAs(UnmanagedType.Struct)] object addressFamily, [Optional, In, MarshalAs(UnmanagedType.Struct)] object allowUseOtherAddressFamily);

        /// <summary>
        /// The Settings and Defaults variants share one parameter list but are separate dispatch
        /// calls with their own ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void SetSIPSettings([Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPDisplayName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object sipPort, [Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPTransport, [Optional, In, MarshalAs(UnmanagedType.Struct)] object MaximumSIPRequestSizeForUDP);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void SetSIPDefaults([Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPDisplayName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object sipPort, [Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPTransport, [Optional, In, MarshalAs(UnmanagedType.Struct)] object MaximumSIPRequestSizeForUDP);

        /// <summary>
        /// Its last two arguments differ from SetSecureSIPDefaults, which takes best-effort TLS
        /// flags instead of the encryption and SigComp flags, so the two are not interchangeable
        /// despite their similar names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SetSecureSIPSettings([Optional, In, MarshalAs(UnmanagedType.Struct)] object secureSIPPort, 
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object SecureSIPTransport, 
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object MediaEncryptionRequired,
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object SigCompSupported);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void SetSecureSIPDefaults([Optional, In, MarshalAs(UnmanagedType.Struct)] object secureSIPPort, 
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object SecureSIPTransport, 
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object EnableBestEffortIncomingTLS,
                                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object EnableBestEffortOutgoingTLS);

        /// <summary>
        /// The proxy password and the savePassword flag travel in this same call, each as a
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void SetSIPProxy([Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPProxyMode, [Optional, In, MarshalAs(UnmanagedType.Struct)] object address, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AlternativeSIPProxy, [Optional, In, MarshalAs(UnmanagedType.Struct)] object user, [Optional, In, MarshalAs(UnmanagedType.Struct)] object password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DualStack, [Optional, In, MarshalAs(UnmanagedType.Struct)] object SaveCredentials);

        /// <summary>
        /// Both ports are optional; for example SetH323Settings(5000) boxes 5000 into a VARIANT for
        /// the first argument and sends the second as missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void SetH323Settings([Optional, In, MarshalAs(UnmanagedType.Struct)] object PreferredH323Port, [Optional, In, MarshalAs(UnmanagedType.Struct)] object preferredRASPort);

        /// <summary>
        /// Unlike the other setters, the flag here is a plain required bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void SetH323Enabled([In] bool enabled);

        /// <summary>
        /// The first and last RTP ports are passed as separate values; the three TOS values apply
        /// to audio, video and RTCP traffic in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void SetRTP([Optional, In, MarshalAs(UnmanagedType.Struct)] object firstRTPPort, 
                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object lastRTPPort, 
                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object MaximumRTPPacketSize, 
                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object AudioTOS, 
                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object VideoTOS, 
                    [Optional, In, MarshalAs(UnmanagedType.Struct)] object RtcpTOS);

        /// <summary>
        /// Takes the same six arguments in the same order as SetRTP; a call such as
        /// SetRTPDefaults(10000, 10100) supplies only the port range and leaves the packet size and
        /// the three TOS values missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void SetRTPDefaults([Optional, In, MarshalAs(UnmanagedType.Struct)] object firstRTPPort, 
                            [Optional, In, MarshalAs(UnmanagedType.Struct)] object lastRTPPort, 
                            [Optional, In, MarshalAs(UnmanagedType.Struct)] object MaximumRTPPacketSize, 
                            [Optional, In, MarshalAs(UnmanagedType.Struct)] object AudioTOS, 
                            [Optional, In, MarshalAs(UnmanagedType.Struct)] object VideoTOS, 
                            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RtcpTOS);

        /// <summary>
        /// Even this single value travels as an optional VARIANT, so a call with no argument
        /// compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void SetSIPUserAgent([Optional, In, MarshalAs(UnmanagedType.Struct)] object SIPUserAgent);

        /// <summary>
        /// All three flags are optional; a caller that wants only BFCP can write
        /// SetDualVideo(EnableBfcp: true) and leave the first two missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void SetDualVideo([Optional, In, MarshalAs(UnmanagedType.Struct)] object EnableLifeSizeDualVideo, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FavorPrimaryVideo, [Optional, In, MarshalAs(UnmanagedType.Struct)] object EnableBfcp);

        /// <summary>
        /// The custom marshaler turns the native enumeration object into an IEnumerator for
        /// foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The dispatch id appears on the property and on each accessor, so renumbering one of
        /// these properties means changing every place the id occurs.
        /// </summary>
        [DispId(58)] public virtual extern DVMediaEncryptionPolicy MediaEncryptionPolicy { [DispId(58)] get; [param: In] [DispId(58)] set; }
        [DispId(57)] public virtual extern DVSIPCompatibilityMode SIPCompatibilityMode { [DispId(57)] get; [param: In] [DispId(57)] set; }
        /// <summary>
        /// Read-only here; the display name is written through SetSIPSettings or SetSIPDefaults,
        /// whose first argument has the same name.
        /// </summary>
        [DispId(15)] public virtual extern string SIPDisplayName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] get; }
        [DispId(28)] public virtual extern string SIPProxy { [return: MarshalAs(UnmanagedType.BStr)] [DispId(28)] get; }
        [DispId(27)] public virtual extern DVSIPProxyMode SIPProxyMode { [DispId(27)] get; }
        /// <summary>
        /// The password goes in through SetSIPProxy as a VARIANT but comes out here as a BSTR
        /// turned into a managed string.
        /// </summary>
        [DispId(32)] public virtual extern string SIPProxyPassword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(32)] get; }
        [DispId(31)] public virtual extern string SIPProxyUser { [return: MarshalAs(UnmanagedType.BStr)] [DispId(31)] get; }
        /// <summary>
        /// Read as an enum value; the writable counterpart is the SIPTransport argument of
        /// SetSIPSettings and SetSIPDefaults.
        /// </summary>
        [DispId(17)] public virtual extern DVSIPTransport SIPTransport { [DispId(17)] get; }
        [DispId(22)] public virtual extern DVSIPSecureTransport SecureSIPTransport { [DispId(22)] get; }
        /// <summary>
        /// Get-only; both URL properties return BSTRs converted to managed strings.
        /// </summary>
        [DispId(4)] public virtual extern string contactURL { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; }
        [DispId(5)] public virtual extern string secureContactURL { [return: MarshalAs(UnmanagedType.BStr)] [DispId(5)] get; }
    }
}

/*
 * Controls the engine's SIP registration over COM. Enable and Disable switch it on and off, and
 * IsEnabled reads the current setting. Read-only properties return the address of record,
 * registrar URL, user and password. SetSIPRegistration writes those values together with timeouts,
 * refresh period, proxy bypass, password saving, private key and client certificate in one call.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("007EF2F7-0D1C-4AB6-BBC9-D436A09D7F2F")]
    public interface ISIPRegistration
    {
        [DispId(5)]
        void Enable();

        [DispId(6)]
        void Disable();

        /// <summary>
        /// Read-only; this interface offers no setter for it.
        /// </summary>
        [DispId(8)]
        bool IsEnabled
        {
            [DispId(8)]
            get;
        }

        [DispId(9)]
        string SIPAddressOfRecord
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            get;
        }

        [DispId(10)]
        string SIPRegistrarURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
        }

        [DispId(14)]
        string SIPRegistrarUser
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        string SIPRegistrarPassword
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Eleven optional VARIANTs. Named arguments let a caller pass only the ones it needs, and
        /// any left out are sent as missing parameters rather than as empty VARIANTs, which a null
        /// would produce.
        /// </summary>
        [DispId(18)]
        void SetSIPRegistration([In][Optional][MarshalAs(UnmanagedType.Struct)] object sipAOR, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SIPRegistrarURL, [In][Optional][MarshalAs(UnmanagedType.Struct)] object user, [In][Optional][MarshalAs(UnmanagedType.Struct)] object password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RegistrationTimeout, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FailedRegistrationRetryTimeout, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RefreshPeriod, [In][Optional][MarshalAs(UnmanagedType.Struct)] object bypassProxyForRegistration, [In][Optional][MarshalAs(UnmanagedType.Struct)] object savePassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object privateKey, [In][Optional][MarshalAs(UnmanagedType.Struct)] object clientCertificate);
    }
}

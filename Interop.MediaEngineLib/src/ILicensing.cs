/*
 * Drives licensing over an IDispatch interface: start a trial, activate or deactivate with a key,
 * unlock with a code, read the computer ID and set a proxy. Status, reason code and days left are
 * read back as properties.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("08733BC9-2E6E-4B8B-BD47-678A07675B9A"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILicensing {
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void StartTrialPeriod();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateLicense([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void DeactivateLicense([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void UnlockLicense([In, MarshalAs(UnmanagedType.BStr)] string unlockingCode);
        /// <summary>
        /// The computer ID comes back as a BSTR and is turned into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ComputerID();
        /// <summary>
        /// Host and port are passed separately, with the port as a plain 32-bit int that nothing
        /// here range-checks.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string host, [In] int port);
        // Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
        MELicenseStatus Status { get; }
        MELicenseReasonCode ReasonCode { get; }
        /// <summary>
        /// A plain int that nothing here bounds, so zero or negative values reach the caller
        /// unchanged.
        /// </summary>
        int DaysLeft { get; }
    }
}

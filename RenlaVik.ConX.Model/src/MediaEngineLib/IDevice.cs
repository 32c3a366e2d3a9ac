/*
 * Describes one engine device over COM through read-only identity, type and indicator properties,
 * a properties dialog and metering calls. Metering is switched on, checked and read one
 * DVDeviceIndicator at a time, and each reading comes back as a double.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("5B3BD4E8-9DAE-455F-89C9-51CD88833C61")]
    public interface IDevice
    {
        [DispId(2)]
        string UniqueId
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        string CompositeIdentifier
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        DVDeviceType Type
        {
            [DispId(5)]
            get;
        }

        [DispId(8)]
        bool IsInternal
        {
            [DispId(8)]
            get;
        }

        /// <summary>
        /// The parent window is passed as a 32-bit int, not as an IntPtr.
        /// </summary>
        [DispId(9)]
        void EditProperties([In] int parentWindow);

        [DispId(10)]
        DVDeviceIndicator Indicators
        {
            [DispId(10)]
            get;
        }

        /// <summary>
        /// Takes a single indicator per call, and IsMeteringEnabled and QueryMeteringValue take one
        /// as well.
        /// </summary>
        [DispId(11)]
        void EnableMetering([In] DVDeviceIndicator indicator);

        [DispId(12)]
        double QueryMeteringValue([In] DVDeviceIndicator indicator);

        [DispId(14)]
        bool IsMeteringEnabled([In] DVDeviceIndicator indicator);
    }
}

/*
 * Adds dial-string helpers and feature checks on a dual COM interface. It normalizes a dial
 * string, tests whether one is an emergency number, and reports whether telephony and audio/video
 * are enabled.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("BD7A6751-CF6B-4A31-A4FC-38644BB7DA92"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IMicrosoftUCExtensions {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        bool TelephonyEnabled();
        /// <summary>
        /// Returns the normalized form as a new string, while the input is passed [In] only and
        /// left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string NormalizeDialString([In, MarshalAs(UnmanagedType.BStr)] string dialString);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool IsEmergencyDialString([In, MarshalAs(UnmanagedType.BStr)] string dialString);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAudioVideoEnabled();
    }
}

/*
 * Declares camera-control calls on a dual COM interface. Capability queries take a byte video
 * source ID, and pan, tilt, zoom and focus commands are sent as a byte command code. It also
 * covers source selection, preset store and recall, and source listing. The IDs from
 * GetVideoSourceIDs and VideoSourceName share the byte type that the queries and
 * SendCommandSelectVideoSource take.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E4A01B9A-100C-4F92-923F-020B08023825"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IFECCManager {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        bool IsPanSupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool IsTiltSupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        bool IsZoomSupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        bool IsFocusSupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        bool IsMotionVideoSupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        bool IsNormalResolutionSISupported([In] byte VideoSourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        bool IsDoubleResolutionSISupported([In] byte VideoSourceID);
        /// <summary>
        /// Takes a timeOut along with the command, while the Start and Stop pair below takes only
        /// the command byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void SendCommandPTZF([In] byte command, [In] int timeOut);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SendCommandPTZFStart([In] byte command);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void SendCommandPTZFStop([In] byte command);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void SendCommandSelectVideoSource([In] byte VideoSourceID, [In] DVFECCVideoMode Mode);
        /// <summary>
        /// Preset numbers are bytes, so any value passed must lie in 0 to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void SendCommandStorePreset([In] byte presetNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void SendCommandActivatePreset([In] byte presetNumber);
        /// <summary>
        /// Returns a VARIANT unpacked into object, which the caller must cast to whatever it
        /// actually holds before reading IDs from it.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVideoSourceIDs();
        /// <summary>
        /// Gives the name for one source ID as a BSTR, marshalled into a managed string.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VideoSourceName([In] byte VideoSourceID);
    }
}

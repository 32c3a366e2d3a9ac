/*
 * Gives the endpoint's entry points: a settings lookup by key, getters for the call, media,
 * networking, registration, recording and text-history objects, and an instance identifier string.
 * Because the interface is IDispatch-only, each member is reached through dispatch, so the DispId
 * or the name picks the target, not the order of declaration.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("07A6F7E9-3463-4BBC-95D6-15FC09ED45CA"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEndpoint {
        /// <summary>
        /// Bound by DispId 14. The key crosses as a BSTR, and the interface pointer that comes back
        /// is wrapped as Settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Settings GetSettings([In, MarshalAs(UnmanagedType.BStr)] string settingsKey);
        // Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
        Calls Calls { [return: MarshalAs(UnmanagedType.Interface)] get; }
        MediaControls MediaControls { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Networking Networking { [return: MarshalAs(UnmanagedType.Interface)] get; }
        SIPRegistration SIPRegistration { [return: MarshalAs(UnmanagedType.Interface)] get; }
        RecordingManager RecordingManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
        RecordingNotificationService RecordingNotificationService { [return: MarshalAs(UnmanagedType.Interface)] get; }
        TextHistorySettings TextHistorySettings { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Arrives as a BSTR and is turned into a managed string.
        /// </summary>
        string InstanceUUID { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}

/*
 * Dispatch-only COM event interface with two methods, each taking one Conference passed as an
 * interface pointer.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("27358FED-97CE-42E3-AB12-D225BEAD5BB8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IConferencesEvents
    {
        /// <summary>
        /// Calls are routed through IDispatch by DispId 1 and 2, so renumbering them breaks
        /// matching with the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnConferenceCreated([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnConferenceRemoved([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
    }
}

/*
 * Dispatch-only COM event interface with two methods, each taking one ConferenceService interface
 * pointer, with a matching delegate type of the same name for each.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9D5CE236-D0DA-4EBD-B719-0BB1553697BC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IConferenceServicesEvents
    {
        /// <summary>
        /// Calls reach these methods through IDispatch by DispId, so these numbers must stay in
        /// step with the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnConferenceServiceCreated([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnConferenceServiceRemoved([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);
    }
}

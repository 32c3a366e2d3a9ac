/*
 * Delegate type with the same signature as OnConferenceServiceCreated: a single ConferenceService
 * passed as a COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);
}

/*
 * Delegate type with the same signature as OnConferenceServiceRemoved, taking one
 * ConferenceService COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);
}

/*
 * Delegate type with the same signature as OnConferenceCreated, taking one Conference passed as a
 * COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferencesEvents_OnConferenceCreatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
}

/*
 * Wraps the conference's lock and mute calls as extension methods: Lock and Unlock pass true or
 * false to ModifyLock, and MuteAll calls MuteAll or UnmuteAll according to its flag.
 */
namespace RenlaVik.ConX.Model
{
    using MediaEngineLib;

    /// <summary>
    /// The conference controls as the conversation's callers name them.
    /// </summary>
    public static class ConferenceExtension
    {
        public static void Lock(this Conference conference)
        {
            conference.ModifyLock(true);
        }

        public static void Unlock(this Conference conference)
        {
            conference.ModifyLock(false);
        }

        public static void MuteAll(this Conference conference, bool mute)
        {
            if (mute)
            {
                conference.MuteAll();
            }
            else
            {
                conference.UnmuteAll();
            }
        }
    }
}

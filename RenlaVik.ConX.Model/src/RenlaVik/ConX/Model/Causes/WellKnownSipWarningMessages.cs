namespace RenlaVik.ConX.Model.Causes
{
    /// <summary>
    /// Warning messages that can be presented with header to SIP 400 response.
    /// </summary>
    internal static class WellKnownSipWarningMessages
    {
        /// <summary>
        /// These fields are public static and not readonly, so assigning one changes what GetCause
        /// matches for every later call.
        /// </summary>
        public static string PresentationNotAllowed = "Presentation not allowed";
        public static string ConferenceIsLocked = "Conference is locked";
        public static string NoFreeResources = "No free resources";
    }
}

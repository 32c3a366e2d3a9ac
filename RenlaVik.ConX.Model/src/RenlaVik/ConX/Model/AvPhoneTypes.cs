/*
 * Declares the phone layer's enums for licensing, phone mode and state, registration, proxy mode,
 * new-call permission, SIP transport, recording state and URI schemes. Every member has an
 * explicit value, so each member's number stays fixed even if members are reordered.
 */
namespace RenlaVik.ConX.Model
{
    public enum LicenseObtainResultCode
    {
        Success = 0,
        InProgress = 1,
        Failed = 2
    }

    public enum PhoneMode
    {
        VideoAndShare = 0,
        ShareAndView = 1,
        VideoViewOnly = 2
    }
    
    /// <summary>
    /// Uninitialized: no engine, before activation and after Terminate; the engine's events are
    /// then ignored.
    /// </summary>
    public enum PhoneState
    {
        /// <summary>
        /// Numeric order does not follow the lifecycle: Uninitialized is 3 but also comes before
        /// NotReady, so states should be compared by equality, not with less-than or greater-than.
        /// </summary>
        NotReady = 0,
        Initializing = 1,
        Ready = 2,
        Uninitialized = 3
    }

    public enum PhoneRegistrationState
    {
        Disabled = 0,
        NotRegistered = 1,
        Registering = 2,
        Registered = 3
    }

    public enum ProxyMode
    {
        Auto=0,
        Manual = 1,
        None = 2
    }

    public enum NewConversationAllowedReasonCode
    {
        /// <summary>
        /// These are written in hex but run 0 to 4 in sequence; they are not bit flags.
        /// </summary>
        Success = 0x00,
        NetworkDown = 0x01,
        FirewallTraversalNotConnected = 0x02,
        NotRegistered = 0x03,
        SecureConnectionIsNotAllowed = 0x04
    }

    /// <summary>
    /// Defines licensing status values.
    /// </summary>
    public enum PhoneLicensingStatus
    {
        ValidPermanent = 0,
        ValidTimed = 1,
        ValidTrial = 2,
        Expired = 3,
        Missing = 4,
        LicensingFailure = 5
    }

    /// <summary>
    /// SIP transport 
    /// </summary>
    [System.Serializable]
    public enum PhoneSipTransport
    {
        Unknown = 0,
        /// <summary>
        /// All (1) and Both (5) are members in their own right, not combinations of Tls, Tcp and
        /// Udp; the values run in sequence and are not flags.
        /// </summary>
        All = 1,
        Tls = 2,
        Tcp = 3,
        Udp = 4,
        Both = 5
    }

    public enum ReasonCode
    {
        General = 0,
        InsufficientDiskSpace = 1
    }

    public enum RecordingSessionState
    {
        Idle = 0,
        Recording = 1,
        Paused = 2,
        Stopped = 3
    }

    public enum SipSchemes
    {
        /// <summary>
        /// Numbering starts at 1, so default(SipSchemes) is 0, which names no member. The lowercase
        /// names make ToString() return sip or sips exactly as written.
        /// </summary>
        sip = 1,
        sips = 2,
        renlavik_121 = 3,
        sydenix_conx = 4
    }
}

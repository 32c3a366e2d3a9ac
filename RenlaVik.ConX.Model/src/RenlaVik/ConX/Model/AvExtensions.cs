/*
 * Null-tolerant predicates that classify a media engine conversation or phone by its state enums,
 * plus a mapping from the engine's license status to the model's licensing status. The phone
 * checks build on the conversation ones: HasActiveConversation uses IsActive,
 * HasntActiveConversation uses IsFinished and HasActiveConference uses IsAConference. IsInMode,
 * IsVideoMode, HasActiveConversation, HasAliveConversation and HasActiveConference also require
 * the phone to be Ready. Most predicates answer false for a null argument, but IsFinished,
 * IsNotReady and HasntActiveConversation answer true, so a missing object counts as finished or
 * not ready.
 */
namespace RenlaVik.ConX.Model
{
    using MediaEngineLib;

    public static class AvConversationExtension
    {
        /// <summary>
        /// Settled means Established or ActiveConference, and a null conversation is not active.
        /// The conversation IsVideoMode and the phone HasActiveConversation rely on this for both
        /// the null test and the state test.
        /// </summary>
        public static bool IsActive(this IAvConversation @this)
        {
            return @this != null && (
                @this.State == ConversationState.Established ||
                @this.State == ConversationState.ActiveConference);
        }

        /// <summary>
        /// Any state other than settled (Established, ActiveConference) or ended (Finished,
        /// Unknown) counts as in transition; null is never in transition.
        /// </summary>
        public static bool InTransitionState(this IAvConversation @this)
        {
            return @this != null && (
                @this.State != ConversationState.Established &&
                @this.State != ConversationState.ActiveConference &&
                @this.State != ConversationState.Finished &&
                @this.State != ConversationState.Unknown);
        }

        /// <summary>
        /// A null conversation counts as finished, which lets HasntActiveConversation pass a
        /// missing ActiveConversation straight in. Unknown is not treated as finished here.
        /// </summary>
        public static bool IsFinished(this IAvConversation @this)
        {
            return @this == null || @this.State == ConversationState.Finished;
        }

        /// <summary>
        /// Gives the same answer as HasIncomingDataSharing. Starting is not Active, so a share that
        /// is still coming up reads false.
        /// </summary>
        public static bool IsIncomingDataSharingActive(this IAvConversation @this)
        {
            return @this != null && @this.IncomingDataSharingState == DataSharingState.Active;
        }

        public static bool IsOutgoingDataSharingActive(this IAvConversation @this)
        {
            return @this != null && @this.OutgoingDataSharingState == DataSharingState.Active;
        }

        /// <summary>
        /// Needs both a low-level conference object and the ActiveConference state. In any other
        /// state, such as Escalating, the answer is false even when the object is set.
        /// </summary>
        public static bool IsAConference(this IAvConversation @this)
        {
            return @this != null && @this.LowLevelConference != null && @this.State == ConversationState.ActiveConference;
        }

        public static bool IsAutoAttendant(this IAvConversation @this)
        {
            return @this != null &&
                @this.LowLevelCall != null &&
                @this.LowLevelCall.RemotePeerType == DVRemotePeerType.DV_REMOTE_PEER_C3C_AUTOATTENDANT;
        }

        /// <summary>
        /// Decided only by the absence of a low-level conference object. The state is not checked,
        /// so a finished conversation with no conference object still returns true.
        /// </summary>
        public static bool IsP2PConversation(this IAvConversation @this)
        {
            return @this != null && @this.LowLevelConference == null;
        }

        public static bool HasIncomingDataSharing(this IAvConversation @this)
        {
            return @this != null && @this.IncomingDataSharingState == DataSharingState.Active;
        }

        public static bool HasOutgoingDataSharing(this IAvConversation @this)
        {
            return @this != null && @this.OutgoingDataSharingState == DataSharingState.Active;
        }

        public static bool IsDataSharingInActiveState(this IAvConversation @this)
        {
            return @this != null && (
                @this.IncomingDataSharingState == DataSharingState.Active ||
                @this.OutgoingDataSharingState == DataSharingState.Active);
        }
        /// <summary>
        /// Counts Starting or Stopping in either direction. When both directions are Active, the
        /// answer is false.
        /// </summary>
        public static bool HasDataSharingInTransitionState(this IAvConversation @this)
        {
            return @this != null && (
                @this.IncomingDataSharingState == DataSharingState.Starting ||
                @this.OutgoingDataSharingState == DataSharingState.Starting ||
                @this.IncomingDataSharingState == DataSharingState.Stopping ||
                @this.OutgoingDataSharingState == DataSharingState.Stopping);
        }

        public static bool IsVideoMode(this IAvConversation @this)
        {
            return @this.IsActive() &&
                   @this.ConversationPhoneMode != PhoneMode.ShareAndView;
        }

        /// <summary>
        /// Unlike IsActive, this also accepts Escalating, the one transition state counted here.
        /// </summary>
        public static bool HasInputMediaStream(this IAvConversation @this)
        {
            return @this.State == ConversationState.Established ||
                @this.State == ConversationState.Escalating ||
                @this.State == ConversationState.ActiveConference;
        }
    }

    public static class AvPhoneExtension
    {
        public static bool IsRegistering(this IAvPhone @this)
        {
            return @this != null && @this.RegistrationState == PhoneRegistrationState.Registering;
        }

        public static bool IsRegistered(this IAvPhone @this)
        {
            return @this != null && @this.RegistrationState == PhoneRegistrationState.Registered;
        }

        public static bool IsReady(this IAvPhone @this)
        {
            return @this != null && @this.State == PhoneState.Ready;
        }

        /// <summary>
        /// Not the plain negation of IsReady: a null phone is not ready here, and for a non-null
        /// phone only the NotReady state counts.
        /// </summary>
        public static bool IsNotReady(this IAvPhone @this)
        {
            return @this == null || @this.State == PhoneState.NotReady;
        }

        /// <summary>
        /// Mode is only consulted while the phone is Ready. In any other state the answer is false
        /// whatever Mode holds.
        /// </summary>
        public static bool IsInMode(this IAvPhone @this, PhoneMode m)
        {
            return @this != null && @this.State == PhoneState.Ready && @this.Mode == m;
        }

        public static bool IsVideoMode(this IAvPhone @this)
        {
            return @this != null && @this.State == PhoneState.Ready && @this.Mode != PhoneMode.ShareAndView;
        }

        public static bool HasActiveConversation(this IAvPhone @this)
        {
            return @this != null &&
                   @this.State == PhoneState.Ready && @this.ActiveConversation != null &&
                   @this.ActiveConversation.IsActive();
        }

        /// <summary>
        /// Not the exact opposite of HasActiveConversation. With a Ready phone and a conversation
        /// in AcceptPending, IsActive and IsFinished are both false, so both methods return false.
        /// </summary>
        public static bool HasntActiveConversation(this IAvPhone @this)
        {
            return @this == null || @this.State != PhoneState.Ready || @this.ActiveConversation.IsFinished();
        }

        /// <summary>
        /// Alive takes in transition states as well as active ones; only Finished and Unknown
        /// are left out.
        /// </summary>
        public static bool HasAliveConversation(this IAvPhone @this)
        {
            return @this != null &&
                   @this.State == PhoneState.Ready &&
                   @this.ActiveConversation != null &&
                   @this.ActiveConversation.State != ConversationState.Finished &&
                   @this.ActiveConversation.State != ConversationState.Unknown;
        }

        public static bool HasActiveConference(this IAvPhone @this)
        {
            return @this != null && @this.State == PhoneState.Ready &&
                @this.ActiveConversation != null && @this.ActiveConversation.IsAConference();
        }

        public static IAvConversation QueryIncomingConversation(this IAvPhone @this)
        {
            // The incoming conversation takes priority, and the active one is used only when
            // IncomingConversation is null. An incoming conversation that is not AcceptPending
            // gives null without ActiveConversation being looked at.
            var conversation = @this.IncomingConversation ?? @this.ActiveConversation;

            if (conversation == null || conversation.State != ConversationState.AcceptPending)
            {
                return null;
            }

            return conversation;
        }

        /// <summary>
        /// Both expired variants collapse into Expired. MEL_LICENSING_FAILURE and any value not
        /// listed map to LicensingFailure.
        /// </summary>
        public static PhoneLicensingStatus ToPhoneLicensingStatus(this MELicenseStatus @this)
        {
            switch (@this)
            {
                case MELicenseStatus.MEL_VALID_PERMANENT_LICENSE:
                    return PhoneLicensingStatus.ValidPermanent;

                case MELicenseStatus.MEL_VALID_TIMED_LICENSE:
                    return PhoneLicensingStatus.ValidTimed;

                case MELicenseStatus.MEL_VALID_TRIAL_PERIOD:
                    return PhoneLicensingStatus.ValidTrial;

                case MELicenseStatus.MEL_EXPIRED_TIMED_LICENSE:
                case MELicenseStatus.MEL_EXPIRED_TRIAL_PERIOD:
                    return PhoneLicensingStatus.Expired;

                case MELicenseStatus.MEL_MISSING_OR_INVALID_LICENSE:
                    return PhoneLicensingStatus.Missing;

                case MELicenseStatus.MEL_LICENSING_FAILURE:
                default:
                    return PhoneLicensingStatus.LicensingFailure;
            }
        }
    }
}

/*
 * Two sealed sink classes take calls through the participants and conference event interfaces they
 * implement. Each call is passed on to a delegate stored in a public field of the same class. Code
 * in this assembly creates a sink with its internal constructor and assigns or combines delegates
 * into the fields it needs; after that, callers use the interface methods. Each method reads only
 * its own field: when the field is set, it invokes the delegate with the arguments unchanged and
 * in the same order, and when it is null the call is dropped and nothing is kept. Besides these
 * delegate fields, each sink carries an int cookie that starts at zero and that no method here
 * reads.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from building an automatic class interface for
    /// COM, so COM callers reach this sink only through _IParticipantsEvents.
    /// TypeLibTypeFlags.FHidden marks the type as hidden in an exported type library, so type
    /// library browsers do not list it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short) (TypeLibTypeFlags.FHidden)))]
    public sealed class _IParticipantsEvents_SinkHelper : _IParticipantsEvents
    {
        /// <summary>
        /// Delegate run by OnParticipantCreated, where null means no subscriber. Because the field
        /// is public, plain assignment replaces every earlier handler, while += adds one more entry
        /// to the invocation list and keeps the rest.
        /// </summary>
        public _IParticipantsEvents_OnParticipantCreatedEventHandler m_OnParticipantCreatedDelegate;
        /// <summary>
        /// Handler slot for OnParticipantRemoved, handled the same way as the creation slot above.
        /// The two slots are independent, so filling one does not turn on notifications for the
        /// other.
        /// </summary>
        public _IParticipantsEvents_OnParticipantRemovedEventHandler m_OnParticipantRemovedDelegate;
        /// <summary>
        /// Set to zero by the constructor. No method in this class reads or changes it, so any
        /// meaning it has comes from whatever other code writes it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Forwards the four arguments unchanged and in order. For example, with handlers h1 then
        /// h2 combined, both run in that order and get the same Conference, Participant, state and
        /// reason code. If h1 throws, h2 is skipped and the exception goes back to whoever called
        /// this method. With no handler, the notification is lost and is not replayed when a
        /// handler is attached later.
        /// </summary>
        public void OnParticipantCreated(Conference a, Participant b, DVParticipantState c, DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantCreatedDelegate != null))
            {
                this.m_OnParticipantCreatedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Same check-then-invoke pattern with two arguments. The method returns nothing, so a
        /// handler's outcome reaches the caller only by throwing.
        /// </summary>
        public void OnParticipantRemoved(Conference a, Participant b)
        {
            if ((this.m_OnParticipantRemovedDelegate != null))
            {
                this.m_OnParticipantRemovedDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can build a sink. The assignments store the
        /// values the runtime would give the fields anyway, so a new sink has cookie 0 and no
        /// handlers, and it drops every call until a delegate is attached.
        /// </summary>
        internal _IParticipantsEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnParticipantCreatedDelegate = null;
            this.m_OnParticipantRemovedDelegate = null;
        }
    }

    /// <summary>
    /// Same attribute pair as the participants sink: COM sees the object only as
    /// _IConferenceEvents, and the type stays hidden from type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short) (TypeLibTypeFlags.FHidden)))]
    public sealed class _IConferenceEvents_SinkHelper : _IConferenceEvents
    {
        /// <summary>
        /// One public delegate field for each method of this sink, each typed to that method's
        /// handler. The methods below touch no field but their own, so handlers for different
        /// notifications are attached and detached independently.
        /// </summary>
        public _IConferenceEvents_OnNewConferenceConnectionStateEventHandler
            m_OnNewConferenceConnectionStateDelegate;

        public _IConferenceEvents_OnPendingUserActionEventHandler m_OnPendingUserActionDelegate;
        public _IConferenceEvents_OnUserActionCompleteEventHandler m_OnUserActionCompleteDelegate;
        public _IConferenceEvents_OnParticipantStateChangedEventHandler m_OnParticipantStateChangedDelegate;
        public _IConferenceEvents_OnParticipantLeaveConferenceEventHandler m_OnParticipantLeaveConferenceDelegate;
        public _IConferenceEvents_OnConferenceLockChangedEventHandler m_OnConferenceLockChangedDelegate;
        public _IConferenceEvents_OnActiveSpeakerChangedEventHandler m_OnActiveSpeakerChangedDelegate;
        public _IConferenceEvents_OnMuteAllChangedEventHandler m_OnMuteAllChangedDelegate;

        public _IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler
            m_OnParticipantVideoBroadcastStateChangedDelegate;

        public _IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler
            m_OnParticipantSelfVideoVisibilityChangedDelegate;

        public _IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler
            m_OnParticipantVideoLayoutChangedDelegate;

        public _IConferenceEvents_OnVideoLayoutModeChangedEventHandler m_OnVideoLayoutModeChangedDelegate;
        public _IConferenceEvents_OnCustomVideoLayoutChangedEventHandler m_OnCustomVideoLayoutChangedDelegate;

        public _IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler
            m_OnParticipantTaggingSettingChangedDelegate;

        public _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler
            m_OnActiveSpeakerHighlightingSettingChangedDelegate;

        public _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler m_OnVideoLayoutsUpdatedDelegate;
        public _IConferenceEvents_OnPartiallyInServiceEventHandler m_OnPartiallyInServiceDelegate;
        public _IConferenceEvents_OnBackInServiceEventHandler m_OnBackInServiceDelegate;
        public _IConferenceEvents_OnMuteParticipantEventHandler m_OnMuteParticipantDelegate;
        public _IConferenceEvents_OnUnmuteParticipantEventHandler m_OnUnmuteParticipantDelegate;

        public _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler
            m_OnUnmuteParticipantMicrophoneDelegate;

        public _IConferenceEvents_OnHoldParticipantEventHandler m_OnHoldParticipantDelegate;
        public _IConferenceEvents_OnResumeParticipantEventHandler m_OnResumeParticipantDelegate;
        public _IConferenceEvents_OnParticipantAudioModeChangedEventHandler m_OnParticipantAudioModeChangedDelegate;
        public _IConferenceEvents_OnParticipantVideoModeChangedEventHandler m_OnParticipantVideoModeChangedDelegate;

        public _IConferenceEvents_OnParticipantPresentationModeChangedEventHandler
            m_OnParticipantPresentationModeChangedDelegate;

        public _IConferenceEvents_OnParticipantTextModeChangedEventHandler m_OnParticipantTextModeChangedDelegate;

        public _IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler
            m_OnParticipantAudioMuteNotificationCompleteDelegate;

        public _IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler
            m_OnParticipantVideoMuteNotificationCompleteDelegate;

        public _IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler
            m_OnParticipantLocalRecordingNotificationCompleteDelegate;

        public _IConferenceEvents_OnParticipantClickCompleteEventHandler m_OnParticipantClickCompleteDelegate;

        public _IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler
            m_OnSetParticipantLanguageCompleteDelegate;

        public _IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler
            m_OnParticipantSpeakingLanguageChangedDelegate;

        public _IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler
            m_OnParticipantTranslationLanguageChangedDelegate;

        public _IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler
            m_OnParticipantTranscriptionLanguageChangedDelegate;

        public _IConferenceEvents_OnRecordingStateChangedEventHandler m_OnRecordingStateChangedDelegate;
        public _IConferenceEvents_OnConferenceEndedEventHandler m_OnConferenceEndedDelegate;
        public _IConferenceEvents_OnPresenterChangedEventHandler m_OnPresenterChangedDelegate;
        /// <summary>
        /// Cookie that the constructor sets to 0 and that no method here uses, as in the
        /// participants sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the connection state and its reason code on together, so a handler always gets
        /// both values from the same call rather than from separate notifications.
        /// </summary>
        public void OnNewConferenceConnectionState(
            Conference a, DVConferenceConnectionState b, DVConferenceConnectionReasonCode c)
        {
            if ((this.m_OnNewConferenceConnectionStateDelegate != null))
            {
                this.m_OnNewConferenceConnectionStateDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Carries only the Conference. When the slot is empty, the call returns with no effect.
        /// </summary>
        public void OnPendingUserAction(Conference a)
        {
            if ((this.m_OnPendingUserActionDelegate != null))
            {
                this.m_OnPendingUserActionDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The string c goes to the handler exactly as received, whether null, empty or not, since
        /// nothing here inspects it.
        /// </summary>
        public void OnUserActionComplete(Conference a, DVConferenceControlReasonCode b, string c)
        {
            if ((this.m_OnUserActionCompleteDelegate != null))
            {
                this.m_OnUserActionCompleteDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Same four-argument shape as OnParticipantCreated in the participants sink, but it fills
        /// a separate slot on a separate object. A handler attached there does not receive these
        /// calls.
        /// </summary>
        public void OnParticipantStateChanged(Conference a, Participant b, DVParticipantState c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantStateChangedDelegate != null))
            {
                this.m_OnParticipantStateChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Forwards only the Conference and Participant. No reason code is passed, so a handler
        /// cannot tell from this call why the participant left.
        /// </summary>
        public void OnParticipantLeaveConference(Conference a, Participant b)
        {
            if ((this.m_OnParticipantLeaveConferenceDelegate != null))
            {
                this.m_OnParticipantLeaveConferenceDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// The bool b and the reason code c are forwarded as a pair. For example, a call with b =
        /// true reaches every combined handler as true with the same code, and false arrives as
        /// false.
        /// </summary>
        public void OnConferenceLockChanged(Conference a, bool b, DVConferenceControlReasonCode c)
        {
            if ((this.m_OnConferenceLockChangedDelegate != null))
            {
                this.m_OnConferenceLockChangedDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// The two Participant arguments are passed in the order b then c. The handler's delegate
        /// type decides which position it treats as which, so this order must match it.
        /// </summary>
        public void OnActiveSpeakerChanged(Conference a, Participant b, Participant c)
        {
            if ((this.m_OnActiveSpeakerChangedDelegate != null))
            {
                this.m_OnActiveSpeakerChangedDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Same bool plus reason code shape as the lock notification, but it goes to its own slot,
        /// so a handler for one never sees the other.
        /// </summary>
        public void OnMuteAllChanged(Conference a, bool b, DVConferenceControlReasonCode c)
        {
            if ((this.m_OnMuteAllChangedDelegate != null))
            {
                this.m_OnMuteAllChangedDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Passes the participant's broadcast state together with a participant reason code. The
        /// value travels unchanged, so a handler gets whatever enum value the caller supplied.
        /// </summary>
        public void OnParticipantVideoBroadcastStateChanged(Conference a, Participant b,
            DVParticipantVideoBroadcastState c, DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantVideoBroadcastStateChangedDelegate != null))
            {
                this.m_OnParticipantVideoBroadcastStateChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantSelfVideoVisibilityChanged(Conference a, Participant b,
            DVParticipantSelfVideoVisibility c, DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantSelfVideoVisibilityChangedDelegate != null))
            {
                this.m_OnParticipantSelfVideoVisibilityChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Here the layout arrives as a string c rather than as a layout object. It is handed on
        /// without any check.
        /// </summary>
        public void OnParticipantVideoLayoutChanged(Conference a, Participant b, string c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantVideoLayoutChangedDelegate != null))
            {
                this.m_OnParticipantVideoLayoutChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Carries a CustomVideoLayout value with the mode and the reason code, all passed on as
        /// received. This is the one method here with a CustomVideoLayout parameter.
        /// </summary>
        public void OnVideoLayoutModeChanged(Conference a, CustomVideoLayout b,
            DVConferenceVideoLayoutMode c, DVConferenceControlReasonCode d)
        {
            if ((this.m_OnVideoLayoutModeChangedDelegate != null))
            {
                this.m_OnVideoLayoutModeChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Only the Conference and a reason code are passed. A handler that needs the new layout
        /// has to get it some other way than these arguments.
        /// </summary>
        public void OnCustomVideoLayoutChanged(Conference a, DVConferenceControlReasonCode b)
        {
            if ((this.m_OnCustomVideoLayoutChangedDelegate != null))
            {
                this.m_OnCustomVideoLayoutChangedDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// The bool c is the setting's value as the caller gave it. It is forwarded with the
        /// participant and reason code in that order.
        /// </summary>
        public void OnParticipantTaggingSettingChanged(Conference a, Participant b, bool c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantTaggingSettingChangedDelegate != null))
            {
                this.m_OnParticipantTaggingSettingChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnActiveSpeakerHighlightingSettingChanged(Conference a, Participant b, bool c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnActiveSpeakerHighlightingSettingChangedDelegate != null))
            {
                this.m_OnActiveSpeakerHighlightingSettingChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Conference-only notification with no further data. Any detail about the updated layouts
        /// is not part of this call.
        /// </summary>
        public void OnVideoLayoutsUpdated(Conference a)
        {
            if ((this.m_OnVideoLayoutsUpdatedDelegate != null))
            {
                this.m_OnVideoLayoutsUpdatedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Conference-only notification. It is independent of OnBackInService: each has its own
        /// slot, and nothing here enforces that one follows the other.
        /// </summary>
        public void OnPartiallyInService(Conference a)
        {
            if ((this.m_OnPartiallyInServiceDelegate != null))
            {
                this.m_OnPartiallyInServiceDelegate(a);
                return;
            }
        }

        public void OnBackInService(Conference a)
        {
            if ((this.m_OnBackInServiceDelegate != null))
            {
                this.m_OnBackInServiceDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Six arguments: three bools c, d and e, then the reason code f. They are forwarded by
        /// position, so the bools must stay in this order for the handler to read each one in the
        /// right place.
        /// </summary>
        public void OnMuteParticipant(Conference a, Participant b, bool c, bool d, bool e,
            DVParticipantReasonCode f)
        {
            if ((this.m_OnMuteParticipantDelegate != null))
            {
                this.m_OnMuteParticipantDelegate(a, b, c, d, e, f);
                return;
            }
        }

        public void OnUnmuteParticipant(Conference a, Participant b, DVParticipantReasonCode c)
        {
            if ((this.m_OnUnmuteParticipantDelegate != null))
            {
                this.m_OnUnmuteParticipantDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Unlike OnUnmuteParticipant, this passes no reason code, only the Conference and
        /// Participant.
        /// </summary>
        public void OnUnmuteParticipantMicrophone(Conference a, Participant b)
        {
            if ((this.m_OnUnmuteParticipantMicrophoneDelegate != null))
            {
                this.m_OnUnmuteParticipantMicrophoneDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Hold and resume have the same three-argument shape but separate slots. Attaching a hold
        /// handler does not deliver resume calls.
        /// </summary>
        public void OnHoldParticipant(Conference a, Participant b, DVParticipantReasonCode c)
        {
            if ((this.m_OnHoldParticipantDelegate != null))
            {
                this.m_OnHoldParticipantDelegate(a, b, c);
                return;
            }
        }

        public void OnResumeParticipant(Conference a, Participant b, DVParticipantReasonCode c)
        {
            if ((this.m_OnResumeParticipantDelegate != null))
            {
                this.m_OnResumeParticipantDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// The audio, video, presentation and text mode methods share the DVMediaMode plus reason
        /// code shape. Each goes to its own field, so one handler type cannot receive all four
        /// without being attached four times.
        /// </summary>
        public void OnParticipantAudioModeChanged(Conference a, Participant b, DVMediaMode c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantAudioModeChangedDelegate != null))
            {
                this.m_OnParticipantAudioModeChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantVideoModeChanged(Conference a, Participant b, DVMediaMode c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantVideoModeChangedDelegate != null))
            {
                this.m_OnParticipantVideoModeChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantPresentationModeChanged(Conference a, Participant b, DVMediaMode c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantPresentationModeChangedDelegate != null))
            {
                this.m_OnParticipantPresentationModeChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantTextModeChanged(Conference a, Participant b, DVMediaMode c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantTextModeChangedDelegate != null))
            {
                this.m_OnParticipantTextModeChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// The bool c is forwarded with the participant reason code. The audio, video and local
        /// recording completion methods that follow differ only in which slot they invoke.
        /// </summary>
        public void OnParticipantAudioMuteNotificationComplete(Conference a, Participant b, bool c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantAudioMuteNotificationCompleteDelegate != null))
            {
                this.m_OnParticipantAudioMuteNotificationCompleteDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantVideoMuteNotificationComplete(Conference a, Participant b, bool c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantVideoMuteNotificationCompleteDelegate != null))
            {
                this.m_OnParticipantVideoMuteNotificationCompleteDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantLocalRecordingNotificationComplete(Conference a, Participant b, bool c,
            DVParticipantReasonCode d)
        {
            if ((this.m_OnParticipantLocalRecordingNotificationCompleteDelegate != null))
            {
                this.m_OnParticipantLocalRecordingNotificationCompleteDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// The four ints c through f are passed by position with no range check. Zero or negative
        /// values reach the handler unchanged; for example, values 0, 0, -1 and 5 arrive as exactly
        /// those numbers with reason code g last.
        /// </summary>
        public void OnParticipantClickComplete(Conference a, Participant b, int c, int d, int e, int f,
            DVParticipantReasonCode g)
        {
            if ((this.m_OnParticipantClickCompleteDelegate != null))
            {
                this.m_OnParticipantClickCompleteDelegate(a, b, c, d, e, f, g);
                return;
            }
        }

        /// <summary>
        /// Reports completion with only a reason code. The language value itself is not among these
        /// arguments.
        /// </summary>
        public void OnSetParticipantLanguageComplete(Conference a, Participant b,
            DVParticipantReasonCode c)
        {
            if ((this.m_OnSetParticipantLanguageCompleteDelegate != null))
            {
                this.m_OnSetParticipantLanguageCompleteDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// The two strings c and d are forwarded in order. The speaking, translation and
        /// transcription methods have identical signatures, so attaching to the wrong slot compiles
        /// only if the delegate types match.
        /// </summary>
        public void OnParticipantSpeakingLanguageChanged(Conference a, Participant b, string c, string d)
        {
            if ((this.m_OnParticipantSpeakingLanguageChangedDelegate != null))
            {
                this.m_OnParticipantSpeakingLanguageChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantTranslationLanguageChanged(Conference a, Participant b, string c, string d)
        {
            if ((this.m_OnParticipantTranslationLanguageChangedDelegate != null))
            {
                this.m_OnParticipantTranslationLanguageChangedDelegate(a, b, c, d);
                return;
            }
        }

        public void OnParticipantTranscriptionLanguageChanged(Conference a, Participant b, string c,
            string d)
        {
            if ((this.m_OnParticipantTranscriptionLanguageChangedDelegate != null))
            {
                this.m_OnParticipantTranscriptionLanguageChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// The one method here whose reason code is DVRSSReasonCode rather than a participant or
        /// conference code, paired with its DVRecordingSessionState argument.
        /// </summary>
        public void OnRecordingStateChanged(Conference a, Participant b, DVRecordingSessionState c,
            DVRSSReasonCode d)
        {
            if ((this.m_OnRecordingStateChangedDelegate != null))
            {
                this.m_OnRecordingStateChangedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Conference-only notification. Nothing in this sink clears other slots or changes state
        /// when it fires, so handlers stay attached afterwards.
        /// </summary>
        public void OnConferenceEnded(Conference a)
        {
            if ((this.m_OnConferenceEndedDelegate != null))
            {
                this.m_OnConferenceEndedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Passes two Participant values b then c in that order, the same shape as the active
        /// speaker notification but through a separate slot.
        /// </summary>
        public void OnPresenterChanged(Conference a, Participant b, Participant c)
        {
            if ((this.m_OnPresenterChangedDelegate != null))
            {
                this.m_OnPresenterChangedDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Internal, like the participants constructor. It clears the cookie and all 38 handler
        /// slots to their default values, so a new sink drops every notification until code in this
        /// assembly attaches a delegate.
        /// </summary>
        internal _IConferenceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnNewConferenceConnectionStateDelegate = null;
            this.m_OnPendingUserActionDelegate = null;
            this.m_OnUserActionCompleteDelegate = null;
            this.m_OnParticipantStateChangedDelegate = null;
            this.m_OnParticipantLeaveConferenceDelegate = null;
            this.m_OnConferenceLockChangedDelegate = null;
            this.m_OnActiveSpeakerChangedDelegate = null;
            this.m_OnMuteAllChangedDelegate = null;
            this.m_OnParticipantVideoBroadcastStateChangedDelegate = null;
            this.m_OnParticipantSelfVideoVisibilityChangedDelegate = null;
            this.m_OnParticipantVideoLayoutChangedDelegate = null;
            this.m_OnVideoLayoutModeChangedDelegate = null;
            this.m_OnCustomVideoLayoutChangedDelegate = null;
            this.m_OnParticipantTaggingSettingChangedDelegate = null;
            this.m_OnActiveSpeakerHighlightingSettingChangedDelegate = null;
            this.m_OnVideoLayoutsUpdatedDelegate = null;
            this.m_OnPartiallyInServiceDelegate = null;
            this.m_OnBackInServiceDelegate = null;
            this.m_OnMuteParticipantDelegate = null;
            this.m_OnUnmuteParticipantDelegate = null;
            this.m_OnUnmuteParticipantMicrophoneDelegate = null;
            this.m_OnHoldParticipantDelegate = null;
            this.m_OnResumeParticipantDelegate = null;
            this.m_OnParticipantAudioModeChangedDelegate = null;
            this.m_OnParticipantVideoModeChangedDelegate = null;
            this.m_OnParticipantPresentationModeChangedDelegate = null;
            this.m_OnParticipantTextModeChangedDelegate = null;
            this.m_OnParticipantAudioMuteNotificationCompleteDelegate = null;
            this.m_OnParticipantVideoMuteNotificationCompleteDelegate = null;
            this.m_OnParticipantLocalRecordingNotificationCompleteDelegate = null;
            this.m_OnParticipantClickCompleteDelegate = null;
            this.m_OnSetParticipantLanguageCompleteDelegate = null;
            this.m_OnParticipantSpeakingLanguageChangedDelegate = null;
            this.m_OnParticipantTranslationLanguageChangedDelegate = null;
            this.m_OnParticipantTranscriptionLanguageChangedDelegate = null;
            this.m_OnRecordingStateChangedDelegate = null;
            this.m_OnConferenceEndedDelegate = null;
            this.m_OnPresenterChangedDelegate = null;
        }
    }
}

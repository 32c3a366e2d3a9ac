/*
 * Declares the program's typed user settings on top of ApplicationSettingsBase. Each property
 * wraps the base indexer, keyed by its own name and cast to its declared type, and its attributes
 * give the scope, the default text that the store converts to that type and, for CallTargets, the
 * XML form. Every caller shares the one instance from Default, so a value set anywhere is seen
 * everywhere at once, but nothing reaches disk until Save runs. Other code also asks for values by
 * name, as the feedback dialog does for FeedbackUserName, UserName and CallTargets, so renaming a
 * property breaks those lookups.
 */
namespace RenlaVik.ConX.Properties
{
    /// <summary>
    /// The user settings of the program, kept per user and version by the .NET settings store:
    /// App (001) and AppSettings read and write them, GlobalConfigService hands them to the other
    /// parts by name. A default is what the callers take a missing value to mean. The program's
    /// App.config (001) lists the same defaults.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through the indexer from
        /// several threads are serialized. The field is set once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Callers go through this instance instead of a new Settings, so a value set here is the
        /// one every reader sees and the one Save later writes.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every value is read and marked as set before the store writes them, so each is written as
        /// it stands (Mono's store writes a value never read, or still at its default, as an empty
        /// text, and reads that text back as the value).
        /// </summary>
        public override void Save()
        {
            // Reading a property through the indexer loads it into PropertyValues. A property that
            // was never read has no entry there, so the next loop could not mark it.
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                // The value read is discarded; only the load matters.
                var value = this[property.Name];
            }
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
            {
                // Assigning PropertyValue, even to its own value, clears UsingDefaultValue and
                // marks the value dirty, so the store writes it out in full. As a result a saved
                // store also holds its defaults as text, and a later change to a
                // DefaultSettingValue attribute no longer reaches that store.
                if (value.UsingDefaultValue)
                    value.PropertyValue = value.PropertyValue;
            }
            // Runs only after both loops, so by the time the store writes, every value is loaded
            // and marked.
            base.Save();
        }


        /// <summary>
        /// Set before a restart; the new copy waits for the old one to let go of the single-instance mutex.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsRestart
        {
            // The indexer key must be exactly the property's name, because the base class
            // registers each settings property under that name; any other text fails at run time.
            // The flag is user-scoped, so a new copy of the program sees it only if Save ran
            // before the old copy exits.
            get { return (bool)this["IsRestart"]; }
            set { this["IsRestart"] = value; }
        }

        /// <summary>
        /// True until the settings of an earlier version have been upgraded (AppSettings).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateSettings
        {
            // The store is kept per version. A new version therefore starts with no entry and
            // reads True here, even when the earlier version had set False.
            get { return (bool)this["UpdateSettings"]; }
            set { this["UpdateSettings"] = value; }
        }

        /// <summary>
        /// With no stored entry, the store converts the text "True", so this reads True until a
        /// caller sets False and saves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsCheckForUpdateAllowed
        {
            get { return (bool)this["IsCheckForUpdateAllowed"]; }
            set { this["IsCheckForUpdateAllowed"] = value; }
        }

        /// <summary>
        /// The recent call targets, newest first; none until the first call.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        public global::RenlaVik.ConX.Model.CallTargetsCollection CallTargets
        {
            // There is no default attribute, so on a fresh store this returns null, not an empty
            // collection. Readers must check for null, as the feedback dialog does before it takes
            // the first entry's Uri as the room.
            get { return (global::RenlaVik.ConX.Model.CallTargetsCollection)this["CallTargets"]; }
            set { this["CallTargets"] = value; }
        }

        /// <summary>
        /// The feedback dialog sends this name when FeedbackUserName is null or empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        /// <summary>
        /// "System" follows the system's language.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System")]
        public string CultureInfo
        {
            // Kept as text and not as a culture object, so the word "System" can be stored next to
            // real culture names.
            get { return (string)this["CultureInfo"]; }
            set { this["CultureInfo"] = value; }
        }

        /// <summary>
        /// Stored apart from CultureInfo with its own default "en"; changing one leaves the other
        /// as it was.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public string TranslationCultureInfo
        {
            get { return (string)this["TranslationCultureInfo"]; }
            set { this["TranslationCultureInfo"] = value; }
        }

        /// <summary>
        /// The feedback dialog reads this first and sends UserName in its place when it is null or
        /// empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FeedbackUserName
        {
            get { return (string)this["FeedbackUserName"]; }
            set { this["FeedbackUserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FeedbackUserEMail
        {
            // Sent with each quality feedback exactly as stored, with no fallback of its own.
            get { return (string)this["FeedbackUserEMail"]; }
            set { this["FeedbackUserEMail"] = value; }
        }

        /// <summary>
        /// The SIP entries here are all plain strings, and nothing in this class checks their form;
        /// readers get whatever was stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPAddressOfRecord
        {
            get { return (string)this["SIPAddressOfRecord"]; }
            set { this["SIPAddressOfRecord"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPRegistrarUser
        {
            get { return (string)this["SIPRegistrarUser"]; }
            set { this["SIPRegistrarUser"] = value; }
        }

        /// <summary>
        /// Encrypted (SecureIt).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPRegistrarP
        {
            // Neither accessor encrypts or decrypts: both hand over the stored text unchanged, so
            // turning it back is up to the reader.
            get { return (string)this["SIPRegistrarP"]; }
            set { this["SIPRegistrarP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPRegistrarURL
        {
            get { return (string)this["SIPRegistrarURL"]; }
            set { this["SIPRegistrarURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPProxyAddress
        {
            get { return (string)this["SIPProxyAddress"]; }
            set { this["SIPProxyAddress"] = value; }
        }

        /// <summary>
        /// Kept as text, not as a number, so any parsing and range check falls to the code that
        /// reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SIPProxyPort
        {
            get { return (string)this["SIPProxyPort"]; }
            set { this["SIPProxyPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LastRegistrationAttemptTypeIsManual
        {
            // A fresh store reads False here; a caller has to set it True and save for it to
            // persist.
            get { return (bool)this["LastRegistrationAttemptTypeIsManual"]; }
            set { this["LastRegistrationAttemptTypeIsManual"] = value; }
        }

        /// <summary>
        /// Filled on the first start (DialerBootstrapper).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TranscriptionAutosaveRootPath
        {
            get { return (string)this["TranscriptionAutosaveRootPath"]; }
            set { this["TranscriptionAutosaveRootPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageBackground
        {
            get { return (string)this["ImageBackground"]; }
            set { this["ImageBackground"] = value; }
        }

        /// <summary>
        /// The uploaded backgrounds, full paths separated by ';'.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageBackgroundList
        {
            // The whole list is one text, so adding or removing a background means rewriting it
            // with the paths joined again by ';'.
            get { return (string)this["ImageBackgroundList"]; }
            set { this["ImageBackgroundList"] = value; }
        }

        /// <summary>
        /// The backgrounds that ship beside the program, relative paths separated by ';'.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Images/Backgrounds/Background1.png;Images/Backgrounds/Background2.png")]
        public string PreDefImageBackgroundList
        {
            // The default holds two relative paths. Save also writes defaults, so once a store has
            // been saved it keeps this list as text even if the default here changes.
            get { return (string)this["PreDefImageBackgroundList"]; }
            set { this["PreDefImageBackgroundList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsBlurBackground
        {
            get { return (bool)this["IsBlurBackground"]; }
            set { this["IsBlurBackground"] = value; }
        }

        /// <summary>
        /// ConversationVideoLayouts.Grid, the layout a conversation starts in until the user picks another.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ConversationLatestLayout
        {
            // The store turns the default text into an int. The cast succeeds only while the
            // stored value is an int, so the layout is kept by its number.
            get { return (int)this["ConversationLatestLayout"]; }
            set { this["ConversationLatestLayout"] = value; }
        }

        /// <summary>
        /// 0 draws a new count at the next call.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RandomCallCountBeforeFeedback
        {
            // Stored as an int and read back unchanged; no range is enforced here.
            get { return (int)this["RandomCallCountBeforeFeedback"]; }
            set { this["RandomCallCountBeforeFeedback"] = value; }
        }

        /// <summary>
        /// When the engine's traces were last sent; none before the first send.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.DateTime TracePostTime
        {
            // A value type, so the getter unboxes whatever the store holds; the cast succeeds only
            // if the entry is a DateTime.
            get { return (global::System.DateTime)this["TracePostTime"]; }
            set { this["TracePostTime"] = value; }
        }

        /// <summary>
        /// Where the picture-in-picture window was last left; none puts it at its default place.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Nullable<double> PipOriginX
        {
            // There is no default attribute, so a fresh store returns null and not 0. This keeps a
            // window never moved apart from one placed at 0. X and Y are stored apart, and each
            // can be null on its own.
            get { return (global::System.Nullable<double>)this["PipOriginX"]; }
            set { this["PipOriginX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Nullable<double> PipOriginY
        {
            get { return (global::System.Nullable<double>)this["PipOriginY"]; }
            set { this["PipOriginY"] = value; }
        }

        /// <summary>
        /// Same scheme as the picture-in-picture origin: null until the toolbar's position is first
        /// stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Nullable<double> RecordingToolbarOriginalX
        {
            get { return (global::System.Nullable<double>)this["RecordingToolbarOriginalX"]; }
            set { this["RecordingToolbarOriginalX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Nullable<double> RecordingToolbarOriginalY
        {
            get { return (global::System.Nullable<double>)this["RecordingToolbarOriginalY"]; }
            set { this["RecordingToolbarOriginalY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncomingCallSupport
        {
            get { return (bool)this["IncomingCallSupport"]; }
            set { this["IncomingCallSupport"] = value; }
        }

        /// <summary>
        /// The two join-muted flags are independent: setting one does not set the other, and both
        /// start False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsJoinMutedOn
        {
            get { return (bool)this["IsJoinMutedOn"]; }
            set { this["IsJoinMutedOn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsJoinMutedVideoOn
        {
            get { return (bool)this["IsJoinMutedVideoOn"]; }
            set { this["IsJoinMutedVideoOn"] = value; }
        }

        /// <summary>
        /// True by default, so a fresh store reports the camera as mirrored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsCameraMirror
        {
            get { return (bool)this["IsCameraMirror"]; }
            set { this["IsCameraMirror"] = value; }
        }

        /// <summary>
        /// The warning before sharing is shown until the user turns it off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsDataSharingWarningDialogOn
        {
            get { return (bool)this["IsDataSharingWarningDialogOn"]; }
            set { this["IsDataSharingWarningDialogOn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsCallQualityFeedbackEnabled
        {
            get { return (bool)this["IsCallQualityFeedbackEnabled"]; }
            set { this["IsCallQualityFeedbackEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsConversationTimeCounterOn
        {
            get { return (bool)this["IsConversationTimeCounterOn"]; }
            set { this["IsConversationTimeCounterOn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsAllowHostToUnmuteMyself
        {
            get { return (bool)this["IsAllowHostToUnmuteMyself"]; }
            set { this["IsAllowHostToUnmuteMyself"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsParticipantTaggingOn
        {
            get { return (bool)this["IsParticipantTaggingOn"]; }
            set { this["IsParticipantTaggingOn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsActiveSpeakerHighlightingOn
        {
            get { return (bool)this["IsActiveSpeakerHighlightingOn"]; }
            set { this["IsActiveSpeakerHighlightingOn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsSpeechToTextEnabled
        {
            get { return (bool)this["IsSpeechToTextEnabled"]; }
            set { this["IsSpeechToTextEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsLanguageSelectionEnabled
        {
            get { return (bool)this["IsLanguageSelectionEnabled"]; }
            set { this["IsLanguageSelectionEnabled"] = value; }
        }

        /// <summary>
        /// The Is...Enabled flags from here to the end all default to True and are stored each on
        /// its own, so turning one off leaves the others unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsEULAEnabled
        {
            get { return (bool)this["IsEULAEnabled"]; }
            set { this["IsEULAEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsAboutEnabled
        {
            get { return (bool)this["IsAboutEnabled"]; }
            set { this["IsAboutEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsNetworkCheckEnabled
        {
            get { return (bool)this["IsNetworkCheckEnabled"]; }
            set { this["IsNetworkCheckEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsTechSupportEnabled
        {
            get { return (bool)this["IsTechSupportEnabled"]; }
            set { this["IsTechSupportEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsRegistrationEnabled
        {
            get { return (bool)this["IsRegistrationEnabled"]; }
            set { this["IsRegistrationEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsBuyNowEnabled
        {
            get { return (bool)this["IsBuyNowEnabled"]; }
            set { this["IsBuyNowEnabled"] = value; }
        }
    }
}

/*
 * String constants that name views, each value spelled exactly like its identifier, so a literal
 * written elsewhere matches only if it is spelled the same. Every value ends in View, so none can
 * equal a Region-suffixed name from RegionNames. Being const, each value is compiled into the code
 * that reads it.
 */
namespace RenlaVik.ConX.Infrastructure.Exports
{
    public static class WellKnownViewNames
    {
        public const string DummyView                               = "DummyView";
        public const string HomeView                                 = "HomeView";
        public const string DialView                                 = "DialView";
        public const string EulaView                                 = "EulaView";
        public const string AboutView                                = "AboutView";
        public const string ConversationView                         = "ConversationView";
        public const string CallDestinationView                      = "CallDestinationView";
        /// <summary>
        /// Video and ShareScreen variants exist for both the layout control and the toolbar, four
        /// distinct names in all.
        /// </summary>
        public const string VideoConversationLayoutControlView       = "VideoConversationLayoutControlView";
        public const string ShareScreenConversationLayoutControlView = "ShareScreenConversationLayoutControlView";
        public const string VideoConversationToolbarView             = "VideoConversationToolbarView";
        public const string ShareScreenConversationToolbarView       = "ShareScreenConversationToolbarView";
        /// <summary>
        /// Six sink view names, four of which are DataSharing or SharingState variants.
        /// </summary>
        public const string VideoSinkView                            = "VideoSinkView";
        public const string AudioSinkView                            = "AudioSinkView";
        public const string DataSharingSideBySideVideoSinkView       = "DataSharingSideBySideVideoSinkView";
        public const string DataSharingPipVideoSinkView              = "DataSharingPipVideoSinkView";
        public const string SharingStateSinkView                     = "SharingStateSinkView";
        public const string DataSharingOnlySinkView                  = "DataSharingOnlySinkView";
        public const string DTMFKeypadView                           = "DTMFKeypadView";
        public const string ParticipantsManagementView               = "ParticipantsManagementView";
        public const string ChatView                                 = "ChatView";
        public const string BackgroundManagmentView                  = "BackgroundManagmentView";
        public const string MainSettingsView                         = "MainSettingsView";
        /// <summary>
        /// The Main, Device, Support and Registration settings views each have a like-named region
        /// in RegionNames, such as DeviceSettingsView and DeviceSettingsRegion, but the strings
        /// differ.
        /// </summary>
        public const string DeviceSettingsView                       = "DeviceSettingsView";
        public const string SupportSettingsView                      = "SupportSettingsView";
        public const string RegistrationSettingsView                 = "RegistrationSettingsView";
        public const string SipManualRegistrationView                = "SipManualRegistrationView";
        /// <summary>
        /// IncomingCallView and IncomingCallDialogView are two distinct strings, so using one where
        /// the other is expected targets a different view.
        /// </summary>
        public const string IncomingCallView                         = "IncomingCallView";
        public const string IncomingCallDialogView                   = "IncomingCallDialogView";
        /// <summary>
        /// Sharing source view names are singular, as in MonitorSharingSourceView, while their
        /// regions are plural, as in MonitorSharingSourcesRegion, so copy each name from its own
        /// class.
        /// </summary>
        public const string SourceForSharingView                     = "SourceForSharingView";
        public const string MonitorSharingSourceView                 = "MonitorSharingSourceView";
        public const string AppSharingSourceView                     = "AppSharingSourceView";
        /// <summary>
        /// WarningDialogView here and SimpleWarningDialogView at the end are separate values.
        /// </summary>
        public const string WarningDialogView                        = "WarningDialogView";
        public const string StartRecordingErrorDialogView            = "StartRecordingErrorDialogView";
        public const string ApplyLanguageChangeDialogView            = "ApplyLanguageChangeDialogView";
        public const string DataSharingWarningDialogView             = "DataSharingWarningDialogView";
        /// <summary>
        /// Feedback and FeedbackDone are separate names, as are UpdateAvailableView and
        /// UpToDateView below.
        /// </summary>
        public const string FeedbackDialogView                       = "FeedbackDialogView";
        public const string FeedbackDoneDialogView                   = "FeedbackDoneDialogView";
        public const string LeaveMeetingView                         = "LeaveMeetingView";
        public const string UpdateAvailableView                      = "UpdateAvailableView";
        public const string UpToDateView                             = "UpToDateView";
        public const string PinDialogView                            = "PinDialogView";
        public const string HoldStateView                            = "HoldStateView";
        public const string AppLogView                               = "AppLogView";
        public const string RegistrationView                         = "RegistrationView";
        public const string SettingsView                             = "SettingsView";
        public const string MeetingInformationView                   = "MeetingInformationView";
        public const string DesktopPipView                           = "DesktopPipView";
        public const string StatisticView                            = "StatisticView";
        public const string RecordingToolbarView                     = "RecordingToolbarView";
        /// <summary>
        /// These values start with Anotation, spelled with one n, as do the matching names in
        /// RegionNames; a literal must use that exact spelling.
        /// </summary>
        public const string AnotationToolBarView = "AnotationToolBarView";
        public const string AnotationCanvasView = "AnotationCanvasView";
        public const string PencilToolView = "PencilToolView";
        public const string ColorSelectorView = "ColorSelectorView";
        /// <summary>
        /// The extra space before TextToolView is layout only; the value has none.
        /// </summary>
        public const string  TextToolView = "TextToolView";

        public const string ExternalToolBarView = "ExternalToolBarView";

        public const string ShowInFolderView                          = "ShowInFolderView";

        /// <summary>
        /// HIDSettingsView uses upper-case HID while the related regions start with Hid; string
        /// comparison in .NET is case-sensitive by default.
        /// </summary>
        public const string HIDSettingsView  = "HIDSettingsView";
        public const string NewHIDPopupView = "NewHIDPopupView";

        public const string SimpleWarningDialogView = "SimpleWarningDialogView";
    }
}

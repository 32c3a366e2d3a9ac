/*
 * Holds string constants that name the application's modules and view models, plus ToArray methods
 * that return a chosen subset in a fixed order. Each ToArray call builds a fresh array, so a
 * caller can change it without affecting later calls. Because these are const, their values are
 * copied into every referencing assembly at compile time, so changing a string requires rebuilding
 * those assemblies.
 */
namespace RenlaVik.ConX.Infrastructure.Exports
{
    /// <summary>
    /// In this class, each value equals its constant's identifier.
    /// </summary>
    public static class WellKnownModuleNames
    {
        public const string DialModule = "DialModule";
        public const string ConversationModule = "ConversationModule";
        public const string SettingsModule = "SettingsModule";
        public const string ParticipantsManagementModule = "ParticipantsManagementModule";

        /// <summary>
        /// Returns all four module names, with ParticipantsManagementModule placed before
        /// SettingsModule rather than in declaration order. Code that depends on array order sees
        /// this sequence.
        /// </summary>
        public static string[] ToArray()
        {
            return new[]{
                DialModule,
                ConversationModule,
                ParticipantsManagementModule,
                SettingsModule
            };
        }
    }

    /// <summary>
    /// Most values here match their identifiers, but lookups compare the value, so the identifier
    /// alone is not a reliable key.
    /// </summary>
    public static class WellKnownViewModelNames
    {
        public const string ShellViewModel = "ShellViewModel";
        public const string HomeViewModel = "HomeViewModel";
        public const string DialViewModel = "DialViewModel";
        public const string CallDestinationViewModel = "CallDestinationViewModel";
        public const string HoldStateViewModel = "HoldStateViewModel";
        /// <summary>
        /// The value differs from the identifier, so any lookup by string must use
        /// VideoCallConversationViewModel, not ConversationViewModel.
        /// </summary>
        public const string ConversationViewModel = "VideoCallConversationViewModel";
        public const string ConversationLayoutControlViewModel = "ConversationLayoutControlViewModel";
        public const string ConversationToolbarViewModel = "ConversationToolbarViewModel";
        /// <summary>
        /// None of the names from StopStartVideoViewModel through TurnSelfPipViewModel appear in
        /// ToArray below.
        /// </summary>
        public const string StopStartVideoViewModel = "StopStartVideoViewModel";
        public const string MicMuteViewModel = "MicMuteViewModel";
        public const string SpeakerMuteViewModel = "SpeakerMuteViewModel";
        public const string ManageParticipantsViewModel = "ManageParticipantsViewModel";
        public const string TurnChatViewModel = "TurnChatViewModel";
        public const string ManageBackgroundViewModel = "ManageBackgroundViewModel";
        public const string ShareScreenViewModel = "ShareScreenViewModel";
        public const string TurnAnotationViewModel = "TurnAnotationViewModel";
        public const string TurnRecordingViewModel = "TurnRecordingViewModel";
        public const string TurnSelfPipViewModel = "TurnSelfPipViewModel";
        /// <summary>
        /// All five sink view model names are returned by ToArray.
        /// </summary>
        public const string VideoSinkViewModel = "VideoSinkViewModel";
        public const string AudioSinkViewModel = "AudioSinkViewModel";
        public const string DataSharingVideoSinkViewModel = "DataSharingVideoSinkViewModel";
        public const string DataSharingOnlySinkViewModel = "DataSharingOnlySinkViewModel";
        public const string SharingStateSinkViewModel = "SharingStateSinkViewModel";
        public const string EulaViewModel = "EulaViewModel";
        public const string AboutViewModel = "AboutViewModel";
        public const string DTMFKeypadViewModel = "DTMFKeypadViewModel";
        public const string ParticipantsManagementViewModel = "ParticipantsManagementViewModel";
        /// <summary>
        /// ChatViewModel is declared but not returned by ToArray.
        /// </summary>
        public const string ChatViewModel = "ChatViewModel";
        public const string BackgroundManagmentViewModel = "BackgroundManagmentViewModel";
        /// <summary>
        /// All five settings view model names are in ToArray.
        /// </summary>
        public const string SettingsViewModel = "SettingsViewModel";
        public const string MainSettingsViewModel = "MainSettingsViewModel";
        public const string DeviceSettingsViewModel = "DeviceSettingsViewModel";
        public const string SupportSettingsViewModel = "SupportSettingsViewModel";
        public const string RegistrationSettingsViewModel = "RegistrationSettingsViewModel";

        public const string SipManualRegistrationViewModel = "SipManualRegistrationViewModel";

        /// <summary>
        /// All five incoming-call and sharing-source names are in ToArray.
        /// </summary>
        public const string IncomingCallViewModel = "IncomingCallViewModel";
        public const string IncomingCallDialogViewModel = "IncomingCallDialogViewModel";
        public const string SourceForSharingViewModel = "SourceForSharingViewModel";
        public const string MonitorSharingSourceViewModel = "MonitorSharingSourceViewModel";
        public const string AppSharingSourceViewModel = "AppSharingSourceViewModel";

        /// <summary>
        /// Of these dialog names, ToArray returns only StartRecordingErrorDialogViewModel,
        /// DataSharingWarningDialogViewModel and PinDialogViewModel.
        /// </summary>
        public const string WarningDialogViewModel = "WarningDialogViewModel";
        public const string SimpleWarningDialogViewModel = "SimpleWarningDialogViewModel";
        public const string StartRecordingErrorDialogViewModel = "StartRecordingErrorDialogViewModel";
        public const string ApplyLanguageChangeDialogViewModel = "ApplyLanguageChangeDialogViewModel";
        public const string DataSharingWarningDialogViewModel = "DataSharingWarningDialogViewModel";
        public const string FeedbackDialogViewModel = "FeedbackDialogViewModel";
        public const string PinDialogViewModel = "PinDialogViewModel";
        public const string LeaveMeetingViewModel = "LeaveMeetingViewModel";
        public const string MeetingInformationViewModel = "MeetingInformationViewModel";
        public const string UpdateAvailableViewModel = "UpdateAvailableViewModel";
        public const string UpToDateViewModel = "UpToDateViewModel";

        /// <summary>
        /// AppLogViewModel, DesktopPipViewModel, StatisticViewModel and RecordingToolbarViewModel
        /// are all in ToArray.
        /// </summary>
        public const string AppLogViewModel = "AppLogViewModel";

        public const string DesktopPipViewModel = "DesktopPipViewModel";

        public const string StatisticViewModel = "StatisticViewModel";

        public const string RecordingToolbarViewModel = "RecordingToolbarViewModel";

        /// <summary>
        /// ToArray includes every annotation name here except EraserToolViewModel.
        /// </summary>
        public const string AnotationToolBarViewModel = "AnotationToolBarViewModel";
        public const string AnotationCanvasViewModel = "AnotationCanvasViewModel";
        public const string ColorSelectorViewModel = "ColorSelectorViewModel";
        public const string PencilToolViewModel = "PencilToolViewModel";
        public const string TextToolViewModel = "TextToolViewModel";
        public const string EraserToolViewModel = "EraserToolViewModel";

        /// <summary>
        /// ExternalConversationToolbarViewModel and NewHIDPopupViewModel are not in ToArray, while
        /// ShowInFolderViewModel is.
        /// </summary>
        public const string ExternalConversationToolbarViewModel = "ExternalConversationToolbarViewModel";

        public const string ShowInFolderViewModel = "ShowInFolderViewModel";

        public const string NewHIDPopupViewModel = "NewHIDPopupViewModel";

        //we cannot list views here as we dont have a nice way to export \ import them due to restrictions of MEF 'ViewExport' (before 4.0 .net) and in the navigation

        public static string[] ToArray()
        {
            // The order here does not follow the declarations. Names left out remain valid
            // constants, but any caller that enumerates this array skips them.
            return new[]{
               ConversationViewModel,
               DTMFKeypadViewModel,
               ParticipantsManagementViewModel,
               BackgroundManagmentViewModel,
               AboutViewModel,               
               ShellViewModel,
               CallDestinationViewModel,
               ConversationLayoutControlViewModel,
               ConversationToolbarViewModel,
               VideoSinkViewModel,
               AudioSinkViewModel,
               DataSharingVideoSinkViewModel,
               SharingStateSinkViewModel,
               DataSharingOnlySinkViewModel,
               SettingsViewModel,
               MainSettingsViewModel,
               DeviceSettingsViewModel,
               SupportSettingsViewModel,
               RegistrationSettingsViewModel,
               HomeViewModel,
               DialViewModel,
               EulaViewModel,
               AboutViewModel,
               PinDialogViewModel,
               IncomingCallDialogViewModel,
               DataSharingWarningDialogViewModel,
               StartRecordingErrorDialogViewModel,
               SipManualRegistrationViewModel,
               IncomingCallViewModel,
               SourceForSharingViewModel,
               MonitorSharingSourceViewModel,
               AppSharingSourceViewModel,
               AppLogViewModel,
               DesktopPipViewModel,
               StatisticViewModel,
               RecordingToolbarViewModel,
               HoldStateViewModel,
               AnotationToolBarViewModel,
               AnotationCanvasViewModel,
               ColorSelectorViewModel,
               PencilToolViewModel,
               TextToolViewModel,
               ShowInFolderViewModel
            };
        }
    }
}

/*
 * Constants that name UI regions, each value equal to its identifier and ending in Region, so none
 * can equal a view name from WellKnownViewNames. Blank lines only group the names for reading and
 * have no effect.
 */
namespace RenlaVik.ConX.Infrastructure
{
    public static class RegionNames
    {
        /// <summary>
        /// DialogRegion and WindowDialogRegion are different strings, so content placed under one
        /// name is not found under the other.
        /// </summary>
        public const string WorkplaceRegion                         = "WorkplaceRegion";
        public const string DialogRegion                            = "DialogRegion";
        public const string WindowDialogRegion                      = "WindowDialogRegion";

        public const string DialRegion                              = "DialRegion";
        public const string VideoCallDestinationRegion              = "VideoCallDestinationRegion";
        public const string RegistrationDialogRegion                = "RegistrationDialogRegion";
    
        public const string ShareScreenDestinationRegion            = "ShareScreenDestinationRegion";
        public const string VideoSinkRegion                         = "VideoSinkRegion";

        public const string KeypadRegion                            = "KeypadRegion";

        /// <summary>
        /// AnotationToolBarRegion sits with the conversation toolbar names but is its own value;
        /// like the canvas and active-tool regions below, it starts with Anotation.
        /// </summary>
        public const string ConversationToolbarRegion               = "ConversationToolbarRegion";
        public const string ConversationLayoutControlRegion         = "ConversationLayoutControlRegion";
        public const string AnotationToolBarRegion = "AnotationToolBarRegion";

        /// <summary>
        /// Meeting information has a general region plus participants and chat regions, three
        /// distinct values.
        /// </summary>
        public const string MeetingInformationRegion                = "MeetingInformationRegion";
        public const string ParticipantsMeetingInformationRegion    = "ParticipantsMeetingInformationRegion";
        public const string ChatMeetingInformationRegion            = "ChatMeetingInformationRegion";

        public const string BackgroundManagmentRegion               = "BackgroundManagmentRegion";

        /// <summary>
        /// SettingsRegion plus four per-area settings regions whose names mirror the Main, Device,
        /// Support and Registration settings views.
        /// </summary>
        public const string SettingsRegion                          = "SettingsRegion";
        public const string MainSettingsRegion                      = "MainSettingsRegion";
        public const string DeviceSettingsRegion                    = "DeviceSettingsRegion";
        public const string SupportSettingsRegion                   = "SupportSettingsRegion";
        public const string RegistrationSettingsRegion              = "RegistrationSettingsRegion";

        /// <summary>
        /// These names use the plural Sources, unlike the singular Source in the matching view
        /// names.
        /// </summary>
        public const string MonitorSharingSourcesRegion             = "MonitorSharingSourcesRegion";
        public const string AppSharingSourcesRegion                 = "AppSharingSourcesRegion";

        public const string AnotationCanvasRegion = "AnotationCanvasRegion";
        public const string AnotationActiveToolRegion = "AnotationActiveToolRegion";

        /// <summary>
        /// Hid and HID casing differs among these three values, so copies must match the case
        /// exactly.
        /// </summary>
        public const string HidSettingsSelfViewRegion  = "HidSettingsSelfViewRegion";
        public const string HidSettingsConversationRegion = "HidSettingsConversationRegion";
        public const string NewHIDPopupConversationRegion = "NewHIDPopupConversationRegion";
    }
}

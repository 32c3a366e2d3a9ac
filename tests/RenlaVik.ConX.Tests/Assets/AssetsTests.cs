using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Assets.Properties;
using Xunit;

namespace RenlaVik.ConX.Tests.Assets
{
    public class ResourcesTests
    {
        // Every key that the parts' code and XAML read from Resources.
        private const string UsedKeys = @"
            ADС_StacktraceFilesMask_Text AbnormalCallTermination_Caption_Text AppSharingDialogCaption_Text
            App_ZipLogFileSuffix_Text Application_Title Bad_Internet_Connection CannotFindPath_Text
            Code_InProgress_Text Code_Success_Text ConX_Root_URI ConfigurationError_Warning_Text
            CreateCall_Error_NetworkDown_Text DVCRC_AudioDeviceFailed_Text
            DVCRC_BandwidthManagementRestricted_Text DVCRC_CallToSelfRefused_Text
            DVCRC_ConferenceHostHasNotArrived_Text DVCRC_ConferenceHostLeftConference_Text
            DVCRC_ConferenceHostMessageTimeout_Text DVCRC_ConferenceTerminatedByHost_Text
            DVCRC_DNSLookupFailed_Text DVCRC_HardwareEncoderLost_Text DVCRC_ICEProbingFailed_Text
            DVCRC_InsufficientBandwidth_Text DVCRC_InvalidTransportType_Text DVCRC_InviteFailed_Text
            DVCRC_InviteRejected_Text DVCRC_InviteTimeout_Text DVCRC_NoConnection_Text DVCRC_NoMediaFlow_Text
            DVCRC_ParticipantTerminatedByHost_Text DVCRC_ProxyIsNotSecure_Text
            DVCRC_SecureConnectionDisabled_Text DVCRC_SetupFailed_Text
            DVCRC_SingleParticipantTerminatedByTimeout_Text DVCRC_StillActive_Text DVCRC_Success_Text
            DVCRC_TransferBusy_Text DVCRC_TransferHoldFailed_Text DVCRC_TransferNoAnswer_Text
            DVCRC_TransferReferDeclined_Text DVCRC_TransferReferFailed_Text DVCRC_TransferReferTimeout_Text
            DVCRC_TransferResumeFailed_Text DVCRC_Unknown_Text DVPR_ActivePresentationExists_Text
            DVPR_ReinviteFailed_Text DVPR_ReinviteTimedOut_Text DVPR_Timeout_Text DVPR_TokenRequestFailed_Text
            DVPR_TokenRequestRejected_Text DefaultProfileName DialView_Validation_PIN_Format_Message
            DialView_Validation_PIN_Long_Message DialView_Validation_Room_Empty_Message
            DialView_Validation_Room_Format_Message DialView_Validation_Room_Long_Message
            DialView_Validation_UserName_Empty_Message DialView_Validation_UserName_Long_Message
            Dialing_CreateCall_Error EMailAddress_Validation_Text EmailEmpty_Validation_Text
            FeedbackMessage_Validation_Text FeedbackRoomNumber_Validation_Text Feedback_CallQualitySubject_Text
            Feedback_SendingCompletedWithError_Text Feedback_SendingStatus_Text
            Feedback_SendingSuccessfullyCompleted_Text Feedback_StacktraceMessage_Text
            Feedback_StacktraceSubject_Text Feedback_StacktraceUserEMail_Text Feedback_StacktraceUserName_Text
            HID_IsDetected_Text Invalid_Registrar Invalid_Sip_Address Licenser_ObtainLicenseFailed_Text
            Licensing_Expired_Message ME_LogFilesMask_Text ME_ZipInmemoryLogFilesSuffix_Text
            ME_ZipLogFilesSuffix_Text ME_ZipStacktraceFilesSuffix_Text MonitorSharingDialogCaption_Text
            ParticipantsPanelCaption_Text PathNotFoundValidation_Text RatingControl_Bad_Text
            RatingControl_Excellent_Text RatingControl_Good_Text RatingControl_NoRating_Text
            RatingControl_NotBad_Text RatingControl_VeryGood_Text RecordingChooseANewPath_Text
            Recording_StoppedNoFreeSpace_Error RegistrationRegistrarURI_Validation_Text
            RegistrationState_Disabled RegistrationState_NotRegistered RegistrationState_Registered
            RegistrationState_Registering RegistrationStatus_Not_Registered
            RegistrationStatus_Submitted_Successfully RegistrationURI_Validation_Text
            RegistrationUserName_Validation_Text Registration_EnterInfo_Label_Text
            Registration_Error_AORNotDefined_Text Registration_Error_Authenticating_Text
            Registration_Error_AuthenticationFailed_Text Registration_Error_DnsLookupFailure_Text
            Registration_Error_FirewallTraversalDown_Text Registration_Error_Forbidden_Text
            Registration_Error_IntervalBrief_Text Registration_Error_InvalidAOR_Text
            Registration_Error_InvalidRequest_Text Registration_Error_InvalidServerResponse_Text
            Registration_Error_InvalidTransportType_Text Registration_Error_NetworkDown_Text
            Registration_Error_NetworkReset_Text Registration_Error_ProxyConnectionIsNotSecure_Text
            Registration_Error_SecureConnectionDisabled_Text
            Registration_Error_SecureConnectionIsNotAllowed_Text Registration_Error_ServerError_Text
            Registration_Error_ServiceUnavailable_Text Registration_Error_ShortExpireTimeResponse_Text
            Registration_Error_Success_Text Registration_Error_Timeout_Text
            Registration_Error_UnsupportedURIScheme_Text Registration_MadeSuccessfully_Label_Text
            Registration_SipTransport_TCP_Text Registration_SipTransport_TLS_TCP_Text
            Registration_SipTransport_TLS_Text Registration_SipTransport_UDP_Text ShareMonitor_MaskFormat
            ShareMonitor_SingleFormat Sharing_Warning_Caption_Text SipResultCode_BadExtension_Text
            SipResultCode_BusyHere_Text SipResultCode_CallRejectedIncorrectPIN_DataSharing_Text
            SipResultCode_CallRejectedIncorrectPIN_Text SipResultCode_CallRejectedPresentationNotAllowed_Text
            SipResultCode_CallRejected_Text SipResultCode_ConferenceIsLocked_Text
            SipResultCode_ConferenceNoFreeResources_DataSharing_Text SipResultCode_WrongRoomId_Text
            SupportNetworkCheck_Uri SupportSettingsTechSupport_NavigateUri
            SupportSettingsTopic_AudioQuality_Text SupportSettingsTopic_DroppedCall_Text
            SupportSettingsTopic_Network_Text SupportSettingsTopic_Other_Text
            SupportSettingsTopic_ScreenShare_Text SupportSettingsTopic_VideoQuality_Text
            SupportSettingsUploadFilesWarning_Text Syntax_Validation_Number UnhandledException_Message_Body_Text
            UnhandledException_Message_Title_Text UpToDate_Label_II Usage_Help_Text UserName_Validation_Text
            WarningDialog_SharingActiveTryLater_Text Warning_Caption_Text
            stats_item_limited_by_resolutionConstraint_Bandwidth
            stats_item_limited_by_resolutionConstraint_CPUSpeed
            stats_item_limited_by_resolutionConstraint_Camera stats_item_limited_by_resolutionConstraint_Codec
            stats_item_limited_by_resolutionConstraint_Mask stats_item_limited_by_resolutionConstraint_None
            stats_item_limited_by_resolutionConstraint_RemoteCapability stats_item_not_available_abbr
            AllowHostToUnmuteMyself_Text BuyNowButton_Text DeviceSettingsAudioControl_Label_Text DeviceSettingsBestEffort_Label_Text
            DeviceSettingsCameraSection_Label_Text DeviceSettingsEchoCancellation_Label_Text DeviceSettingsHighlightActiveSpeaker_Label_Text DeviceSettingsInputVolume_Label_Text
            DeviceSettingsMicrophoneSection_Label_Text DeviceSettingsOutputVolume_Label_Text DeviceSettingsSpeakerSection_Label_Text DeviceSettingsTaggingUsers_Label_Text
            DeviceSettingsTestSoundToggleButton_ToolTip DeviceSettingsTestSound_Label_Text DeviceSettingsTimeCounter_Label_Text DeviceSettings_MonochromaticErrorCorrection_Label_Text
            Enter_LicenseKey_Hint_Text HID_ToMakeChanges_Text MainSettingsBackgroundSettings_Label_Text MainSettingsBlurBackgroundAlertText_Text
            MainSettingsBlurBackgroundSettings_Label_Text MainSettingsCallSettings_Label_Text MainSettingsLanguageSection_Label_Text MainSettingsRecordingSettings_Label_Text
            MainSettingsSaveRecordingsTo_Label_Text MainSettingsTranscriptionAutosave_Label_Text MainSettingsTranscriptionSettings_Label_Text MainSettingsTranslationLanguage_Label_Text
            ManualRegistration_Password_Text ManualRegistration_ProxyAddress_Text ManualRegistration_ProxyPort_Text ManualRegistration_Registrar_Text
            ManualRegistration_SignInAddress_Text ManualRegistration_UserName_Text MirrorCameraFeedLabel RecordingChoosePath_Text
            Registration_ClearAll_Button_Text Registration_RegisterlButton_Text Registration_SipTransport_Label_Text Registration_Status_Label_Text
            Registration_StopRegistrationButton_Text Registration_Title_Label_Text Registration_UnregisterlButton_Text SettingsButton_ToolTip
            SettingsPanelCaption_Text Settings_BuyApp_SiteURI Settings_DeviceTab_Header_Text Settings_Device_HardwareAcceleration
            Settings_MainTab_Header_Text Settings_SipRegTab_Header_Text Settings_SupportTab_Header_Text SupportAboutButton_ToolTip
            SupportCheckNetworkButton_ToolTip SupportEulaButton_ToolTip SupportSettingsFeedbackAttachLogs_Label_Text SupportSettingsFeedbackEmail_Hint
            SupportSettingsFeedbackMessage_Hint SupportSettingsFeedbackRoomNumber_Hint SupportSettingsFeedbackSection_Label_Text SupportSettingsFeedbackUserName_Hint
            SupportSettingsRecallLicenseKeyButton_Text SupportSettingsSendFeedbackButton_Text SupportSettingsSubmitLicenseButton_Text SupportSettingsTechSupportLabel_II_Text
            SupportSettingsTechSupportLabel_I_Text SupportSettingsTopic_Hint SupportSettingsUploadFilesLabel_Text SupportSettings_UploadFilesButton_Title
            SupportSettings_UploadFilesError_Size_Text TransportProtocolAlert_Text";

        [Fact]
        public void Every_key_the_parts_use_returns_text_and_formats_keep_their_placeholder()
        {
            var keys = UsedKeys.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var empty = keys.Where(k => string.IsNullOrEmpty((string) typeof(Resources).GetProperty(k)?.GetValue(null))).ToList();

            Assert.Equal(235, keys.Length);
            Assert.Empty(empty);
            Assert.Equal("Screen 2", string.Format(Resources.ShareMonitor_MaskFormat, 2));
            Assert.Contains("7.1", string.Format(Resources.UpToDate_Label_II, "7.1"));
        }
    }

    public class ValidationAttributeTests
    {
        // Configured as 011's view models configure them: the error text comes from Resources.
        private static string Error<T>(object value, string resourceName) where T : ValidationAttribute, new()
        {
            var attribute = new T { ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = resourceName };
            var results = new System.Collections.Generic.List<ValidationResult>();
            Validator.TryValidateValue(value, new ValidationContext(new object()) { MemberName = "Field" }, results, new[] { attribute });
            return results.SingleOrDefault()?.ErrorMessage;
        }

        [Fact]
        public void Each_attribute_accepts_a_good_value_and_rejects_a_bad_one_with_its_text()
        {
            Assert.Null(Error<PathValidationAttribute>(Path.GetTempPath(), "PathNotFoundValidation_Text"));
            Assert.Equal(Resources.PathNotFoundValidation_Text, Error<PathValidationAttribute>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "PathNotFoundValidation_Text"));

            Assert.Null(Error<AORValidationAttribute>("sip:ann@meetings.example", "Invalid_Sip_Address"));
            Assert.Equal(Resources.Invalid_Sip_Address, Error<AORValidationAttribute>("ann@@meetings.example", "Invalid_Sip_Address"));
            Assert.NotNull(Error<AORValidationAttribute>("meetings.example", "Invalid_Sip_Address"));

            Assert.Null(Error<SipHostAddressValidationAttribute>("sips:registrar.meetings.example:5061", "Invalid_Registrar"));
            Assert.Null(Error<SipHostAddressValidationAttribute>("10.0.0.1", "Invalid_Registrar"));
            Assert.Equal(Resources.Invalid_Registrar, Error<SipHostAddressValidationAttribute>("registrar example", "Invalid_Registrar"));
            Assert.NotNull(Error<SipHostAddressValidationAttribute>("registrar.example:70000", "Invalid_Registrar"));

            Assert.Null(Error<PortValidationAttribute>("5060", "Syntax_Validation_Number"));
            Assert.Null(Error<PortValidationAttribute>("", "Syntax_Validation_Number"));
            Assert.Equal(Resources.Syntax_Validation_Number, Error<PortValidationAttribute>("50a0", "Syntax_Validation_Number"));
            Assert.NotNull(Error<PortValidationAttribute>("0", "Syntax_Validation_Number"));

            Assert.Null(Error<RoomFormatValidationAttribute>("room1@meetings.example", "DialView_Validation_Room_Format_Message"));
            Assert.Equal(Resources.DialView_Validation_Room_Format_Message, Error<RoomFormatValidationAttribute>("room 1", "DialView_Validation_Room_Format_Message"));
            Assert.NotNull(Error<RoomFormatValidationAttribute>("room::1", "DialView_Validation_Room_Format_Message"));
        }
    }
}

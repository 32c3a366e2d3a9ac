/*
 * Runs a support settings page: a feedback form with validated name, email, room and message
 * fields, file attachments capped at 10 MB in total, and submit and recall of a license key. The
 * commands do no sending themselves; they publish activity requests, and handlers registered in
 * SubscribeSelf react to the request and completion notifications by toggling flags and status
 * text. Navigation reaches Initialize through ConditionalInvoke and Activate. Initialize
 * unsubscribes before subscribing and loads the user's name and email from global config.
 * Disappearing or disposing unsubscribes again, and name and email edits are written back to
 * global config as they change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows.Input;

using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;

using Microsoft.Win32;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using ARProperties = RenlaVik.ConX.Assets.Properties.Resources;

namespace RenlaVik.ConX.Settings.ViewModels
{
    [Export("SupportSettingsViewModel", typeof(INavigationAware))]
    public class SupportSettingsViewModel : ObservableObject, IEventSubscriber
    {
        #region Private Data
        /// <summary>
        /// Megabytes here are 1,048,576 bytes, as in the division in OnCommand_UploadFiles. The
        /// value caps both each single file and the running total of the whole attachment list.
        /// </summary>
        private const float MAX_FILES_SIZE_IN_MB = 10;
        private bool _isExceptionVisible;
        private string _topic;
        private Uri _supportNavigateUri;
        private ObservableCollection<IUploadedFileInfo> _uploadedFiles;
        private bool _overallFilesSizeTooMuch;
        /// <summary>
        /// True from the moment a send request is published until its completion arrives; the
        /// OverallFilesSizeIsTooMuch setter reads it so that a size change cannot re-enable sending
        /// mid-send.
        /// </summary>
        private bool _sendingFeedback;
        private string _userName = string.Empty;
        private string _email = string.Empty;
        private string _roomNumber = string.Empty;
        private string _feedbackMessage = string.Empty;
        private string _sendStatusMemo = string.Empty;
        private bool _isAttachLogFilesOn = true;
        private bool _isSendFeedbackEnabled = true;
        private bool _isTechSupportEnabled = true;
        private string _licenseKey = string.Empty;
        private string _licenseStatusMemo = string.Empty;
        #endregion

        /// <summary>
        /// TopicTypes order matters, because Initialize picks the last entry, the Other topic text,
        /// as the default. The Uri constructor throws if the resource text is not an absolute URI.
        /// </summary>
        public SupportSettingsViewModel()
        {
            this.SendFeedbackCommand = new DelegateCommand(OnCommand_SendFeedback);
            this.UploadFilesCommand = new DelegateCommand(OnCommand_UploadFiles);
            this.RemoveFileCommand = new DelegateCommand<object>(OnCommand_RemoveFile);
            this.SubmitLicenseKeyCommand = new DelegateCommand(OnCommand_SubmitLicenseKey);
            this.RecallLicenseKeyCommand = new DelegateCommand(OnCommand_RecallLicenseKey);

            this.UploadedFiles = new ObservableCollection<IUploadedFileInfo>();

            this.TopicTypes = new List<string>
            {
                ARProperties.SupportSettingsTopic_AudioQuality_Text,
                ARProperties.SupportSettingsTopic_VideoQuality_Text,
                ARProperties.SupportSettingsTopic_Network_Text,
                ARProperties.SupportSettingsTopic_DroppedCall_Text,
                ARProperties.SupportSettingsTopic_ScreenShare_Text,
                ARProperties.SupportSettingsTopic_Other_Text,
            };

            _supportNavigateUri = new Uri(ARProperties.SupportSettingsTechSupport_NavigateUri);
        }

        /// <summary>
        /// The finalizer passes false, but Dispose ignores the flag and unsubscribes either way.
        /// </summary>
        ~SupportSettingsViewModel()
        {
            this.Dispose(false);
        }

        #region Overrides of ObservableObject
        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        #endregion

        #region IEventSubscriber Members
        /// <summary>
        /// Handlers run on the UI thread because they set bound properties. Submit and recall
        /// completions share one handler, since both only report an error or empty the key field.
        /// </summary>
        public void SubscribeSelf()
        {
            EventBase<SettingsPanelClosed, object>.SubscribeTo(OnEvent_SettingsPanelClosed, ThreadOption.UIThread);
            ActivityRequestBase<SendFeedbackRequest, object>.SubscribeTo(OnActivity_SendFeedbackRequest, ThreadOption.UIThread);
            ActivityRequestBase<SendFeedbackComplite, ICompliteParams>.SubscribeTo(OnActivity_SendFeedbackComplite, ThreadOption.UIThread);
            ActivityRequestBase<SubmitLicenseKeyComplite, ICompliteParams>.SubscribeTo(OnActivity_LicenseKeyComplite, ThreadOption.UIThread);
            ActivityRequestBase<RecallLicenseKeyComplite, ICompliteParams>.SubscribeTo(OnActivity_LicenseKeyComplite, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            EventBase<SettingsPanelClosed, object>.UnsubscribeFrom(OnEvent_SettingsPanelClosed);
            ActivityRequestBase<SendFeedbackRequest, object>.UnsubscribeFrom(OnActivity_SendFeedbackRequest);
            ActivityRequestBase<SendFeedbackComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_SendFeedbackComplite);
            ActivityRequestBase<SubmitLicenseKeyComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_LicenseKeyComplite);
            ActivityRequestBase<RecallLicenseKeyComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_LicenseKeyComplite);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Must be set before UserName or Email is assigned, since both setters write through it.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Required(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "UserName_Validation_Text", AllowEmptyStrings = false)]
        public string UserName
        {
            get => _userName;
            // The incoming value is validated, then stored and announced, then persisted under
            // FeedbackUserName. An invalid name is still stored and persisted; validation only
            // records the error for display.
            set
            {
                ValidateProperty(value);
                SetProperty(ref _userName, value);
                WellKnownServices.GlobalConfig.Update("FeedbackUserName", value);
            }
        }

        [Required(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "EmailEmpty_Validation_Text", AllowEmptyStrings = false)]
        [EmailAddress(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "EMailAddress_Validation_Text")]
        public string Email
        {
            get => _email;
            set
            {
                // Same order as UserName, persisted under FeedbackUserEMail, so the next
                // Initialize restores whatever was last typed.
                ValidateProperty(value);
                SetProperty(ref _email, value);
                WellKnownServices.GlobalConfig.Update("FeedbackUserEMail", value);
            }
        }

        //Copy from DialView
        [Required(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "FeedbackRoomNumber_Validation_Text", AllowEmptyStrings = true)]
        [RegularExpression("(^[^@]{1,30}@[^@]+$)|(^[^@]{1,75}$)", ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "DialView_Validation_Room_Long_Message")]
        [RoomFormatValidation(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "DialView_Validation_Room_Format_Message")]
        public string RoomNumber
        {
            get => _roomNumber;
            // The pattern accepts either up to 30 non-@ characters, an @ and a non-empty tail
            // without @, or 1 to 75 characters with no @ at all. For example, "lobby@host" passes,
            // while a 76-character name without @ fails. An empty value passes both the Required
            // and the pattern checks. Unlike name and email, the room is not persisted.
            set
            {
                ValidateProperty(value);
                SetProperty(ref _roomNumber, value);
            }
        }

        [Required(ErrorMessageResourceType = typeof(ARProperties),
            ErrorMessageResourceName = "FeedbackMessage_Validation_Text", AllowEmptyStrings = false)]
        public string FeedbackMessage
        {
            get => _feedbackMessage;
            set
            {
                ValidateProperty(value);
                SetProperty(ref _feedbackMessage, value);
                // Editing the message clears the last send result, so an old success or error text
                // does not stay beside new input.
                SendStatusMemo = string.Empty;
            }
        }

        public bool IsAttachLogFilesOn
        {
            get => _isAttachLogFilesOn;
            set => SetProperty(ref _isAttachLogFilesOn, value);
        }

        public bool IsExceptionVisible
        {
            get => _isExceptionVisible;
            set => SetProperty(ref _isExceptionVisible, value);
        }

        public bool IsSendFeedbackEnabled
        {
            get => _isSendFeedbackEnabled;
            set => SetProperty(ref _isSendFeedbackEnabled, value);
        }


        public string SendStatusMemo
        {
            get => _sendStatusMemo;
            set => SetProperty(ref _sendStatusMemo, value);
        }

        public bool IsTechSupportEnabled
        {
            get => _isTechSupportEnabled;
            set => SetProperty(ref _isTechSupportEnabled, value);
        }

        public string Topic
        {
            get => _topic;
            set => SetProperty(ref _topic, value);
        }

        public Uri SupportNavigateUri
        {
            get => _supportNavigateUri;
            set => SetProperty(ref _supportNavigateUri, value);
        }

        public ObservableCollection<IUploadedFileInfo> UploadedFiles
        {
            get => _uploadedFiles;
            set => SetProperty(ref _uploadedFiles, value);
        }

        public bool OverallFilesSizeIsTooMuch
        {
            get => _overallFilesSizeTooMuch;
            set
            {
                // The rule is asymmetric. Going over the limit disables sending even during a
                // send. Dropping back under it mid-send leaves sending disabled, and the
                // completion handler re-enables it. Outside a send, the button simply follows
                // !value.
                SetProperty(ref _overallFilesSizeTooMuch, value);
                if (SendingFeedback && !value)
                    return;

                IsSendFeedbackEnabled = !value;
            }
        }

        public bool SendingFeedback
        {
            get => _sendingFeedback;
            set => SetProperty(ref _sendingFeedback, value);
        }

        /// <summary>
        /// The key typed on the support page; the licensing service checks it when it is submitted.
        /// </summary>
        public string LicenseKey
        {
            get => _licenseKey;
            set => SetProperty(ref _licenseKey, value);
        }

        /// <summary>
        /// Why the last key was refused, or why its recall failed; empty otherwise.
        /// </summary>
        public string LicenseStatusMemo
        {
            get => _licenseStatusMemo;
            set => SetProperty(ref _licenseStatusMemo, value);
        }
        #endregion

        #region Commands

        public List<string> TopicTypes { get; }
        public ICommand SendFeedbackCommand { get; }
        public ICommand UploadFilesCommand { get; }

        public DelegateCommand<object> RemoveFileCommand { get; }

        public ICommand SubmitLicenseKeyCommand { get; }
        public ICommand RecallLicenseKeyCommand { get; }

        #endregion

        #region Supporting methods  
        /// <summary>
        /// The Disposed guard makes repeat calls do nothing, so the finalizer after an explicit
        /// dispose does not unsubscribe twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Ensure we don't do this twice.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Unsubscribing first pairs every subscribe with a prior unsubscribe when the page is
            // activated again.
            Cleanup();
            SubscribeSelf();

            // Convert.ToBoolean gives false for a missing (null) entry, parses a "True"/"False"
            // string, and throws FormatException on any other string.
            IsTechSupportEnabled = Convert.ToBoolean(WellKnownServices.GlobalConfig.Get("IsTechSupportEnabled"));

            // Falls back to the general UserName entry when FeedbackUserName is missing, empty or
            // not a string. Assigning UserName below then writes the fallback into
            // FeedbackUserName.
            string userName = WellKnownServices.GlobalConfig.Get("FeedbackUserName") as string;
            if (string.IsNullOrEmpty(userName))
                userName = WellKnownServices.GlobalConfig.Get("UserName") as string;
            UserName = userName;

            // A missing entry makes Email null, and the setter persists that null.
            Email = WellKnownServices.GlobalConfig.Get("FeedbackUserEMail") as string;
            // Keeps a message typed before the page was left and turns null into an empty string.
            FeedbackMessage = !string.IsNullOrEmpty(FeedbackMessage) ? FeedbackMessage : string.Empty;

            IsAttachLogFilesOn = true;  
            IsSendFeedbackEnabled = true;
            IsExceptionVisible = false;

            Topic = TopicTypes.Last();

            // The assignments above ran validation on possibly empty config values. Clearing
            // afterwards opens the form without error marks until the user edits or sends.
            ClearValidationErrors();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_SendFeedback()
        {
            // Whole-form validation comes first, then the attachment check. Either failure stops
            // the send without any status text. The busy state is set by
            // OnActivity_SendFeedbackRequest when the request is published, not here. ToList hands
            // over a new list, so later edits to UploadedFiles do not change the request's list.
            if (!TryValidateViewModel() || !ValidateUploadedFiles())
                return;

            ActivityRequestBase<SendFeedbackRequest, object>.PublishRequest(new SendFeedbackActivityParams(UserName,
                Email,
                FeedbackMessage,
                IsAttachLogFilesOn,
                Topic,
                RoomNumber,
                UploadedFiles.ToList()));
        }

        private bool ValidateUploadedFiles()
        {
            // Requires no flagged file and a total strictly below 10 MB.
            return UploadedFiles.Count(x => x.IsInvalid) == 0 &&
                   UploadedFiles.Sum(x => x.FileSizeInMb) < MAX_FILES_SIZE_IN_MB;
        }

        private void UpdateIsOverallFilesSizeIsTooMuch()
        {
            // Flags come from the running total, so list order matters. Files of 4, 5 and 3 MB
            // give sums 4, 9 and 12, so only the 3 MB file is flagged. A 12 MB file followed by a
            // 1 MB file flags both, because the sum never falls back under the limit.
            float sum = 0;

            foreach (var file in UploadedFiles)
            {
                sum += file.FileSizeInMb;
                file.IsInvalid = sum > MAX_FILES_SIZE_IN_MB;
            }

            OverallFilesSizeIsTooMuch = sum > MAX_FILES_SIZE_IN_MB;
        }

        private void OnCommand_UploadFiles()
        {
            // ShowDialog returns a nullable bool; cancel or close yields false or null and adds
            // nothing.
            var openFileDialog = new OpenFileDialog {Multiselect = true};
            if (openFileDialog.ShowDialog() != true)
                return;

            foreach (var fileName in openFileDialog.FileNames)
            {
                var fileInfo = new FileInfo(fileName);

                // A file counts as a duplicate only when both full path and length match. The same
                // path with a changed length is added again.
                if (UploadedFiles.Count(x => x.FilePath == fileInfo.FullName && x.FileLength == fileInfo.Length) > 0)
                    continue;

                byte[] fileData = null;
                // For example, 5,242,880 bytes / 1,048,576 gives 5.0 MB.
                var fileSizeInMb = fileInfo.Length * 1.0f / 1048576;
                var invalid = fileSizeInMb > MAX_FILES_SIZE_IN_MB;
                var notificationText = fileSizeInMb > MAX_FILES_SIZE_IN_MB
                    ? ARProperties.SupportSettingsUploadFilesWarning_Text
                    : null;

                try
                {
                    // An oversized file is still listed, with the warning text and IsInvalid set,
                    // but its bytes are never read, so its Data stays null.
                    if (!invalid)
                    {
                        using (var fileStream = File.OpenRead(fileName))
                        {
                            var binaryReader = new BinaryReader(fileStream);
                            // The cast to int only runs for files of 10 MB or less, which fit
                            // easily.
                            var bytesCount = (int) binaryReader.BaseStream.Length;
                            fileData = new byte[bytesCount];
                            binaryReader.Read(fileData, 0, bytesCount);
                        }
                    }

                    var file = new UploadedFileInfo
                    {
                        FileName = fileInfo.Name,
                        FilePath = fileInfo.FullName,
                        FileExtension = fileInfo.Extension,
                        FileLength = fileInfo.Length,
                        Data = fileData,
                        NotificationText = notificationText,
                        IsInvalid = invalid,
                        FileSizeInMb = fileSizeInMb
                    };

                    UploadedFiles.Add(file);
                    // Recomputing after each add can flag this file, or turn sending off, once the
                    // running total passes the limit.
                    UpdateIsOverallFilesSizeIsTooMuch();
                }
                catch (Exception exc)
                {
                    // An error on one file is shown and the loop continues with the remaining
                    // selections.
                    ExceptionShower.ShowException(exc);
                }
            }
        }

        private void OnCommand_RemoveFile(object param)
        {
            // A parameter that is not an UploadedFileInfo leaves the list unchanged, but the flags
            // are still recomputed. A removal can clear flags on files later in the list.
            if (param is UploadedFileInfo file)
            {
                UploadedFiles.Remove(file);
            }

            UpdateIsOverallFilesSizeIsTooMuch();
        }

        /// <summary>
        /// Runs when the send request is published. It disables the send button and sets
        /// SendingFeedback so the size setter cannot turn it back on before completion.
        /// </summary>
        private void OnActivity_SendFeedbackRequest(object obj)
        {
            SendStatusMemo = ARProperties.Feedback_SendingStatus_Text;
            IsSendFeedbackEnabled = false;
            SendingFeedback = true;
            IsExceptionVisible = false;
        }

        private void OnActivity_SendFeedbackComplite(ICompliteParams e)
        {
            // Sending is re-enabled first, on every outcome, including the exception path below.
            IsSendFeedbackEnabled = true;
            SendingFeedback = false;

            if (e.Exception != null)
            {
                // A thrown exception is reported as a connection problem, and the form keeps all
                // its content for a retry.
                SendStatusMemo = ARProperties.Bad_Internet_Connection;
                IsExceptionVisible = true;
                return;
            }

            // Convert.ToBoolean turns a null Data into false, which reports a completed-with-error
            // status.
            var isSent = Convert.ToBoolean(e.Data);

            if (isSent)
            {
                RoomNumber = string.Empty;
                // Setting FeedbackMessage clears SendStatusMemo, so the result memo must be set
                // after this, as it is on the last line. Name, email, topic and the log-files
                // switch are kept for the next message.
                FeedbackMessage = string.Empty;

                // The required-field errors just raised by the emptied message are cleared so the
                // fresh form shows none.
                ClearValidationErrors();
                UploadedFiles.Clear();
            }

            SendStatusMemo = isSent ? ARProperties.Feedback_SendingSuccessfullyCompleted_Text : ARProperties.Feedback_SendingCompletedWithError_Text;
        }

        private void OnCommand_SubmitLicenseKey()
        {
            // The key is sent exactly as typed, even when empty. The result comes back through
            // OnActivity_LicenseKeyComplite.
            ActivityRequestBase<SubmitLicenseKeyRequest, string>.PublishRequest(LicenseKey);
        }

        private void OnCommand_RecallLicenseKey()
        {
            // The recall request carries no payload; its completion uses the same handler as
            // submit.
            ActivityRequestBase<RecallLicenseKeyRequest, object>.PublishRequest(null);
        }

        private void OnActivity_LicenseKeyComplite(ICompliteParams e)
        {
            // A refused key, or a failed recall, is shown with its message and the key stays in
            // the field; once stored or recalled, the field is emptied.
            if (e.Exception != null)
            {
                LicenseStatusMemo = e.Exception.Message;
                return;
            }

            LicenseStatusMemo = string.Empty;
            LicenseKey = string.Empty;
        }

        private void OnEvent_SettingsPanelClosed(object o)
        {
            // Only shown validation errors are cleared; typed values and attachments remain for
            // the next opening.
            ClearValidationErrors();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Conversation.Controllers;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.Config;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The conversation screen. Navigated to (ConversationView) with the conversation under
    /// "CONVERSATION", it tracks that conversation's state, creates the controllers that lay out
    /// the screen for it, keeps the chat and the speech-to-text lines, turns the keypad and the
    /// settings panel, and goes back home when the conversation has finished. ChatViewModel and
    /// ConversationToolbarViewModel resolve the same shared instance by its contract name.
    /// </summary>
    [Export("VideoCallConversationViewModel", typeof(INavigationAware))]
    public class ConversationViewModel : ObservableObject, IEventSubscriber
    {
        private readonly List<IWmController> _controllers = new List<IWmController>();
        // Message id -> the line that shows it, so an edit of a received message finds its line.
        private readonly Dictionary<int, ObservableObject> _linesById = new Dictionary<int, ObservableObject>();
        private IAvConversation _conversation;
        private ConversationStateTrackingActivity _stateTracking;
        private string _chatText = string.Empty;
        private bool _isKeypadVisible;
        private bool _isSettingsPanelClosed = true;
        private bool _isSpeechToTextEnabled;
        private bool _isSpeechToTextOn;
        private bool _isHidSettingsOpen;
        private bool _isNewHidPopupOpen;

        public ConversationViewModel()
        {
            Messages = new ObservableCollection<ObservableObject>();
            SpeechToTextMessages = new ObservableCollection<ObservableObject>();
            SendMessageCommand = new DelegateCommand<string>(OnCommand_SendMessage);
            SettingsPanelOpenCommand = new DelegateCommand(OnCommand_SettingsPanelOpen);
            SaveSpeechToTextCommand = new DelegateCommand(() => SaveTranscript(false));
            ClearSpeechToTextCommand = new DelegateCommand(OnCommand_ClearSpeechToText);
        }

        ~ConversationViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        #region Properties

        /// <summary>The chat lines (ChatMessageViewModel), sent and received, oldest first.</summary>
        public ObservableCollection<ObservableObject> Messages { get; }

        /// <summary>
        /// The lines (SpeechToTextMessageViewModel) received while speech to text is on, oldest
        /// first.
        /// </summary>
        public ObservableCollection<ObservableObject> SpeechToTextMessages { get; }

        public string ChatText
        {
            get => _chatText;
            set => SetProperty(ref _chatText, value);
        }

        public bool IsKeypadVisible
        {
            get => _isKeypadVisible;
            set => SetProperty(ref _isKeypadVisible, value);
        }

        public bool IsSettingsPanelClosed
        {
            get => _isSettingsPanelClosed;
            set => SetProperty(ref _isSettingsPanelClosed, value);
        }

        /// <summary>The speech-to-text button is offered when the setting allows it.</summary>
        public bool IsSpeechToTextEnabled
        {
            get => _isSpeechToTextEnabled;
            set => SetProperty(ref _isSpeechToTextEnabled, value);
        }

        /// <summary>
        /// While on, received lines go to SpeechToTextMessages; turning it off autosaves them (see
        /// SaveTranscript).
        /// </summary>
        public bool IsSpeechToTextOn
        {
            get => _isSpeechToTextOn;
            set
            {
                if (_isSpeechToTextOn && !value)
                    SaveTranscript(true);
                SetProperty(ref _isSpeechToTextOn, value);
            }
        }

        /// <summary>The HID settings popup, open while its region shows the HID settings.</summary>
        public bool IsHidSettingsOpen
        {
            get => _isHidSettingsOpen;
            set => SetProperty(ref _isHidSettingsOpen, value);
        }

        /// <summary>The popup telling of a newly found HID.</summary>
        public bool IsNewHidPopupOpen
        {
            get => _isNewHidPopupOpen;
            set => SetProperty(ref _isNewHidPopupOpen, value);
        }

        /// <summary>Sends its parameter (the text typed) on the conversation.</summary>
        public DelegateCommand<string> SendMessageCommand { get; }

        public DelegateCommand SettingsPanelOpenCommand { get; }

        public DelegateCommand SaveSpeechToTextCommand { get; }

        public DelegateCommand ClearSpeechToTextCommand { get; }

        #endregion

        #region INavigationAware

        /// <summary>
        /// The placeholder views put into this view's regions inherit this view model, so their
        /// navigations ("DummyView") do not activate it again.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke<IAvConversation>(Activate, nc.Parameters["CONVERSATION"] as IAvConversation, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        #endregion

        public virtual void SubscribeSelf()
        {
            DTMFKeypad_Turn.SubscribeTo(OnRequest_DTMFKeypadTurn, ThreadOption.UIThread);
            SettingsPanel_Turn.SubscribeTo(OnRequest_SettingsPanelTurn, ThreadOption.UIThread);
            HIDSettings_Turn.SubscribeTo(OnRequest_HIDSettingsTurn, ThreadOption.UIThread);
            NewHIDPopup_Turn.SubscribeTo(OnRequest_NewHIDPopupTurn, ThreadOption.UIThread);
            DataSharing_Start.SubscribeTo(OnRequest_DataSharingStart, ThreadOption.UIThread);
            DataSharing_Stop.SubscribeTo(OnRequest_DataSharingStop, ThreadOption.UIThread);
            IncomingMsg.SubscribeTo(OnEvent_IncomingMsg, ThreadOption.UIThread);
            EditMsg.SubscribeTo(OnEvent_EditMsg, ThreadOption.UIThread);
            SendTextMessageComplite.SubscribeTo(OnActivity_SendTextMessageComplite, ThreadOption.UIThread);
            ConversationFinishedState.SubscribeTo(OnEvent_ConversationFinishedState, ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            DTMFKeypad_Turn.UnsubscribeFrom(OnRequest_DTMFKeypadTurn);
            SettingsPanel_Turn.UnsubscribeFrom(OnRequest_SettingsPanelTurn);
            HIDSettings_Turn.UnsubscribeFrom(OnRequest_HIDSettingsTurn);
            NewHIDPopup_Turn.UnsubscribeFrom(OnRequest_NewHIDPopupTurn);
            DataSharing_Start.UnsubscribeFrom(OnRequest_DataSharingStart);
            DataSharing_Stop.UnsubscribeFrom(OnRequest_DataSharingStop);
            IncomingMsg.UnsubscribeFrom(OnEvent_IncomingMsg);
            EditMsg.UnsubscribeFrom(OnEvent_EditMsg);
            SendTextMessageComplite.UnsubscribeFrom(OnActivity_SendTextMessageComplite);
            ConversationFinishedState.UnsubscribeFrom(OnEvent_ConversationFinishedState);
        }

        /// <summary>
        /// Without a navigation parameter the phone's active conversation is shown.
        /// </summary>
        public virtual void Activate(IAvConversation conversation)
        {
            Initialize(conversation ?? WellKnownServices.AvPhone.ActiveConversation);
        }

        private void Initialize(IAvConversation conversation)
        {
            Cleanup();
            SubscribeSelf();

            _conversation = conversation;
            ChatText = string.Empty;
            IsKeypadVisible = false;
            IsSettingsPanelClosed = true;
            IsHidSettingsOpen = false;
            IsNewHidPopupOpen = false;
            IsSpeechToTextEnabled = Convert.ToBoolean(Config.Get("IsSpeechToTextEnabled"));
            IsSpeechToTextOn = false;

            if (_conversation == null)
                return;

            // The controllers read the phone's active conversation when they are made. The region
            // controller comes first: it fills the toolbar and layout regions, whose view models
            // then receive what the other two publish.
            _controllers.Add(new RegionNavigationController(WellKnownServices));
            _controllers.Add(new VideoConversationToolbarController(WellKnownServices));
            _controllers.Add(new VideoLayoutDashboardController(WellKnownServices));
            _controllers.ForEach(c => c.SubscribeSelf());

            // Republishes this conversation's changes as the events the controllers and the
            // toolbar's view models follow, starting with its present state.
            _stateTracking = new ConversationStateTrackingActivity(WellKnownServices, _conversation);
            _stateTracking.Execute(null);
        }

        private void Cleanup()
        {
            UnsubscribeSelf();

            if (_isSpeechToTextOn)
                SaveTranscript(true);
            _isSpeechToTextOn = false;

            _stateTracking?.Dispose();
            _stateTracking = null;

            _controllers.ForEach(c => c.Dispose());
            _controllers.Clear();

            Messages.Clear();
            SpeechToTextMessages.Clear();
            _linesById.Clear();
            _conversation = null;
        }

        #region Commands

        private void OnCommand_SendMessage(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;
            ActivityRequestBase<SendTextMessageRequest, object>.PublishRequest(text);
            ChatText = string.Empty;
        }

        private void OnCommand_SettingsPanelOpen()
        {
            SettingsPanel_Turn.PublishRequest(null);
        }

        private void OnCommand_ClearSpeechToText()
        {
            SpeechToTextMessages.Clear();
        }

        #endregion

        #region Requests and events

        /// <summary>
        /// A bool shows (true) or hides (false) the keypad; anything else toggles it.
        /// </summary>
        private void OnRequest_DTMFKeypadTurn(object o)
        {
            IsKeypadVisible = o is bool isOn ? isOn : !IsKeypadVisible;
        }

        private void OnRequest_SettingsPanelTurn(object o)
        {
            IsSettingsPanelClosed = !IsSettingsPanelClosed;
        }

        private void OnRequest_HIDSettingsTurn(bool isOn)
        {
            IsHidSettingsOpen = isOn;
        }

        private void OnRequest_NewHIDPopupTurn(Tuple<bool, string> p)
        {
            IsNewHidPopupOpen = p != null && p.Item1;
        }

        private void OnRequest_DataSharingStart(object target)
        {
            ActivityRequestBase<DataSharingStartRequest, object>.PublishRequest(target);
        }

        private void OnRequest_DataSharingStop(object target)
        {
            ActivityRequestBase<DataSharingStopRequest, object>.PublishRequest(target);
        }

        /// <summary>
        /// A message sent on this conversation becomes a chat line of this end's own.
        /// </summary>
        private void OnActivity_SendTextMessageComplite(ICompliteParams p)
        {
            var text = p?.Data as string;
            if (p?.Exception != null || text == null || _conversation == null)
                return;
            Messages.Add(new ChatMessageViewModel
            {
                Author = _conversation.SelfParticipant?.DisplayName ?? _conversation.LowLevelCall?.CallInfo?.LocalURL ?? string.Empty,
                Time = DateTimeOffset.Now,
                Text = text
            });
        }

        /// <summary>
        /// Once this screen's conversation has finished (and its closing dialogs are done), the
        /// workplace goes back to the home view. Another conversation finishing (an incoming call
        /// turned down) leaves it.
        /// </summary>
        private void OnEvent_ConversationFinishedState(ICause cause)
        {
            if (_conversation != null && _conversation.State != ConversationState.Finished)
                return;
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.WorkplaceRegion, new Uri("HomeView", UriKind.Relative));
        }

        private void OnEvent_IncomingMsg(TextMessageReceivedEventArgs e)
        {
            if (e == null || _conversation == null)
                return;
            var author = e.Source ?? _conversation.RemoteDisplayName ?? string.Empty;
            ObservableObject line;
            if (IsSpeechToTextOn)
            {
                var sttLine = new SpeechToTextMessageViewModel { Author = author, Time = DateTimeOffset.Now, Text = e.Text };
                SpeechToTextMessages.Add(sttLine);
                line = sttLine;
            }
            else
            {
                var chatLine = new ChatMessageViewModel { Author = author, Time = DateTimeOffset.Now, Text = e.Text };
                Messages.Add(chatLine);
                line = chatLine;
            }
            _linesById[e.ID] = line;
        }

        private void OnEvent_EditMsg(TextMessageEditEventArgs e)
        {
            ObservableObject line;
            if (e == null || !_linesById.TryGetValue(e.ID, out line))
                return;
            var chatLine = line as ChatMessageViewModel;
            if (chatLine != null)
                chatLine.Text = e.Text;
            var sttLine = line as SpeechToTextMessageViewModel;
            if (sttLine != null)
                sttLine.Text = e.Text;
        }

        #endregion

        /// <summary>
        /// Writes the speech-to-text lines to a text file in the folder that the
        /// "TranscriptionAutosaveRootPath" setting names, and clears them. An autosave (on turning
        /// speech to text off, or on leaving the screen) is done only with transcription autosave
        /// on.
        /// </summary>
        private void SaveTranscript(bool autosave)
        {
            try
            {
                var root = Convert.ToString(Config?.Get("TranscriptionAutosaveRootPath"));
                if (SpeechToTextMessages.Count == 0 || string.IsNullOrEmpty(root)
                    || (autosave && WellKnownServices?.AvPhone?.TextHistorySettings?.IsAutosaveEnabled != true))
                    return;
                Directory.CreateDirectory(root);
                var file = Path.Combine(root, $"Transcription {DateTime.Now:yyyy-MM-dd HH-mm-ss}.txt");
                File.WriteAllLines(file, SpeechToTextMessages.OfType<SpeechToTextMessageViewModel>().Select(m => $"[{m.Time:HH:mm:ss}] {m.Author}: {m.Text}"));
                SpeechToTextMessages.Clear();
            }
            catch (Exception ex)
            {
                WellKnownServices?.Logger?.Exception(ex);
            }
        }
    }
}

using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.Services;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// The Shell's view model. Activate (the Shell calls it once it is loaded) creates the shared
    /// services that the Shell owns, shows HomeView, and from then on answers the shell-wide
    /// requests: the side panels (settings, meeting information, background), topmost, full
    /// screen and activation of the window, the language change, the incoming call. Its product
    /// properties are exported under the Shell.* names that the dialogs import.
    /// </summary>
    [Export("ShellViewModel")]
    public class ShellViewModel : ObservableObject, IEventSubscriber, IProductInfo
    {
        private const string MeetingInformationChatTab = "Chat";

        private bool _isTopmost;
        private bool _isFullScreen;
        private bool _isSettingsPanelOpen;
        private bool _isMeetingInformationPanelOpen;
        private bool _isBackgroundManagementPanelOpen;
        private int _meetingInformationTabIndex;
        private bool _isActivated;
        private Activities.PhoneStateTrackingActivity _phoneStateTracking;

        public ShellViewModel()
        {
            ProductName = Resources.Application_Title;
            ProductVersion = ConXAssemblyVersion.StringValue;
            Copyright = ConXAssemblyCopyright.StringValue;
            CopyrightLong = ConXAssemblyCopyright.StringValue;
            Trademarks = string.Empty;
            ShowAppLogCommand = new DelegateCommand(OnCommand_ShowAppLog);
        }

        ~ShellViewModel()
        {
            Dispose(false);
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// Starts this program again (DialerBootstrapper.AppRestart).
        /// </summary>
        [Import("AppRestart", AllowDefault = true)]
        public Action AppRestart { get; set; }

        #region IProductInfo, exported to the dialogs

        [Export("Shell.ProductName")]
        public string ProductName { get; set; }

        [Export("Shell.ProductVersion")]
        public string ProductVersion { get; set; }

        [Export("Shell.Copyright")]
        public string Copyright { get; set; }

        [Export("Shell.CopyrightLong")]
        public string CopyrightLong { get; set; }

        [Export("Shell.Trademarks")]
        public string Trademarks { get; set; }

        #endregion

        #region Bindable Members

        public bool IsTopmost
        {
            get { return _isTopmost; }
            set { SetProperty(ref _isTopmost, value); }
        }

        public bool IsFullScreen
        {
            get { return _isFullScreen; }
            set { SetProperty(ref _isFullScreen, value); }
        }

        public bool IsSettingsPanelOpen
        {
            get { return _isSettingsPanelOpen; }
            private set { SetProperty(ref _isSettingsPanelOpen, value); }
        }

        public bool IsMeetingInformationPanelOpen
        {
            get { return _isMeetingInformationPanelOpen; }
            private set { SetProperty(ref _isMeetingInformationPanelOpen, value); }
        }

        public bool IsBackgroundManagementPanelOpen
        {
            get { return _isBackgroundManagementPanelOpen; }
            private set { SetProperty(ref _isBackgroundManagementPanelOpen, value); }
        }

        /// <summary>
        /// 0 participants, 1 chat.
        /// </summary>
        public int MeetingInformationTabIndex
        {
            get { return _meetingInformationTabIndex; }
            set { SetProperty(ref _meetingInformationTabIndex, value); }
        }

        public DelegateCommand ShowAppLogCommand { get; }

        /// <summary>
        /// Raised when something asks for the window to come to the front (Shell_Activate).
        /// </summary>
        public event EventHandler ActivationRequested;

        #endregion

        /// <summary>
        /// Runs once: creates the services, subscribes and shows HomeView in the WorkplaceRegion.
        /// </summary>
        public void Activate()
        {
            if (_isActivated)
                return;
            _isActivated = true;

            var services = WellKnownServices;
            services.ProductInfo = this;
            services.DialogService = new DialogService(services);
            services.RegistrationStateTrackingService = new RegistrationStateTrackingService(services.AvPhone);
            // Turns the phone's state changes into PhoneReady/PhoneNotReady for the dial page.
            _phoneStateTracking = new Activities.PhoneStateTrackingActivity(services);
            _phoneStateTracking.Execute(null);
            // The licence server's stand-in (stubs/LicenseServer): it refuses every key.
            services.LicensingService = new LicenseServerStandIn.LicensingService();
            // The update check and the crash reports know the program by this id.
            services.CustomerSupport?.Configure(Environment.Is64BitProcess ? Resources.AppID_x64 : Resources.AppID_x32);
            services.RemotingServiceHost?.Open(true);
            services.AvPhone.IncomingCallEvent += OnPhone_IncomingCall;

            SubscribeSelf();

            services.RegionManager.RequestNavigate(RegionNames.WorkplaceRegion, new Uri("HomeView", UriKind.Relative));
        }

        /// <summary>
        /// Whether the window may close now: while a call is active the user is asked first
        /// (ask gets the text and the title and answers yes or no).
        /// </summary>
        public bool ConfirmClose(Func<string, string, bool> ask)
        {
            if (!WellKnownServices.AvPhone.HasActiveConversation())
                return true;
            return ask(Resources.AppClose_ActiveCallConfirmation_Text, Resources.AppClose_ActiveCallConfirmation_Title);
        }

        /// <summary>
        /// The language change dialog's restart: the next copy is told it is a restart, is
        /// started, and this one closes.
        /// </summary>
        public void Restart()
        {
            Properties.Settings.Default.IsRestart = true;
            Properties.Settings.Default.Save();
            AppRestart?.Invoke();
            Application_Close.PublishRequest(null);
        }

        #region Window events (from the Shell)

        public void OnWindowActivated()
        {
            ShellWindowActivated.PublishEvent(null);
        }

        public void OnWindowDeactivated()
        {
            ShellWindowDeactivated.PublishEvent(null);
        }

        public void OnWindowMinimizedChanged(bool minimized)
        {
            ShellWindowMinimized.PublishEvent(minimized);
        }

        #endregion

        #region IEventSubscriber Members

        public void SubscribeSelf()
        {
            SettingsPanel_Turn.SubscribeTo(OnRequest_SettingsPanelTurn, ThreadOption.UIThread);
            MeetingInformationPanel_Turn.SubscribeTo(OnRequest_MeetingInformationPanelTurn, ThreadOption.UIThread);
            BackgroundManagementPanel_Turn.SubscribeTo(OnRequest_BackgroundManagementPanelTurn, ThreadOption.UIThread);
            Shell_TurnTopmost.SubscribeTo(OnRequest_ShellTurnTopmost, ThreadOption.UIThread);
            Shell_Activate.SubscribeTo(OnRequest_ShellActivate, ThreadOption.UIThread);
            Shell_TurnFullScreen.SubscribeTo(OnRequest_ShellTurnFullScreen, ThreadOption.UIThread);
            Shell_TurnOnDefaultView.SubscribeTo(OnRequest_ShellTurnOnDefaultView, ThreadOption.UIThread);
            KeyPressed_F11.SubscribeTo(OnEvent_KeyPressedF11, ThreadOption.UIThread);
            PhoneActivationFailed.SubscribeTo(ExceptionShower.ShowException, ThreadOption.UIThread);
            ConversationFinishedState.SubscribeTo(OnEvent_ConversationFinishedState, ThreadOption.UIThread);
            ApplicationCultureChanged.SubscribeTo(OnEvent_ApplicationCultureChanged, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            SettingsPanel_Turn.UnsubscribeFrom(OnRequest_SettingsPanelTurn);
            MeetingInformationPanel_Turn.UnsubscribeFrom(OnRequest_MeetingInformationPanelTurn);
            BackgroundManagementPanel_Turn.UnsubscribeFrom(OnRequest_BackgroundManagementPanelTurn);
            Shell_TurnTopmost.UnsubscribeFrom(OnRequest_ShellTurnTopmost);
            Shell_Activate.UnsubscribeFrom(OnRequest_ShellActivate);
            Shell_TurnFullScreen.UnsubscribeFrom(OnRequest_ShellTurnFullScreen);
            Shell_TurnOnDefaultView.UnsubscribeFrom(OnRequest_ShellTurnOnDefaultView);
            KeyPressed_F11.UnsubscribeFrom(OnEvent_KeyPressedF11);
            PhoneActivationFailed.UnsubscribeFrom(ExceptionShower.ShowException);
            ConversationFinishedState.UnsubscribeFrom(OnEvent_ConversationFinishedState);
            ApplicationCultureChanged.UnsubscribeFrom(OnEvent_ApplicationCultureChanged);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (Disposed)
                return;
            Disposed = true;
            if (!disposing || !_isActivated)
                return;

            UnsubscribeSelf();
            var services = WellKnownServices;
            services.AvPhone.IncomingCallEvent -= OnPhone_IncomingCall;
            _phoneStateTracking?.Dispose();
            services.DialogService?.Dispose();
            services.RegistrationStateTrackingService?.Dispose();
            services.RemotingServiceHost?.Dispose();
        }

        #region Request Handlers

        /// <summary>
        /// Each request turns the settings panel over, as DialViewModel counts them; the payload is
        /// the tab to open ("Devices", "Registration").
        /// </summary>
        private void OnRequest_SettingsPanelTurn(object tab)
        {
            if (IsSettingsPanelOpen)
            {
                CloseSettingsPanel();
                return;
            }

            CloseMeetingInformationPanel();
            CloseBackgroundManagementPanel();
            var parameters = new NavigationParameters();
            parameters.Add("tab", tab);
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.SettingsRegion, new Uri("SettingsView", UriKind.Relative), parameters);
            IsSettingsPanelOpen = true;
        }

        /// <summary>
        /// Opens the panel on the tab asked for ("Participants", "Chat"); asked again for the tab
        /// it shows, or with none, it closes.
        /// </summary>
        private void OnRequest_MeetingInformationPanelTurn(object tab)
        {
            var tabIndex = MeetingInformationChatTab.Equals(tab) ? 1 : 0;
            if (IsMeetingInformationPanelOpen && (tab == null || tabIndex == MeetingInformationTabIndex))
            {
                CloseMeetingInformationPanel();
                return;
            }

            MeetingInformationTabIndex = tabIndex;
            if (IsMeetingInformationPanelOpen)
                return;

            CloseSettingsPanel();
            CloseBackgroundManagementPanel();
            var regionManager = WellKnownServices.RegionManager;
            regionManager.RequestNavigate(RegionNames.MeetingInformationRegion, new Uri("MeetingInformationView", UriKind.Relative));
            regionManager.RequestNavigate(RegionNames.ParticipantsMeetingInformationRegion, new Uri("ParticipantsManagementView", UriKind.Relative));
            regionManager.RequestNavigate(RegionNames.ChatMeetingInformationRegion, new Uri("ChatView", UriKind.Relative));
            IsMeetingInformationPanelOpen = true;
        }

        private void OnRequest_BackgroundManagementPanelTurn(object o)
        {
            if (IsBackgroundManagementPanelOpen)
            {
                CloseBackgroundManagementPanel();
                return;
            }

            CloseSettingsPanel();
            CloseMeetingInformationPanel();
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.BackgroundManagmentRegion, new Uri("BackgroundManagmentView", UriKind.Relative));
            IsBackgroundManagementPanelOpen = true;
        }

        private void OnRequest_ShellTurnTopmost(bool topmost)
        {
            IsTopmost = topmost;
        }

        private void OnRequest_ShellActivate(object o)
        {
            ActivationRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A bool payload sets full screen, any other turns it over.
        /// </summary>
        private void OnRequest_ShellTurnFullScreen(object o)
        {
            IsFullScreen = o is bool ? (bool)o : !IsFullScreen;
        }

        private void OnRequest_ShellTurnOnDefaultView(object o)
        {
            IsFullScreen = false;
        }

        /// <summary>
        /// F11 in the window turns full screen on, or off to the default view.
        /// </summary>
        private void OnEvent_KeyPressedF11(object o)
        {
            if (IsFullScreen)
                Shell_TurnOnDefaultView.PublishRequest(null);
            else
                Shell_TurnFullScreen.PublishRequest(true);
        }

        /// <summary>
        /// The meeting information panel belongs to the call: it closes when the call finishes.
        /// </summary>
        private void OnEvent_ConversationFinishedState(Model.Causes.ICause cause)
        {
            CloseMeetingInformationPanel();
        }

        /// <summary>
        /// The new language shows after a restart, which the dialog offers.
        /// </summary>
        private void OnEvent_ApplicationCultureChanged(string culture)
        {
            ShowDialog.PublishRequest(new ApplyLanguageChangeDialogOptions(Restart));
        }

        private void OnCommand_ShowAppLog()
        {
            ShowDialog.PublishRequest(new AppLogDialogOptionsEx());
        }

        /// <summary>
        /// Rings and asks the user (IncomingCallDialogViewModel answers or rejects); the ringing
        /// stops when the dialog closes. The phone raises the event only with incoming calls turned on.
        /// </summary>
        private void OnPhone_IncomingCall(object sender, EventArgs e)
        {
            RingingRequest.PublishRequest(true);
            ShowDialog.PublishRequest(new IncomingCallDialogOptions(() => RingingRequest.PublishRequest(false)));
        }

        #endregion

        private void CloseSettingsPanel()
        {
            if (!IsSettingsPanelOpen)
                return;
            IsSettingsPanelOpen = false;
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.SettingsRegion, new Uri("DummyView", UriKind.Relative));
            SettingsPanelClosed.PublishEvent(null);
        }

        private void CloseMeetingInformationPanel()
        {
            if (!IsMeetingInformationPanelOpen)
                return;
            IsMeetingInformationPanelOpen = false;
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.MeetingInformationRegion, new Uri("DummyView", UriKind.Relative));
        }

        private void CloseBackgroundManagementPanel()
        {
            if (!IsBackgroundManagementPanelOpen)
                return;
            IsBackgroundManagementPanelOpen = false;
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.BackgroundManagmentRegion, new Uri("DummyView", UriKind.Relative));
        }
    }
}

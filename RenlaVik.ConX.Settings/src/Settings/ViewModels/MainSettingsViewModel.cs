/*
 * Backs the main settings screen. On activation it reads switches and choices from the global
 * config service, the phone service and one registry value into bindable properties, and its
 * commands write user changes back. Simple switches are saved to config at once. Changes that need
 * the phone or a running conference (speaker highlighting, participant tagging, best efforts,
 * transport, blur) are published as activity requests, and the matching completion handlers,
 * subscribed only while the view is active, apply the confirmed value or show the exception.
 * Initialize calls Cleanup before subscribing, and leaving the view or disposing calls Cleanup
 * again to drop every subscription.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Modularity;
using Prism.Mef.Modularity;
using Prism.Regions;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Model.Config;
using System.ComponentModel;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Assets.Properties;
using System.Windows.Forms;
using RenlaVik.ConX.Activities.SettingsActivities;
using Microsoft.Win32;
namespace RenlaVik.ConX.Settings.ViewModels
{
	/// <summary>
	/// Exported under a contract name with INavigationAware as the contract type, so navigation
	/// resolves it by that name rather than by its class.
	/// </summary>
	[Export("MainSettingsViewModel", typeof(INavigationAware))]
	public class MainSettingsViewModel : ObservableObject, IEventSubscriber, IDisposable
	{
		#region Static Properties       
		/// <summary>
		/// UI languages keyed by two-letter culture code, each mapped to its own native name with a
		/// capital first letter, so "en" shows as "English". The table is built once in the static
		/// initializer.
		/// </summary>
		static IDictionary<string, string> _languages = new Dictionary<string, string>
		{
			{"en", MakeLanguageInfo("en")},
			{"fr", MakeLanguageInfo("fr")},
			{"zh", MakeLanguageInfo("zh")},
		};
		/// <summary>
		/// A wider set of translation languages, held apart from the UI language table. Codes such
		/// as "en", "fr" and "zh" appear in both, so each table is searched on its own.
		/// </summary>
		static IDictionary<string, string> _translationLanguages = new Dictionary<string, string>
		{
			{"da", MakeLanguageInfo("da")},
			{"de", MakeLanguageInfo("de")},
			{"en", MakeLanguageInfo("en")},
			{"es", MakeLanguageInfo("es")},
			{"fr", MakeLanguageInfo("fr")},
			{"it", MakeLanguageInfo("it")},
			{"ja", MakeLanguageInfo("ja")},
			{"nb", MakeLanguageInfo("nb")},
			{"pl", MakeLanguageInfo("pl")},
			{"ru", MakeLanguageInfo("ru")},
			{"sv", MakeLanguageInfo("sv")},
			{"uk", MakeLanguageInfo("uk")},
			{"vi", MakeLanguageInfo("vi")},
			{"zh", MakeLanguageInfo("zh")},
		};
		/// <summary>
		/// Display text for each SIP transport, read from resources. Both Initialize and the
		/// transport completion handler pick the entry whose key matches. If nothing matches, the
		/// result is the default pair with a null text.
		/// </summary>
		static IDictionary<PhoneSipTransport, string> _transportProtocols = new Dictionary<PhoneSipTransport, string>
		{
			{ PhoneSipTransport.All, Assets.Properties.Resources.Registration_SipTransport_TLS_TCP_Text },
			{ PhoneSipTransport.Tls, Assets.Properties.Resources.Registration_SipTransport_TLS_Text},
			{ PhoneSipTransport.Tcp, Assets.Properties.Resources.Registration_SipTransport_TCP_Text},
			{ PhoneSipTransport.Udp, Assets.Properties.Resources.Registration_SipTransport_UDP_Text}
		};
		#endregion

		#region Constructors
		/// <summary>
		/// Only wires commands to handlers. The imported Config and WellKnownServices are set by
		/// MEF after construction, so every service or config read waits for Initialize.
		/// </summary>
		public MainSettingsViewModel()
		{
			SetLanguageMainCommand = new DelegateCommand<object>(OnCommand_SetLanguage);
			SetTranslationLanguageMainCommand = new DelegateCommand<object>(OnCommand_SetTranslationLanguage);
			TurnConversationTimeCounterCommand = new DelegateCommand<object>(OnCommand_TurnConversationTimeCounter);
			TurnParticipantTaggingCommand = new DelegateCommand<object>(OnCommand_TurnParticipantTagging);
			TurnActiveSpeakerHighlightingCommand = new DelegateCommand<object>(OnCommand_TurnActiveSpeakerHighlighting);
			SetTransportProtocolCommand = new DelegateCommand<object>(OnCommand_SetTransportProtocol);
			RecordingStoreRootPathCommand = new DelegateCommand<object>(OnCommand_RecordingStoreRootPath);
			TranscriptionAutosaveRootPathCommand = new DelegateCommand<object>(OnCommand_TranscriptionAutosaveRootPath);
			CheckNetworkCommand = new DelegateCommand(OnCommand_CheckNetwork);
			ShowAboutCommand = new DelegateCommand(OnCommand_ShowAbout);
			ShowEULACommand = new DelegateCommand(OnCommand_ShowEULA);
			TurnBestEffortsCommand = new DelegateCommand<object>(OnCommand_TurnBestEfforts);
			SetBlurBackgroundCommand = new DelegateCommand<object>(OnCommand_SetBlurBackgroundCommand);
			_propertySetters = new Dictionary<string, Action<object>>();
			TurnAllowHostToUnmuteMyself = new DelegateCommand<object>(OnCommand_TurnAllowHostToUnmuteMyself);
		}
		/// <summary>
		/// Dispose ignores the disposing flag, so the finalizer still runs Cleanup: it unsubscribes
		/// and publishes the test-video request.
		/// </summary>
		~MainSettingsViewModel()
		{
			Dispose(false);
		}
		#endregion
		#region Nav Methods       
		public override void OnNavigatedTo(NavigationContext nc)
		{
			ConditionalInvoke(Activate, nc, "DummyView");
		}
		/// <summary>
		/// Dropping subscriptions when the view goes away stops completion handlers from changing a
		/// hidden view model and from writing config on its behalf.
		/// </summary>
		public override void OnDisappearing()
		{
			Cleanup();
		}
		private void Activate()
		{
			WellKnownServices.Logger.Debug("MainSettingsViewModel.Activate()");
			Initialize();
		}
		#endregion

		#region Import Properties
		[Import("Services")]
		public WellKnownServices WellKnownServices { get; set; }
		[Import("GlobalConfigService")]
		public IGlobalConfigService Config { get; set; }
		#endregion

		#region Public Properties
		public IDictionary<string, string> Languages { get { return _languages; } }
		public IDictionary<string, string> TranslationLanguages { get { return _translationLanguages; } }

		/// <summary>
		/// Location of the monochromatic error correction flag under the current user. Its setter
		/// writes it as an integer 1 or 0.
		/// </summary>
		const string CONX_REGISTRY_PATH = @"HKEY_CURRENT_USER\SOFTWARE\Sydenix\ConX";
		const string MONOCHROMATIC_ERROR_CORRECTION_KEY = "EnableFreezer";

		public KeyValuePair<string, string> ActiveLanguage
		{
			get { return _activeLanguage; }
			set { SetProperty(ref _activeLanguage, value, nameof(ActiveLanguage)); }
		}
		public KeyValuePair<string, string> ActiveTranslationLanguage
		{
			get { return _activeTranslationLanguage; }
			set { SetProperty(ref _activeTranslationLanguage, value, nameof(ActiveTranslationLanguage)); }
		}
		public bool IsConferenceControlEnabled
		{
			get { return _isConferenceControlEnabled; }
			set { SetProperty(ref _isConferenceControlEnabled, value, nameof(IsConferenceControlEnabled)); }
		}

		public bool IsLanguageSelectionEnabled
		{
			get { return _isLanguageSelectionEnabled; }
			set { SetProperty(ref _isLanguageSelectionEnabled, value, nameof(IsLanguageSelectionEnabled)); }
		}
		public bool IsEULAEnabled
		{
			get { return _isEULAEnabled; }
			set { SetProperty(ref _isEULAEnabled, value, nameof(IsEULAEnabled)); }
		}
		public bool IsAboutEnabled
		{
			get { return _isAboutEnabled; }
			set { SetProperty(ref _isAboutEnabled, value, nameof(IsAboutEnabled)); }
		}
		public bool IsNetworkCheckEnabled
		{
			get { return _isNetworkCheckEnabled; }
			set { SetProperty(ref _isNetworkCheckEnabled, value, nameof(IsNetworkCheckEnabled)); }
		}
		public bool IsBestEffortsOn
		{
			get { return _isBestEffortsOn; }
			set { SetProperty(ref _isBestEffortsOn, value, nameof(IsBestEffortsOn)); }
		}

		public bool IsMonochromaticErrorCorrectionOn
		{
			get { return _isMonochromaticErrorCorrectionOn; }
			// Every assignment writes the registry, including the one in Initialize.
			// Registry.SetValue creates the key if it is missing, so loading the screen alone can
			// write the value back.
			set {
				SetProperty(ref _isMonochromaticErrorCorrectionOn, value, nameof(IsMonochromaticErrorCorrectionOn));
				Registry.SetValue(CONX_REGISTRY_PATH, MONOCHROMATIC_ERROR_CORRECTION_KEY, value ? 1 : 0);
			}
		}

		/// <summary>
		/// Registry.GetValue returns null when the key is absent, and the cast to int then throws.
		/// A non-integer value also throws. Both land in the catch and read as off. Only exactly 1
		/// counts as on, so a stored 2 reads as false.
		/// </summary>
		private bool GetMonochromaticErrorCorrectionFromRegistry()
		{
			try
			{
				return (int) Registry.GetValue(CONX_REGISTRY_PATH, MONOCHROMATIC_ERROR_CORRECTION_KEY, 0) == 1;
			}
			catch (Exception exception)
			{
				WellKnownServices.Logger.Exception(exception);
				return false;
			}
		}

		public bool IsAllowHostToUnmuteMyself
		{
			get { return _isAllowHostToUnmuteMyself; }
			set { SetProperty(ref _isAllowHostToUnmuteMyself, value, nameof(IsAllowHostToUnmuteMyself)); }
		}
		public bool IsConversationTimeCounterOn
		{
			get { return _isConversationTimeCounterOn; }
			set { SetProperty(ref _isConversationTimeCounterOn, value, nameof(IsConversationTimeCounterOn)); }
		}

		public bool IsParticipantTaggingOn
		{
			get { return _isParticipantTaggingOn; }
			set { SetProperty(ref _isParticipantTaggingOn, value, nameof(IsParticipantTaggingOn)); }
		}
		public bool IsActiveSpeakerHighlightingOn
		{
			get { return _isActiveSpeakerHighlightingOn; }
			set { SetProperty(ref _isActiveSpeakerHighlightingOn, value, nameof(IsActiveSpeakerHighlightingOn)); }
		}

		/// <summary>
		/// The setter is private. Choosing a transport in the UI only publishes a request, and this
		/// property changes only in Initialize or after the completion confirms the new transport.
		/// </summary>
		public KeyValuePair<PhoneSipTransport, string> TransportProtocol
		{
			get { return _transportProtocol; }
			private set { SetProperty(ref _transportProtocol, value, nameof(TransportProtocol)); }
		}
		public IDictionary<PhoneSipTransport, string> TransportProtocols { get { return _transportProtocols; } }

		/// <summary>
		/// The PathValidation attribute is what ValidateProperty checks, using the resource message
		/// for a path that is not found.
		/// </summary>
		[PathValidation(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "PathNotFoundValidation_Text")]
		public string RecordingStoreRootPath
		{
			get { return _recordingStoreRootPath; }
			set
			{
				try
				{
					// Only a value ValidateProperty accepts reaches the recording manager. A
					// rejected value is still stored and raised, so the view keeps the typed text
					// next to its validation error. If the storage assignment throws, SetProperty
					// is skipped and the exception is shown.
					if (ValidateProperty(value))
					{
						WellKnownServices.AvPhone.RecordingManager.StorageRoot = value;
					}
					SetProperty(ref _recordingStoreRootPath, value, nameof(RecordingStoreRootPath));
				}
				catch (Exception ex)
				{
					ExceptionShower.ShowException(ex);
				}
			}
		}
		public bool IsShowAboutEnabled
		{
			get { return _isShowAboutEnabled; }
			set { SetProperty(ref _isShowAboutEnabled, value, nameof(IsShowAboutEnabled)); }
		}
		public bool IsShowEULAEnabled
		{
			get { return _isShowEULAEnabled; }
			set { SetProperty(ref _isShowEULAEnabled, value, nameof(IsShowEULAEnabled)); }
		}
		public bool IsTranscriptionAutosaveOn
		{
			get { return _isTranscriptionAutosaveOn; }
			set
			{
				// The phone's text history setting is changed before the field, and this setter
				// does not save the value to config.
				WellKnownServices.AvPhone.TextHistorySettings.IsAutosaveEnabled = value;
				SetProperty(ref _isTranscriptionAutosaveOn, value, nameof(IsTranscriptionAutosaveOn));
			}
		}

		public bool IsTextForBlurVisible
		{
			get { return _isTextForBlurVisible; }
			set { SetProperty(ref _isTextForBlurVisible, value, nameof(IsTextForBlurVisible)); }
		}
        public bool IsBlurBackground
		{
			get { return _isBlurBackground; }
			set { SetProperty(ref _isBlurBackground, value, nameof(IsBlurBackground)); }
		}
		public bool IsBlurBackgroundEnabled
		{
			get { return _isBlurBackgroundEnabled; }
			set { SetProperty(ref _isBlurBackgroundEnabled, value, nameof(IsBlurBackgroundEnabled)); }

		}

		public bool IsPersonifySupported
		{
			get { return _isPersonifySupported; }
			set { SetProperty(ref _isPersonifySupported, value, nameof(IsPersonifySupported));  }
		}
		/// <summary>
		/// Unlike the recording root, an accepted path here is also saved to config. Initialize
		/// reads it back from config, so a saved path that no longer exists is shown with an error
		/// but not applied.
		/// </summary>
		[PathValidation(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "PathNotFoundValidation_Text")]
		public string TranscriptionAutosaveRootPath
		{
			get { return _transcriptionAutosaveRootPath; }
			set
			{
				try
				{
					if (ValidateProperty(value))
					{
						WellKnownServices.AvPhone.TextHistorySettings.HistoryRoot = value;
						Config.Update("TranscriptionAutosaveRootPath", value);
					}
					SetProperty(ref _transcriptionAutosaveRootPath, value, nameof(TranscriptionAutosaveRootPath));
				}
				catch (Exception ex)
				{
					ExceptionShower.ShowException(ex);
				}
			}
		}
		public bool IsSpeechToTextEnabled
        {
            get { return _isSpeechToTextEnabled; }
            set { SetProperty(ref _isSpeechToTextEnabled, value, nameof(IsSpeechToTextEnabled)); }
        }
		public bool IsProtocolsEnabled
        {
            get { return _isProtocolsEnabled; }
            set { SetProperty(ref _isProtocolsEnabled, value, nameof(IsProtocolsEnabled)); }
        }
		public bool IsProtocolsAlertVisible
		{
			get { return _isProtocolsAlertVisible; }
            set { SetProperty(ref _isProtocolsAlertVisible, value, nameof(IsProtocolsAlertVisible)); }
		}
		#endregion

		#region Commmands
		public DelegateCommand<object> SetLanguageMainCommand { get; private set; }
		public DelegateCommand<object> SetTranslationLanguageMainCommand { get; private set; }
		public DelegateCommand<object> TurnConversationTimeCounterCommand { get; private set; }
		public DelegateCommand<object> TurnParticipantTaggingCommand { get; private set; }
		public DelegateCommand<object> TurnActiveSpeakerHighlightingCommand { get; private set; }
		public DelegateCommand<object> SetTransportProtocolCommand { get; private set; }
		public DelegateCommand<object> RecordingStoreRootPathCommand { get; private set; }
		public DelegateCommand<object> TurnBestEffortsCommand { get; private set; }
		public DelegateCommand<object> TranscriptionAutosaveRootPathCommand { get; private set; }
		public DelegateCommand<object> SetBlurBackgroundCommand { get; private set; }
		public DelegateCommand<object> TurnAllowHostToUnmuteMyself { get; }
		public ICommand CheckNetworkCommand { get; private set; }
		public ICommand ShowAboutCommand { get; private set; }
		public ICommand ShowEULACommand { get; private set; }
		#endregion
		#region Override       
		/// <summary>
		/// The Disposed flag makes repeat calls do nothing, so Cleanup runs at most once through
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				Cleanup();
				Disposed = true;
			}
		}
		#endregion

		#region Private Methods       
		private void Initialize()
		{
			// Cleanup runs first, so navigating to the view again does not leave each completion
			// handler subscribed twice.
			Cleanup();
			IsLanguageSelectionEnabled = Convert.ToBoolean(Config.Get("IsLanguageSelectionEnabled"));
			IsEULAEnabled = Convert.ToBoolean(Config.Get("IsEULAEnabled"));
			IsAboutEnabled = Convert.ToBoolean(Config.Get("IsAboutEnabled"));
			IsNetworkCheckEnabled = Convert.ToBoolean(Config.Get("IsNetworkCheckEnabled"));
			SubscribeSelf();
			IsLanguageSelectionEnabled = Convert.ToBoolean(Config.Get("IsLanguageSelectionEnabled"));
			IsEULAEnabled = Convert.ToBoolean(Config.Get("IsEULAEnabled"));
			IsAboutEnabled = Convert.ToBoolean(Config.Get("IsAboutEnabled"));
			IsNetworkCheckEnabled = Convert.ToBoolean(Config.Get("IsNetworkCheckEnabled"));
			IsAllowHostToUnmuteMyself = Convert.ToBoolean(Config.Get("IsAllowHostToUnmuteMyself"));
			IsConversationTimeCounterOn = Convert.ToBoolean(Config.Get("IsConversationTimeCounterOn"));
			IsParticipantTaggingOn = Convert.ToBoolean(Config.Get("IsParticipantTaggingOn"));
			IsActiveSpeakerHighlightingOn = Convert.ToBoolean(Config.Get("IsActiveSpeakerHighlightingOn"));
			// Transport keys are unique, so SingleOrDefault cannot throw here. A transport missing
			// from the table yields the default pair.
			TransportProtocol = _transportProtocols.Where(k => k.Key == WellKnownServices.AvPhone.SipTransport).SingleOrDefault();
			string currentCultureInfo = Convert.ToString(Config.Get("CultureInfo"));
			string currentTranslationCultureInfo = Convert.ToString(Config.Get("TranslationCultureInfo"));
			// A stored code missing from the table, such as "de" for the UI language, yields the
			// default pair with a null key, so no entry shows as selected.
			ActiveLanguage = _languages.Where(k => k.Key == currentCultureInfo).SingleOrDefault();
			ActiveTranslationLanguage = _translationLanguages.Where(k => k.Key == currentTranslationCultureInfo).SingleOrDefault();
			IsConferenceControlEnabled = WellKnownServices.AvPhone.HasActiveConference();
			// Protocol settings can be changed only while there is no active conversation. The
			// alert shows exactly when they are locked.
			IsProtocolsEnabled = WellKnownServices.AvPhone.HasntActiveConversation();
			IsProtocolsAlertVisible = !IsProtocolsEnabled;
			IsBestEffortsOn = WellKnownServices.AvPhone.BestEffort;
			// These assignments go through the validating setters. A valid recording root is
			// written back to the recording manager, and a valid autosave root is written to
			// config again.
			RecordingStoreRootPath = WellKnownServices.AvPhone.RecordingManager.StorageRoot;
			IsTranscriptionAutosaveOn = WellKnownServices.AvPhone.TextHistorySettings.IsAutosaveEnabled;
			TranscriptionAutosaveRootPath = Convert.ToString(Config.Get("TranscriptionAutosaveRootPath"));
			IsSpeechToTextEnabled = Convert.ToBoolean(Config.Get("IsSpeechToTextEnabled"));
			IsPersonifySupported = WellKnownServices.AvPhone.IsPersonifySupported;
			IsBlurBackground = WellKnownServices.AvPhone.IsBlurBackground;
			// Each activation re-enables the blur switch and hides the blur hint text that the
			// blur command shows.
			IsBlurBackgroundEnabled = true;
			IsTextForBlurVisible = false;
			// The registry value is read only here. The setter then writes the same value back.
			IsMonochromaticErrorCorrectionOn = GetMonochromaticErrorCorrectionFromRegistry();
		}
		/// <summary>
		/// Runs on every Initialize, on disappearance and on dispose. Each time it unsubscribes and
		/// publishes a test-video request for this view's target key.
		/// </summary>
		private void Cleanup()
		{
			UnsubscribeSelf();
			ActivityRequestBase<TestVideoRequest, object>.PublishRequest(new TestVideoActivityParams(VideoTargetKey));
		}


		/// <summary>
		/// During a conference nothing changes locally. The completion handler applies and saves
		/// the confirmed value. With no conference the value is applied and saved at once. The raw
		/// command argument is what goes to config.
		/// </summary>
		void OnCommand_TurnActiveSpeakerHighlighting(object o)
		{
			if (WellKnownServices.AvPhone.HasActiveConference()) {
				ActivityRequestBase<TurnSpeakerHighlightingRequest, object>.PublishRequest(Convert.ToBoolean(o));
			} else {
				IsActiveSpeakerHighlightingOn = Convert.ToBoolean(o);
				Config.Update("IsActiveSpeakerHighlightingOn", o);
			}            
		}
		/// <summary>
		/// No local change is made. OnActivity_TurnBestEffortsComplite sets the value, or restores
		/// the UI on failure.
		/// </summary>
		void OnCommand_TurnBestEfforts(object o)
        {
            ActivityRequestBase<TurnBestEffortsRequest, object>.PublishRequest(o);
        }

		/// <summary>
		/// The argument must be a boxed bool: true maps to Blur and false to Disabled. This view's
		/// own SetBlurBackgroundRequest subscription also receives the request and disables the
		/// switch until completion. The hint text stays visible until the next Initialize.
		/// </summary>
		void OnCommand_SetBlurBackgroundCommand(object o)
		{
			IsTextForBlurVisible = true;
			ActivityRequestBase<SetBlurBackgroundRequest, object>.PublishRequest(new PersonifyParams(((bool) o) ? PersonifyParams.PersonifyStyle.Blur : PersonifyParams.PersonifyStyle.Disabled, null));
		}

		/// <summary>
		/// The item must be a pair from Languages, and only its key is saved and broadcast.
		/// ActiveLanguage is not changed here; it is read again on the next Initialize.
		/// </summary>
		void OnCommand_SetLanguage(object item)
		{
			string localisation = ((KeyValuePair<string, string>)item).Key;
			Config.Update("CultureInfo", localisation);
			EventBase<ApplicationCultureChanged, string>.PublishEvent(localisation);
		}
		void OnCommand_SetTranslationLanguage(object item)
		{
			// The choice is always saved. It is sent to the participant only while a conversation
			// is active.
			string language = ((KeyValuePair<string, string>)item).Key;
			Config.Update("TranslationCultureInfo", language);
			if (WellKnownServices.AvPhone.ActiveConversation != null)
			{
				var cultureInfo = CultureInfo.GetCultureInfo(language);
				// Every code except "zh" is replaced by its culture's TextInfo.CultureName, and
				// "zh" is passed unchanged. The one value is used for both speaking and
				// translation, with transcription left null.
				string translationLanguage = (language != "zh") ? cultureInfo.TextInfo.CultureName : language;
				ActivityRequestBase<SetParticipantLanguageRequest, object>.PublishRequest(new ParticipantLanguageParameters { Speaking = translationLanguage, Translate = translationLanguage, Transcription = null });
			}
		}
		/// <summary>
		/// The dialog opens at the current path. Only OK assigns, through the validating setter.
		/// Cancel leaves the path unchanged, and the using block disposes the dialog either way.
		/// </summary>
		void OnCommand_RecordingStoreRootPath(object o)
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.SelectedPath = RecordingStoreRootPath;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					RecordingStoreRootPath = folderBrowserDialog.SelectedPath;
				}
			}
		}
		void OnCommand_TranscriptionAutosaveRootPath(object o)
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.SelectedPath = TranscriptionAutosaveRootPath;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					TranscriptionAutosaveRootPath = folderBrowserDialog.SelectedPath;
				}
			}
		}
		/// <summary>
		/// Applied and saved at once, then the new value is published so an ongoing conversation
		/// can show or hide its timer.
		/// </summary>
		void OnCommand_TurnConversationTimeCounter(object o)
		{
			IsConversationTimeCounterOn = Convert.ToBoolean(o);
			Config.Update("IsConversationTimeCounterOn", o);
			RequestBase<Conversation_TurnTimeCounter, bool>.PublishRequest(IsConversationTimeCounterOn);
		}

		private void OnCommand_TurnAllowHostToUnmuteMyself(object o)
		{
			IsAllowHostToUnmuteMyself = Convert.ToBoolean(o);
			Config.Update("IsAllowHostToUnmuteMyself", o);
		}

		/// <summary>
		/// Applied and saved before any request. During a conference the completion handler saves
		/// the confirmed value again, and a failure leaves the value already set here.
		/// </summary>
		void OnCommand_TurnParticipantTagging(object o)
		{
			IsParticipantTaggingOn = Convert.ToBoolean(o);
			Config.Update("IsParticipantTaggingOn", o);
			if (WellKnownServices.AvPhone.HasActiveConference())
			{
				ActivityRequestBase<TurnParticipantTaggingRequest, object>.PublishRequest(Convert.ToBoolean(o));
			}                
		}
		/// <summary>
		/// A request goes out only when the choice differs from the phone's current transport, so
		/// picking the current one does nothing.
		/// </summary>
		void OnCommand_SetTransportProtocol(object transport)
		{
			var selectedTransport = ((KeyValuePair<PhoneSipTransport, string>)transport).Key;
			if (selectedTransport != WellKnownServices.AvPhone.SipTransport)
				ActivityRequestBase<SetTransportProtocolRequest, object>.PublishRequest(selectedTransport);
		}
		void OnCommand_CheckNetwork()
		{
			try
			{
				// Opens the resource URI through the shell. Validation errors are cleared only if
				// that succeeds; a failure is logged, not shown.
				Process.Start(Assets.Properties.Resources.SupportNetworkCheck_Uri);
				ClearValidationErrors();
			}
			catch (Exception ex)
			{
				WellKnownServices.Logger?.Exception(ex);
			}
		}
		/// <summary>
		/// The About button stays disabled while the dialog is open. OnEvent_DialogClosed
		/// re-enables it.
		/// </summary>
		void OnCommand_ShowAbout()
		{
			RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new AboutDialogOptionsEx(null));
			ClearValidationErrors();
			IsShowAboutEnabled = false;
		}
		void OnCommand_ShowEULA()
		{
			RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new EULADialogOptionsEx(null));
			ClearValidationErrors();
			IsShowEULAEnabled = false;
		}
		#endregion

		#region Event Handlers

		void OnEvent_DialogClosed(object o)
		{
			// Any DialogClosed event re-enables both About and EULA, whichever dialog was closed.
			IsShowAboutEnabled = IsShowEULAEnabled = true;
		}
		/// <summary>
		/// Runs in the static initializer. A culture code the system does not know would make
		/// CultureInfo throw there and fail the type's initialization.
		/// </summary>
		static string MakeLanguageInfo(string cultureString)
		{
			return new CultureInfo(cultureString).NativeName.FirstCharToUpper();
		}

		void OnActivity_SetTransportProtocolComplite(ICompliteParams e)
		{
			var exception = e.Exception;
			if (exception == null)
			{
				// The confirmed transport arrives as data convertible to an integer and is matched
				// against each enum key's integer value. On error the previous selection stays.
				TransportProtocol = _transportProtocols.Where(k => (int)k.Key == Convert.ToInt32(e.Data)).SingleOrDefault();
			}
			else
			{
				ExceptionShower.ShowException(exception);
			}
		}
		void OnActivity_TurnBestEffortsComplite(ICompliteParams e)
        {
			var exception = e.Exception;
			if (exception == null)
			{
                IsBestEffortsOn = Convert.ToBoolean(e.Data);
            }
			else
            {
				ExceptionShower.ShowException(exception);
                // The UI control has already flipped, so raising the change for the unchanged
                // value makes the binding read the stored value back.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsBestEffortsOn)));

            }
        }

		void OnActivity_TurnParticipantTaggingComplite(ICompliteParams e)
        {
		  // Success replaces the value the command set and saved earlier with the confirmed one.
		  var exception = e.Exception;
            if (exception == null)
            {
                IsParticipantTaggingOn = Convert.ToBoolean(e.Data);
                Config.Update("IsParticipantTaggingOn", e.Data);
            }
            else
            {
                ExceptionShower.ShowException(exception);
            }
        }
		

        /// <summary>
        /// During a conference this is the only place the highlighting flag changes and is saved.
        /// </summary>
        void OnActivity_TurnSpeakerHighlightingComplite(ICompliteParams e)
        {
            var exception = e.Exception;
            if (exception == null)
            {
                IsActiveSpeakerHighlightingOn = Convert.ToBoolean(e.Data);
                Config.Update("IsActiveSpeakerHighlightingOn", e.Data);
            }
            else
            {
                ExceptionShower.ShowException(exception);
            }
        }

		void OnActivity_SetBlurBackgroundRequest(object param)
		{
			// Receives every published blur request, including this view's own. The parameter is
			// expected to be PersonifyParams; anything else leaves it null, and reading Style
			// throws.
			var personigyParams = param as PersonifyParams;

			// The switch is disabled until the completion arrives, and the checked state follows
			// the requested style straight away.
			IsBlurBackgroundEnabled = false;

			IsBlurBackground = personigyParams.Style == PersonifyParams.PersonifyStyle.Blur;
		}

		void OnActivity_SetBlurBackgroundComplite(ICompliteParams e)
		{
			// The switch is re-enabled first, whether the request succeeded or failed.
			IsBlurBackgroundEnabled = true;

			var exception = e.Exception;
			if (exception != null)
			{
				ExceptionShower.ShowException(exception);
			}
			else
			{
				// If the data carries PersonifyParams, its style replaces the state set from the
				// request. Either way the resulting state is saved to config, but only on success.
				if (e.Data is PersonifyParams blurParams)
				{
					IsBlurBackground = blurParams.Style == PersonifyParams.PersonifyStyle.Blur;
				}

				Config.Update("IsBlurBackground", IsBlurBackground);
			}
		}
        #endregion
        #region IEventSubscriber implementation

        /// <summary>
        /// Every handler is set to run on the UI thread because each one sets bound properties.
        /// Each subscription here has a matching removal in UnsubscribeSelf, so add or remove them
        /// in pairs.
        /// </summary>
        public void SubscribeSelf()
		{
			EventBase<DialogClosed, object>.SubscribeTo(OnEvent_DialogClosed, ThreadOption.UIThread);
			ActivityRequestBase<SetTransportProtocolComplete, ICompliteParams>.SubscribeTo(OnActivity_SetTransportProtocolComplite, ThreadOption.UIThread);
			ActivityRequestBase<TurnParticipantTaggingComplite, ICompliteParams>.SubscribeTo(OnActivity_TurnParticipantTaggingComplite, ThreadOption.UIThread);
			ActivityRequestBase<TurnSpeakerHighlightingComplite, ICompliteParams>.SubscribeTo(OnActivity_TurnSpeakerHighlightingComplite, ThreadOption.UIThread);
            ActivityRequestBase<TurnBestEffortsComplite, ICompliteParams>.SubscribeTo(OnActivity_TurnBestEffortsComplite, ThreadOption.UIThread);
            ActivityRequestBase<SetBlurBackgroundRequest, object>.SubscribeTo(OnActivity_SetBlurBackgroundRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetBlurBackgroundComplite, ICompliteParams>.SubscribeTo(OnActivity_SetBlurBackgroundComplite, ThreadOption.UIThread);
		}

		public void UnsubscribeSelf()
		{
			EventBase<DialogClosed, object>.UnsubscribeFrom(OnEvent_DialogClosed);
			ActivityRequestBase<SetTransportProtocolComplete, ICompliteParams>.UnsubscribeFrom(OnActivity_SetTransportProtocolComplite);
			ActivityRequestBase<TurnParticipantTaggingComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_TurnParticipantTaggingComplite);
			ActivityRequestBase<TurnSpeakerHighlightingComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_TurnSpeakerHighlightingComplite);
			ActivityRequestBase<TurnBestEffortsComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_TurnBestEffortsComplite);
			ActivityRequestBase<SetBlurBackgroundRequest, object>.UnsubscribeFrom(OnActivity_SetBlurBackgroundRequest);
			ActivityRequestBase<SetBlurBackgroundComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_SetBlurBackgroundComplite);
		}

		#endregion
		#region Private Fields
		bool _isTextForBlurVisible;
		/// <summary>
		/// These start true, but Initialize overwrites most of them on activation. Only the About
		/// and EULA button states keep their true start until a dialog is shown.
		/// </summary>
		bool _isLanguageSelectionEnabled = true;
		bool _isEULAEnabled = true;
		bool _isAboutEnabled = true;
		bool _isNetworkCheckEnabled = true;
		bool _isAllowHostToUnmuteMyself = true;
		bool _isConversationTimeCounterOn = true;
		bool _isParticipantTaggingOn = true;
		bool _isBestEffortsOn = true;
		bool _isShowAboutEnabled = true;
		bool _isShowEULAEnabled = true;
		bool _isBlurBackgroundEnabled = true;
		bool _isPersonifySupported = true;
		/// <summary>
		/// The target key sent with the test-video request that Cleanup publishes.
		/// </summary>
		const string VideoTargetKey = "MainSettingsVideoTargetKey";
		KeyValuePair<string, string> _activeLanguage;
		KeyValuePair<string, string> _activeTranslationLanguage;
		bool _isProtocolsEnabled = true;
		string _recordingStoreRootPath;
		string _localUpdateServerPath;
		bool _isActiveSpeakerHighlightingOn;
		bool _isMonochromaticErrorCorrectionOn;
		KeyValuePair<PhoneSipTransport, string> _transportProtocol;
        bool _isConferenceControlEnabled;
		bool _isTranscriptionAutosaveOn;
		bool _isBlurBackground;
		string _transcriptionAutosaveRootPath;
        bool _isSpeechToTextEnabled;
		bool _isProtocolsAlertVisible;
		#endregion
		#region Property Setters       
		IDictionary<string, Action<object>> _propertySetters;
		#endregion
	}
}

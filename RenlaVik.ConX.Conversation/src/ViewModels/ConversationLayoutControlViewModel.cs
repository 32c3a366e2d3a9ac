/*
 * Backs the conversation layout controls. Each layout command, and the default-layout and
 * conference-enable requests, funnels into SwitchVideoLayout. SwitchVideoLayout skips a repeat of
 * the layout it published last; otherwise it publishes a Conversation_SwitchVideoLayout request
 * and stores the layout as an int under "ConversationLatestLayout" in global config.
 * UpdateLayoutFromConfig reads that value back, forces it to Grid when the conference offers a
 * grid layout, and turns on the matching toggle. The side-by-side and PiP data-sharing layouts
 * bypass this path with their own requests. Initialize runs Cleanup, subscribes, then resets every
 * toggle and the memory of the last layout.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace RenlaVik.ConX.Conversation.ViewModels
{
	[Export("ConversationLayoutControlViewModel", typeof(INavigationAware))]
	public partial class ConversationLayoutControlViewModel : ObservableObject, IEventSubscriber
	{
		bool _isAutoMainVideoLayout;
		bool _isOnePartyMainVideoLayout;
		bool _isFourPartyMainVideoLayout;
		bool _isBroadcastMainVideoLayout;
		bool _isSixPartyMainVideoLayout;
		bool _isSideBySideLayout;
		bool _isPipLayout;
		bool _isMainVideoPanelSwapped;
		bool _isConversationHasDualVideo;
		bool _isMainVideoLayoutControlsEnabled;
		bool _isLayoutControlEnabled = false;
		bool _isTurnSpeakerViewMainVideoLayout;
		bool _isGalleryViewMainVideoLayout;

		/// <summary>
		/// Matched as a substring of each conference layout's ToString text in
		/// Conference_OnVideoLayoutsUpdated.
		/// </summary>
		const string ME_GRID_LAYOUT_NAME = "GRID";
		/// <summary>
		/// Starts true, so until a conference layout list has been checked, restoring from config
		/// assumes a grid layout exists.
		/// </summary>
		private bool _conversationHasGridLayout = true;
		/// <summary>
		/// The layout most recently sent by SwitchVideoLayout; a second request for the same layout
		/// is dropped unless the caller opts out of the check.
		/// </summary>
		private ConversationVideoLayouts _latestVideoLayout = ConversationVideoLayouts.Unknown;

		public ConversationLayoutControlViewModel()
		{
			// Each command takes an object parameter and reads it with Convert.ToBoolean, so null
			// gives false and a "True" string gives true.
			SwapMainVideoPanelCommand = new DelegateCommand<object>(OnCommand_SwapMainVideoPanel);
			TurnAutoMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnAutoMainVideoLayout);
			TurnOnePartyMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnOnePartyMainVideoLayout);
			TurnFourPartyMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnFourPartyMainVideoLayout);
			TurnBroadcastMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnBroadcastMainVideoLayout);
			TurnSixPartyMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnSixPartyMainVideoLayout);
			TurnSideBySideLayoutCommand = new DelegateCommand<object>(OnCommand_TurnSideBySideLayout);
			TurnPipLayoutCommand = new DelegateCommand<object>(OnCommand_TurnPipLayout);
			TurnSpeakerViewMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnSpeakerViewMainVideoLayout);
			TurnGalleryViewMainVideoLayoutCommand = new DelegateCommand<object>(OnCommand_TurnGalleryViewMainVideoLayoutCommand);
		}

		~ConversationLayoutControlViewModel()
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

		#region INavigationAware

		public override void OnNavigatedTo(NavigationContext nc)
		{
			ConditionalInvoke(Activate, nc, "DummyView");
		}

		public override void OnDisappearing()
		{
			Cleanup();
		}

		#endregion

		public virtual void SubscribeSelf()
		{
			RequestBase<EnableLayoutControl, bool>.SubscribeTo(OnRequest_EnableLayoutControl);
			RequestBase<EnableConferenceVideoLayoutControl, bool>.SubscribeTo(OnRequest_EnableConferenceVideoLayoutControl);
			RequestBase<EnableDualVideoLayoutControl, bool>.SubscribeTo(OnRequest_EnableDualVideoLayoutControl);
			RequestBase<Conversation_TurnOnDefaultVideoLayout, object>.SubscribeTo(OnRequest_TurnOnDefaultVideoLayout);

			EventBase<ConversationCallEstablishedState, IAvConversation>.SubscribeTo(OnEvent_ConversationCallEstablishedState);
		}

		public virtual void Activate()
		{
			Initialize();
		}

		[Import("Services")]
		public WellKnownServices WellKnownServices { get; set; }

		[Import("GlobalConfigService")]
		public Model.Config.IGlobalConfigService Config { get; set; }

		public bool IsAutoMainVideoLayout
		{
			get => _isAutoMainVideoLayout;
			set => SetProperty(ref _isAutoMainVideoLayout, value);
		}

		public bool IsOnePartyMainVideoLayout
		{
			get => _isOnePartyMainVideoLayout;
			set => SetProperty(ref _isOnePartyMainVideoLayout, value);
		}

		public bool IsPipLayout
		{
			get => _isPipLayout;
			set => SetProperty(ref _isPipLayout, value);
		}

		public bool IsSideBySideLayout
		{
			get => _isSideBySideLayout;
			set => SetProperty(ref _isSideBySideLayout, value);
		}

		public bool ConversationHasGridLayout
		{
			get => _conversationHasGridLayout;
			set => SetProperty(ref _conversationHasGridLayout, value);
		}

		public bool IsFourPartyMainVideoLayout
		{
			get => _isFourPartyMainVideoLayout;
			set => SetProperty(ref _isFourPartyMainVideoLayout, value);
		}

		public bool IsBroadcastMainVideoLayout
		{
			get => _isBroadcastMainVideoLayout;
			set => SetProperty(ref _isBroadcastMainVideoLayout, value);
		}

		public bool IsSixPartyMainVideoLayout
		{
			get => _isSixPartyMainVideoLayout;
			set => SetProperty(ref _isSixPartyMainVideoLayout, value);
		}

		public bool IsTurnSpeakerViewMainVideoLayout
		{
			get => _isTurnSpeakerViewMainVideoLayout;
			set => SetProperty(ref _isTurnSpeakerViewMainVideoLayout, value);
		}

		public bool IsGalleryViewMainVideoLayout
		{
			get => _isGalleryViewMainVideoLayout;
			set => SetProperty(ref _isGalleryViewMainVideoLayout, value);
		}

		public bool IsMainVideoLayoutControlsEnabled
		{
			get => _isMainVideoLayoutControlsEnabled;
			set => SetProperty(ref _isMainVideoLayoutControlsEnabled, value);
		}

		public bool IsConversationHasDualVideo
		{
			get => _isConversationHasDualVideo;
			set => SetProperty(ref _isConversationHasDualVideo, value);
		}

		public bool IsMainVideoPanelSwapped
		{
			get => _isMainVideoPanelSwapped;
			set => SetProperty(ref _isMainVideoPanelSwapped, value);
		}

		public bool IsLayoutControlEnabled
		{
			get => _isLayoutControlEnabled;
			set => SetProperty(ref _isLayoutControlEnabled, value);
		}

		public DelegateCommand<object> SwapMainVideoPanelCommand { get; private set; }
		public DelegateCommand<object> TurnAutoMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnOnePartyMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnFourPartyMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnBroadcastMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnSixPartyMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnSideBySideLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnPipLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnSpeakerViewMainVideoLayoutCommand { get; private set; }
		public DelegateCommand<object> TurnGalleryViewMainVideoLayoutCommand { get; private set; }

		/// <summary>
		/// Cleanup does not touch the speaker-view and gallery toggles or _latestVideoLayout;
		/// Initialize resets those after calling it.
		/// </summary>
		private void Cleanup()
		{
			UnsubscribeSelf();
			IsLayoutControlEnabled = false;
			IsConversationHasDualVideo = false;
			IsMainVideoLayoutControlsEnabled = false;

			// Through the setters, so that the view hears each toggle that was on go off.
			IsAutoMainVideoLayout = false;
			IsOnePartyMainVideoLayout = false;
			IsPipLayout = false;
			IsSideBySideLayout = false;
			IsFourPartyMainVideoLayout = false;
			IsBroadcastMainVideoLayout = false;
			IsSixPartyMainVideoLayout = false;
			IsMainVideoPanelSwapped = false;
		}

		private void Initialize()
		{
			Cleanup();

			SubscribeSelf();

			// Unknown means nothing has been published yet, so the first switch after activation
			// is never suppressed.
			_latestVideoLayout = ConversationVideoLayouts.Unknown;

			// These repeat Cleanup's resets and also clear the speaker-view and gallery toggles,
			// which Cleanup leaves alone.
			IsConversationHasDualVideo = false;
			IsOnePartyMainVideoLayout = false;
			IsAutoMainVideoLayout = false;
			IsPipLayout = false;
			IsSideBySideLayout = false;
			IsFourPartyMainVideoLayout = false;
			IsBroadcastMainVideoLayout = false;
			IsSixPartyMainVideoLayout = false;
			IsTurnSpeakerViewMainVideoLayout = false;
			IsGalleryViewMainVideoLayout = false;
			IsMainVideoLayoutControlsEnabled = false;
			IsMainVideoPanelSwapped = false;
		}

		private void OnCommand_SwapMainVideoPanel(object swapped)
		{
			RequestBase<ConversationVideoLayout_SwapMainVideoPanel, bool>.PublishRequest(Convert.ToBoolean(swapped));
		}

		private void OnCommand_TurnAutoMainVideoLayout(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.Auto);
		}

		private void OnCommand_TurnOnePartyMainVideoLayout(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.OneParty);
		}

		private void OnCommand_TurnFourPartyMainVideoLayout(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.FourParty);
		}

		private void OnCommand_TurnGalleryViewMainVideoLayoutCommand(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.Grid);
		}

		private void OnCommand_TurnBroadcastMainVideoLayout(object isOn)
		{
			// Broadcast and speaker view both send OnePartyWithPriview; which of the two toggles
			// lights is decided later in UpdateLayoutFromConfig by ConversationHasGridLayout.
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.OnePartyWithPriview);
		}

		private void OnCommand_TurnSpeakerViewMainVideoLayout(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.OnePartyWithPriview);
		}

		private void OnCommand_TurnSixPartyMainVideoLayout(object isOn)
		{
			SwitchVideoLayout(Convert.ToBoolean(isOn), ConversationVideoLayouts.OnePartyPlusFive);
		}

		private void SwitchVideoLayout(bool isOn, ConversationVideoLayouts layout, bool checkLatestLayout = true)
		{
			// isOn plays no part in the comparison. For example, after Grid has been published, a
			// request to turn Grid either on or off returns here: no request is sent and no config
			// write happens. Passing checkLatestLayout false skips the check.
			if (layout == _latestVideoLayout && checkLatestLayout)
				return;
			_latestVideoLayout = layout;

			WellKnownServices.Logger.Trace($"RND ConversationLayoutControlViewModel.{nameof(SwitchVideoLayout)}(isOn = {isOn}, layout = {layout})");
			
			RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo>.PublishRequest(
				new VideoLayoutInfo(isOn, layout, WellKnownServices.AvPhone.ActiveConversation.IsAConference()));

			// The layout is stored even when isOn is false; UpdateLayoutFromConfig reads this key
			// back as an int.
			WellKnownServices.GlobalConfig.Update("ConversationLatestLayout", (int)layout);
		}

		private void OnCommand_TurnSideBySideLayout(object isOn)
		{
			// Only turning the toggle on acts; an off value does nothing.
			if (Convert.ToBoolean(isOn))
			{
				// The swap flag is cleared before the request so the new layout starts unswapped.
				IsMainVideoPanelSwapped = false;

				RequestBase<Conversation_SwitchToDataSharingSideBySideLayout, object>.PublishRequest(null);
			}
		}

		private void OnCommand_TurnPipLayout(object isOn)
		{
			if (Convert.ToBoolean(isOn))
			{
				IsMainVideoPanelSwapped = false;

				RequestBase<Conversation_SwitchToDataSharingPipLayout, object>.PublishRequest(null);
			}
		}

		/// <summary>
		/// The payload is taken as the conversation whose CalledIntoConferenceEvent this object
		/// then listens to.
		/// </summary>
		private void OnEvent_ConversationCallEstablishedState(object o)
		{
			_conversation = o as IAvConversation;
			_conversation.CalledIntoConferenceEvent += OnEvent_CalledIntoConferenceEvent;
		}

		private void Conference_OnVideoLayoutsUpdated(MediaEngineLib.Conference conference)
		{
			// The method stops at the first layout whose name contains "GRID". If no layout
			// matches, or the list is empty, grid support is set to false.
			foreach (var layout in conference.VideoLayouts)
			{
				if (layout.ToString().Contains(ME_GRID_LAYOUT_NAME))
				{
					ConversationHasGridLayout = true;
					return;
				}
			}
			ConversationHasGridLayout = false;
		}

		private void OnRequest_TurnOnDefaultVideoLayout(object o)
		{
			// The default-layout request passes false for the repeat check, so the restored layout
			// is republished even if it matches the last one.
			SwitchVideoLayout(true, UpdateLayoutFromConfig(), false);
		}

		private void OnRequest_EnableLayoutControl(bool enabled)
		{
			IsLayoutControlEnabled = enabled;

		}

		private void OnRequest_EnableConferenceVideoLayoutControl(bool enabled)
		{
			// A request with the same value is ignored; only a real change restores and publishes
			// a layout.
			if (IsMainVideoLayoutControlsEnabled == enabled)
				return;

			WellKnownServices.Logger.Trace($"RND ConversationLayoutControlViewModel.{nameof(OnRequest_EnableConferenceVideoLayoutControl)}enabled = {enabled})");

			IsMainVideoLayoutControlsEnabled = enabled;

			// Enabling and disabling both restore the config layout and publish it with isOn true,
			// subject to the repeat check.
			SwitchVideoLayout(true, UpdateLayoutFromConfig());
		}

		private ConversationVideoLayouts UpdateLayoutFromConfig()
		{
			// A missing or non-int config value falls back to Grid.
			var latestLayout = (WellKnownServices.GlobalConfig.Get("ConversationLatestLayout") as int?) ?? 
				(int)ConversationVideoLayouts.Grid;
			// When grid is available, every stored value except Grid and OnePartyWithPriview
			// becomes Grid. For example, stored FourParty becomes Grid and the gallery toggle
			// lights. Without grid, the stored value is kept.
			if (ConversationHasGridLayout && latestLayout != (int)ConversationVideoLayouts.Grid && latestLayout != (int)ConversationVideoLayouts.OnePartyWithPriview)
			{
				latestLayout = (int)ConversationVideoLayouts.Grid;
			}
			// Only the matching toggle is set to true; the other toggles keep their current
			// values.
			switch ((ConversationVideoLayouts)latestLayout)
			{
				case ConversationVideoLayouts.Auto:
					if (ConversationHasGridLayout)
						IsGalleryViewMainVideoLayout = true;
					else
						IsAutoMainVideoLayout = true;
					break;
				case ConversationVideoLayouts.FourParty:
					IsFourPartyMainVideoLayout = true;
					break;
				case ConversationVideoLayouts.OneParty:
					IsOnePartyMainVideoLayout = true;
					break;
				case ConversationVideoLayouts.OnePartyPlusFive:
					IsSixPartyMainVideoLayout = true;
					break;
				case ConversationVideoLayouts.OnePartyWithPriview:
					// The same stored layout shows as speaker view when grid exists and as
					// broadcast when it does not.
					if (ConversationHasGridLayout)
						IsTurnSpeakerViewMainVideoLayout = true;
					else
						IsBroadcastMainVideoLayout = true;
					break;
				case ConversationVideoLayouts.Grid:
					IsGalleryViewMainVideoLayout = true;
					break;
				// Values with no case, such as Unknown, light the broadcast toggle, yet the stored
				// value itself is returned and published.
				default:
					IsBroadcastMainVideoLayout = true;
					break;
			}
			// The value returned may be the coerced one; callers pass it to SwitchVideoLayout,
			// which publishes it and writes it back to config.
			return (ConversationVideoLayouts)latestLayout;
		}

		private void OnRequest_EnableDualVideoLayoutControl(bool enabled)
		{
			// The dual-video flag and the PiP toggle both follow the request. Only enabling
			// publishes the PiP layout request; disabling publishes nothing.
			IsConversationHasDualVideo = enabled;

			IsPipLayout = enabled;

			if (enabled)
				RequestBase<Conversation_SwitchToDataSharingPipLayout, object>.PublishRequest(null);
		}
	}
}

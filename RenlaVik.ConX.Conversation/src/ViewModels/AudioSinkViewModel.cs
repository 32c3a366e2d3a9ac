/*
 * Drives the audio-only conversation view: it shows the active speaker's name, a self-view preview
 * texture and whether the call carries outgoing video. Navigation reaches Initialize through
 * Activate. Initialize first runs Cleanup, then subscribes to the request and event bus, attaches
 * to the active conversation's speaker-change event and announces itself. Bus events then write
 * straight into the bindable properties. Cleanup runs when the view disappears or the object is
 * disposed; it unsubscribes, disposes the preview texture and detaches from the conversation.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX.Conversation.ViewModels
{
	[Export("AudioSinkViewModel", typeof(INavigationAware))]
	public partial class AudioSinkViewModel : ObservableObject, IEventSubscriber
	{
		bool _isSelfViewVisible;
		/// <summary>
		/// Owned here while held: CleanupVideoSink disposes whatever texture this field holds and
		/// then clears it.
		/// </summary>
		IAvD3DTexture _selfViewVideoSink;
		string _speakerDisplayName;
		bool _isSpeakerTalks;
		bool _isAudioOnly;
		string _mainLabelText = string.Empty;

		public AudioSinkViewModel()
		{
		}

		~AudioSinkViewModel()
		{
			// The finalizer passes false, but Dispose ignores the flag and runs the same Cleanup
			// either way.
			Dispose(false);
		}

		protected override void Dispose(bool disposing)
		{
			// The Disposed flag limits Cleanup to one run through Dispose; OnDisappearing calls
			// Cleanup directly and does not set the flag.
			if (!Disposed)
			{
				Cleanup();
				Disposed = true;
			}
		}

		/// <summary>
		/// <see cref="INavigationAware"/>
		/// </summary>
		public override void OnNavigatedTo(NavigationContext nc)
		{
			ConditionalInvoke(Activate, nc, "DummyView");
		}

		/// <summary>
		/// <see cref="INavigationAware"/>
		/// </summary>
		public override void OnDisappearing()
		{
			Cleanup();
		}

		public virtual void SubscribeSelf()
		{
			RequestBase<TurnPipView, bool>.SubscribeTo(OnRequest_TurnPip);
			// Both the PiP and the self-view requests go to the same handler, so either one ends
			// up as a TurnSelfViewRequest.
			RequestBase<TurnSelfView, bool>.SubscribeTo(OnRequest_TurnPip);
			RequestBase<Conversation_CleanupVideoSink, object>.SubscribeTo(OnRequest_CleanupVideoSink);
			EventBase<PreviewVisibilityChanged, bool>.SubscribeTo(OnEvent_PreviewVisibilityChanged);
			EventBase<PreviewVideoSourceReady, IAvD3DTexture>.SubscribeTo(OnEvent_PreviewVideoSinkChanged);
			EventBase<OutVideoStateChanged, bool>.SubscribeTo(OnEvent_OutVideoStateChanged);
		}

		public virtual void UnsubscribeSelf()
		{
			RequestBase<TurnPipView, bool>.UnsubscribeFrom(OnRequest_TurnPip);
			RequestBase<TurnSelfView, bool>.UnsubscribeFrom(OnRequest_TurnPip);
			RequestBase<Conversation_CleanupVideoSink, object>.UnsubscribeFrom(OnRequest_CleanupVideoSink);
			EventBase<PreviewVisibilityChanged, bool>.UnsubscribeFrom(OnEvent_PreviewVisibilityChanged);
			EventBase<PreviewVideoSourceReady, IAvD3DTexture>.UnsubscribeFrom(OnEvent_PreviewVideoSinkChanged);
			EventBase<OutVideoStateChanged, bool>.UnsubscribeFrom(OnEvent_OutVideoStateChanged);
		}

		public virtual void Activate()
		{
			Initialize();
		}

		[Import("Services")]
		public WellKnownServices WellKnownServices { get; set; }

		[Import("GlobalConfigService")]
		public Model.Config.IGlobalConfigService Config { get; set; }

		public bool IsSelfViewVisible
		{
			get => _isSelfViewVisible;
			set => SetProperty(ref _isSelfViewVisible, value);
		}

		public IAvD3DTexture SelfViewVideoSink
		{
			get => _selfViewVideoSink;
			set => SetProperty(ref _selfViewVideoSink, value);
		}

		public string SpeakerDisplayName
		{
			get => _speakerDisplayName;
			set => SetProperty(ref _speakerDisplayName, value);
		}

		public bool IsSpeakerTalks
		{
			get => _isSpeakerTalks;
			set => SetProperty(ref _isSpeakerTalks, value);
		}

		public string MainLabelText
		{
			get => _mainLabelText;
			set => SetProperty(ref _mainLabelText, value);
		}

		public bool IsAudioOnly
		{
			get => _isAudioOnly;
			set => SetProperty(ref _isAudioOnly, value);
		}

		private void Cleanup()
		{
			UnsubscribeSelf();

			CleanupVideoSink();

			if (_conversation != null)
				_conversation.ActiveSpeakerChangedEvent -= _conversation_ActiveSpeakerChangedEvent;
		}

		private void CleanupVideoSink()
		{
			SelfViewVideoSink?.Dispose();
			SelfViewVideoSink = null;
		}

		private void Initialize()
		{
			// Cleanup runs first, so repeated activation does not leave handlers attached twice on
			// the bus or the conversation, and any previous preview texture is disposed.
			Cleanup();

			SubscribeSelf();

			// Activation expects an active conversation to exist, because the next lines
			// dereference it without a check.
			_conversation = WellKnownServices.AvPhone.ActiveConversation;

			_conversation.ActiveSpeakerChangedEvent += _conversation_ActiveSpeakerChangedEvent;

			// This is only the starting value; OnEvent_OutVideoStateChanged keeps it in step
			// afterwards. For example, HasOutVideo false makes IsAudioOnly true.
			IsAudioOnly = !_conversation.HasOutVideo;

			EventBase<SinkViewModelChanged, string>.PublishEvent(nameof(AudioSinkViewModel));
			RequestBase<DesktopPip_Close, object>.PublishRequest(null);
		}

		private void OnRequest_TurnPip(bool isOn)
		{
			// The bool arrives boxed as the object payload of the activity request.
			ActivityRequestBase<TurnSelfViewRequest, object>.PublishRequest(isOn);
		}

		private void OnRequest_CleanupVideoSink(object o)
		{
			CleanupVideoSink();
		}

		private void _conversation_ActiveSpeakerChangedEvent(object sender, EventArgs e)
		{
			// Anything other than ActiveSpeakerChangedEventArgs with a non-null speaker counts as
			// "nobody speaking": the name becomes empty and IsSpeakerTalks becomes false.
			if (e is ActiveSpeakerChangedEventArgs eventArgs && eventArgs.ActiveSpeaker != null)
			{
				SpeakerDisplayName = eventArgs.ActiveSpeaker.DisplayName;
				IsSpeakerTalks = true;
			}
			else
			{
				SpeakerDisplayName = string.Empty;
				IsSpeakerTalks = false;
			}
		}

		private void OnEvent_PreviewVisibilityChanged(bool v)
		{
			IsSelfViewVisible = v;
		}

		private void OnEvent_PreviewVideoSinkChanged(IAvD3DTexture v)
		{
			SelfViewVideoSink = v;
		}

		private void OnEvent_OutVideoStateChanged(bool v)
		{
			// The value is inverted: outgoing video on (true) gives IsAudioOnly false.
			IsAudioOnly = !v;
		}
	}
}

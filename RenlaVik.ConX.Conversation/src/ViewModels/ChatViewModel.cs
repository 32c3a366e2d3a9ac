/*
 * Gives the chat view access to the video-call conversation view model. On activation, the
 * instance exported as "VideoCallConversationViewModel" is looked up through the service locator
 * and exposed as ConversationViewModel. Cleanup, on disappearing or dispose, sets it back to null.
 * The subscribe and unsubscribe hooks are empty.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX.Conversation.ViewModels
{
	[Export("ChatViewModel", typeof(INavigationAware))]
	public class ChatViewModel : ObservableObject, IEventSubscriber
	{
		private ConversationViewModel _conversationViewModel;

		public ChatViewModel()
		{
		}

		~ChatViewModel()
		{
			Dispose(false);
		}

		[Import("Services")]
		public WellKnownServices WellKnownServices { get; set; }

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

		public virtual void Activate()
		{
			Initialize();
		}

		public void SubscribeSelf()
		{
		}

		public void UnsubscribeSelf()
		{
		}

		public ConversationViewModel ConversationViewModel
		{
			get => _conversationViewModel;
			private set => SetProperty(ref _conversationViewModel, value);
		}

		protected virtual void Initialize()
		{
			SubscribeSelf();

			// The "as" cast yields null when the export is not a ConversationViewModel, so the
			// binding sees null instead of an exception being thrown.
			ConversationViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("VideoCallConversationViewModel") as ConversationViewModel;
		}

		protected virtual void Cleanup()
		{
			UnsubscribeSelf();

			// Cleared through the setter so the view is notified that the reference is gone.
			ConversationViewModel = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				Cleanup();
				Disposed = true;
			}
		}
	}
}

using System;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.ViewModels
{
	public partial class ConversationLayoutControlViewModel
	{
		/// <summary>
		/// The conversation of the last ConversationCallEstablishedState event; its conference's
		/// layout list decides ConversationHasGridLayout.
		/// </summary>
		private IAvConversation _conversation;

		/// <summary>
		/// The conference whose OnVideoLayoutsUpdated is hooked.
		/// </summary>
		private MediaEngineLib.Conference _conference;

		/// <summary>
		/// Mirrors SubscribeSelf, and lets go of the conversation's and the conference's events.
		/// </summary>
		public virtual void UnsubscribeSelf()
		{
			RequestBase<EnableLayoutControl, bool>.UnsubscribeFrom(OnRequest_EnableLayoutControl);
			RequestBase<EnableConferenceVideoLayoutControl, bool>.UnsubscribeFrom(OnRequest_EnableConferenceVideoLayoutControl);
			RequestBase<EnableDualVideoLayoutControl, bool>.UnsubscribeFrom(OnRequest_EnableDualVideoLayoutControl);
			RequestBase<Conversation_TurnOnDefaultVideoLayout, object>.UnsubscribeFrom(OnRequest_TurnOnDefaultVideoLayout);

			EventBase<ConversationCallEstablishedState, IAvConversation>.UnsubscribeFrom(OnEvent_ConversationCallEstablishedState);

			if (_conversation != null)
				_conversation.CalledIntoConferenceEvent -= OnEvent_CalledIntoConferenceEvent;
			_conversation = null;
			UnhookConference();
		}

		/// <summary>
		/// The call was taken into a conference: from now on its layout list is followed.
		/// </summary>
		private void OnEvent_CalledIntoConferenceEvent(object sender, EventArgs e)
		{
			UnhookConference();
			_conference = (sender as IAvConversation ?? _conversation)?.LowLevelConference;
			if (_conference != null)
				_conference.OnVideoLayoutsUpdated += Conference_OnVideoLayoutsUpdated;
		}

		private void UnhookConference()
		{
			if (_conference != null)
				_conference.OnVideoLayoutsUpdated -= Conference_OnVideoLayoutsUpdated;
			_conference = null;
		}
	}
}

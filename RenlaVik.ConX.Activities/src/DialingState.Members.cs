/*
 * Holds what DialingState needs to place one call: the logger, the phone, the audio-only and mute
 * flags, the user name and target uri, a completion event, and a table that routes each
 * conversation state change to its handler. The constructor fills every field once. After that, a
 * state change only has to look up its handler in the table.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of DialingState: what it dials with and the conversation states it waits for.
    /// </summary>
    public partial class DialingState
    {
        public const string KEY = "DialingState";

        private readonly ILogger _logger;
        private IAvPhone _phone;
        private readonly bool _isAudioOnly;
        private readonly bool _isMicMute;
        private readonly string _userName;
        private readonly string _uri;
        private readonly bool _isVideoMute;
        private IAvConversation _conversation;
        /// <summary>
        /// Starts unsignalled, so a wait on it blocks until a handler sets it.
        /// </summary>
        private readonly ManualResetEvent _completionEvent = new ManualResetEvent(false);
        private readonly IDictionary<ConversationState, Action<ConversationStateChangedEventArgs>> _conversationStateActions;

        public DialingState(ILogger logger, IAvPhone phone, bool isAudioOnly, bool isMicMute, string userName, string uri, bool isVideoMute)
            : base(KEY, new List<string> { FinishedState.KEY })
        {
            _logger = logger;
            _phone = phone;
            _isAudioOnly = isAudioOnly;
            _isMicMute = isMicMute;
            _userName = userName;
            _uri = uri;
            _isVideoMute = isVideoMute;
            // Only Connecting, Established and Finished have entries, so the table has no handler
            // for any other conversation state.
            _conversationStateActions = new Dictionary<ConversationState, Action<ConversationStateChangedEventArgs>>
            {
                { ConversationState.Connecting, OnConversationConnecting },
                { ConversationState.Established, OnConversationEstablished },
                { ConversationState.Finished, OnConversationFinished }
            };
        }
    }
}

/*
 * Backs the participant-management panel for the phone's active conversation: it lists connected
 * participants, tracks the active speaker and the mute-all and lock state, and copies a guest link
 * to the clipboard. OnNavigatedTo passes Activate to ConditionalInvoke, and Activate runs
 * Initialize, which reads WellKnownServices.AvPhone.ActiveConversation, seeds the properties and
 * hooks the conversation's events plus three aggregated subscriptions. The mute-all and lock
 * commands disable their control and publish a request; the matching completion activity turns the
 * control back on, while the new state itself arrives through the conversation's change events.
 * Cleanup detaches everything and empties the list; it runs on disappearing, on Dispose and at the
 * start of each Initialize.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;

namespace RenlaVik.ConX.PartMan.ViewModels
{
    /// <summary>
    /// Exported to MEF under the contract name "ParticipantsManagementViewModel" as an
    /// INavigationAware, so navigation code looks it up by that name.
    /// </summary>
    [Export("ParticipantsManagementViewModel", typeof(INavigationAware))]
    public class PartManViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// The conversation whose events are currently hooked; Cleanup unhooks from whatever this
        /// holds, so it must be replaced only after Cleanup has run.
        /// </summary>
        private IAvConversation _conversation;

        private ObservableCollection<ParticipantViewModel> _participants;
        private string _participantsCountString;

        private bool _allMuted;

        /// <summary>
        /// The single pending timer that clears IsLinkCopiedToClipboard, or null when none is
        /// running.
        /// </summary>
        private Timer _copiedLinkTimer;

        /// <summary>
        /// Backing field for IsRoomLocked.
        /// </summary>
        private bool _isConferenceLocked = false;

        private bool _isLinkCopiedToClipboard = false;
        private bool _copyConversationLinkButtonEnabled = false;

        public PartManViewModel()
        {
            MuteAllCommand = new DelegateCommand(OnCommand_MuteAll);
            LockRoomCommand = new DelegateCommand(OnCommand_LockRoom);
            // Lock and unlock share one handler, which toggles, so the direction comes from the
            // current IsRoomLocked rather than from which command fired.
            UnlockRoomCommand = new DelegateCommand(OnCommand_LockRoom);
            CopyConversationLinkCommand = new DelegateCommand(OnCommand_CopyConversationLink);
        }

        ~PartManViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        public void Activate()
        {
            Initialize();
        }

        public void SubscribeSelf()
        {
            ConfrenceLockComplite.SubscribeTo(OnActivity_ConfrenceLockComplite, ThreadOption.UIThread);
            ConfrenceMuteAllComplite.SubscribeTo(OnActivity_ConfrenceMuteAllComplite, ThreadOption.UIThread);
            ConversationActiveConferenceState.SubscribeTo(OnEvent_ConversationActiveConferenceState, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            ConfrenceLockComplite.UnsubscribeFrom(OnActivity_ConfrenceLockComplite);
            ConfrenceMuteAllComplite.UnsubscribeFrom(OnActivity_ConfrenceMuteAllComplite);
            ConversationActiveConferenceState.UnsubscribeFrom(OnEvent_ConversationActiveConferenceState);
        }

        /// <summary>
        /// Injected by MEF; it must be set before Activate, because Initialize dereferences it
        /// without a null check.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public ObservableCollection<ParticipantViewModel> Participants
        {
            get { return _participants; }
            set { SetProperty(ref _participants, value); }
        }

        public string ParticipantsCountString
        {
            get { return _participantsCountString; }
            set { SetProperty(ref _participantsCountString, value); }
        }

        public bool AllMuted
        {
            get { return _allMuted; }
            set { SetProperty(ref _allMuted, value); }
        }

        private bool _isMuteAllControlEnabled = true;
        public bool IsMuteAllControlEnabled
        {
            get { return _isMuteAllControlEnabled; }
            set { SetProperty(ref _isMuteAllControlEnabled, value); }
        }

        public bool CopyConversationLinkButtonEnabled
        {
            get { return _copyConversationLinkButtonEnabled; }
            set { SetProperty(ref _copyConversationLinkButtonEnabled, value); }
        }

        public bool IsRoomLocked
        {
            get { return _isConferenceLocked; }
            set { SetProperty(ref _isConferenceLocked, value); }
        }

        private bool _isRoomLockControlEnabled = true;
        public bool IsRoomLockControlEnabled
        {
            get { return _isRoomLockControlEnabled; }
            set { SetProperty(ref _isRoomLockControlEnabled, value); }
        }

        public bool IsLinkCopiedToClipboard
        {
            get { return _isLinkCopiedToClipboard; }
            set { SetProperty(ref _isLinkCopiedToClipboard, value); }
        }

        public DelegateCommand MuteAllCommand { get; }

        public DelegateCommand LockRoomCommand { get; }

        public DelegateCommand UnlockRoomCommand { get; }

        public DelegateCommand CopyConversationLinkCommand { get; }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Initialize()
        {
            // Detaches the previous conversation and empties the list first, so a repeated
            // navigation does not leave handlers attached twice.
            Cleanup();

            SubscribeSelf();

            _conversation = WellKnownServices.AvPhone.ActiveConversation;

            // AllMuted is assigned before the mute-all control state because
            // GetIsMuteAllControlEnabled reads it.
            AllMuted = _conversation.IsAllMuted;
            IsRoomLocked = _conversation.IsLocked;
            IsLinkCopiedToClipboard = false;

            IsMuteAllControlEnabled = GetIsMuteAllControlEnabled(AllMuted, _conversation);
            CopyConversationLinkButtonEnabled = _conversation.IsAConference();

            // Select is deferred, so one view model per connected participant is created when the
            // sequence is enumerated by AddRange.
            var participantsVM = _conversation.ConnectedParticipants.Select(p => new ParticipantViewModel(WellKnownServices, p));
            Participants = new ObservableCollection<ParticipantViewModel>();
            Participants.AddRange(participantsVM);
            UpdateParticipantCountString();

            _conversation.ParticipantConnectedToConferenceEvent += _conversation_ParticipantConnectedToConferenceEvent;
            _conversation.ParticipantLeaveConferenceEvent += _conversation_ParticipantLeaveConferenceEvent;
            _conversation.ActiveSpeakerChangedEvent += _conversation_ActiveSpeakerChangedEvent;

            _conversation.MuteAllChangedEvent += _conversation_MuteAllChangedEvent;

            _conversation.LockChangedEvent += _conversation_LockChangedEvent;
        }

        private void _conversation_ParticipantLeaveConferenceEvent(object sender, EventArgs e)

        {
            var participant = (e as ParticipantLeaveConferenceEventArgs).Participant;

            // Leave events for the local participant are ignored, so it stays in the list.
            if (participant.IsSelf) return;
            // SingleOrDefault throws if two entries share the Id; when there is no match it yields
            // null, and Remove(null) leaves the collection unchanged.
            Participants.Remove(Participants.Where(p => p.Id == participant.Id).SingleOrDefault());
            UpdateParticipantCountString();
        }

        private void _conversation_ParticipantConnectedToConferenceEvent(object sender, EventArgs e)
        {
            Participants.Add(new ParticipantViewModel(WellKnownServices, (e as ParticipantConnectedToConferenceEventArgs).Participant));
            UpdateParticipantCountString();
            // A join can change whether the conversation allows mute-all or unmute-all, so the
            // control state is recomputed.
            IsMuteAllControlEnabled = GetIsMuteAllControlEnabled(AllMuted, _conversation);
        }

        private void Cleanup()
        {
            UnsubscribeSelf();

            if (_conversation != null)
            {
                _conversation.ParticipantConnectedToConferenceEvent -= _conversation_ParticipantConnectedToConferenceEvent;
                _conversation.ParticipantLeaveConferenceEvent -= _conversation_ParticipantLeaveConferenceEvent;
                _conversation.ActiveSpeakerChangedEvent -= _conversation_ActiveSpeakerChangedEvent;
                _conversation.MuteAllChangedEvent -= _conversation_MuteAllChangedEvent;
                _conversation.LockChangedEvent -= _conversation_LockChangedEvent;
            }

            // Participants is still null when Cleanup runs before the first Initialize.
            if (Participants != null)
            {
                Participants.Clear();
            }
        }

        /// <summary>
        /// The request carries the target state, the opposite of the current one: with AllMuted
        /// false it asks for true; the control stays disabled until the completion activity
        /// arrives.
        /// </summary>
        private void OnCommand_MuteAll()
        {
            IsMuteAllControlEnabled = false;
            ConfrenceMuteAllRequest.PublishRequest(!AllMuted);
        }

        private void OnCommand_LockRoom()
        {
            IsRoomLockControlEnabled = false;
            ConfrenceLockRequest.PublishRequest(!IsRoomLocked);
        }

        private void OnCommand_CopyConversationLink()
        {
            try
            {
                // The invitation event is published before the URI is parsed, so it still goes out
                // when parsing or the clipboard step later throws.
                MeetingInvitation.PublishEvent(_conversation.TargetUri);
                string StringToEncode = RenlaVik.ConX.Model.SipUri.Parse(_conversation.TargetUri).User;
                StringToEncode += ":" + _conversation.GuestPin;
                // The user part and guest PIN are joined with a colon and Base64-encoded from
                // UTF-8: user "room42" with PIN "1234" gives "room42:1234", which encodes to
                // "cm9vbTQyOjEyMzQ=" and is appended to the root URI after a slash.
                string encodedConversationString = Convert.ToBase64String(Encoding.UTF8.GetBytes(StringToEncode));
                Clipboard.SetText(Assets.Properties.Resources.ConX_Root_URI + "/" + encodedConversationString);
                IsLinkCopiedToClipboard = true;

                // Any earlier timer is torn down first, so a second click restarts the two-second
                // window instead of letting the older timer clear the flag early.
                DestroyCopiedLinkTimer();

                _copiedLinkTimer = new Timer(2000);
                _copiedLinkTimer.Elapsed += _copiedLinkTimer_Elapsed;
                _copiedLinkTimer.Start();
            }
            catch (Exception e)
            {
                // On failure the exception is only logged; the flag and any running timer keep
                // their previous state.
                WellKnownServices.Logger.Exception(e);
            }
        }

        /// <summary>
        /// Timer defaults to AutoReset, so it is stopped here to fire once, about 2000 ms after the
        /// copy.
        /// </summary>
        private void _copiedLinkTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            IsLinkCopiedToClipboard = false;
            (sender as Timer).Stop();
        }

        private void DestroyCopiedLinkTimer()
        {
            if (_copiedLinkTimer == null) return;

            _copiedLinkTimer.Elapsed -= _copiedLinkTimer_Elapsed;
            _copiedLinkTimer.Stop();
            _copiedLinkTimer.Dispose();
            _copiedLinkTimer = null;
        }

        private void _conversation_ActiveSpeakerChangedEvent(object sender, EventArgs e)
        {
            // The previous speaker is cleared before the new one is marked; when the args are of
            // another type or either speaker is null, that step finds no match and does nothing.
            Participants.Where(p => p != null && (e as ActiveSpeakerChangedEventArgs)?.PrevActiveSpeaker != null && p.Id == (e as ActiveSpeakerChangedEventArgs).PrevActiveSpeaker.Id).SingleOrDefault()?.SetActiveSpeakerState(false);
            Participants.Where(p => p != null && (e as ActiveSpeakerChangedEventArgs)?.ActiveSpeaker != null && p.Id == (e as ActiveSpeakerChangedEventArgs).ActiveSpeaker.Id).SingleOrDefault()?.SetActiveSpeakerState(true);
        }

        private void _conversation_MuteAllChangedEvent(object sender, EventArgs e)
        {
            AllMuted = ((e as ConversationMuteAllChangedEventArgs).NewValue);
            // The mute-all request completes before this event may arrive, so the button follows
            // the new state here as well.
            IsMuteAllControlEnabled = GetIsMuteAllControlEnabled(AllMuted, _conversation);
        }

        private void _conversation_LockChangedEvent(object sender, EventArgs e)
        {
            IsRoomLocked = ((e as ConversationLockChangedEventArgs).NewValue);
        }

        private void OnActivity_ConfrenceLockComplite(ICompliteParams e)
        {
            // The control comes back on whether the request succeeded or failed; IsRoomLocked
            // itself changes only through LockChangedEvent.
            IsRoomLockControlEnabled = true;

            Exception error = e.Exception;
            if (error != null)
            {
                ExceptionShower.ShowException(error);
                return;
            }
        }

        private void OnActivity_ConfrenceMuteAllComplite(ICompliteParams e)
        {
            // The state is recomputed instead of simply set to true, because the conversation may
            // not allow the next toggle.
            IsMuteAllControlEnabled = GetIsMuteAllControlEnabled(AllMuted, _conversation);

            Exception error = e.Exception;
            if (error != null)
            {
                ExceptionShower.ShowException(error);
                return;
            }
        }

        private void OnEvent_ConversationActiveConferenceState(object o)
        {
            // Enables the copy-link button when the conversation becomes a conference after
            // Initialize, which only checked IsAConference once; nothing here disables it again.
            CopyConversationLinkButtonEnabled = true;
        }

        /// <summary>
        /// The caption followed by the number of participants listed, e.g. "Participants (3)", as
        /// the conversation toolbar's participants button shows it.
        /// </summary>
        private void UpdateParticipantCountString()
        {
            ParticipantsCountString = string.Format("{0} ({1})", Assets.Properties.Resources.ParticipantsPanelCaption_Text, Participants.Count);
        }

        /// <summary>
        /// Picks the permission for what the button would do next: when not all are muted it would
        /// mute, so CanMuteAll decides; when all are muted, CanUnmuteAll decides.
        /// </summary>
        private static bool GetIsMuteAllControlEnabled(bool allMuted, IAvConversation conversation)
        {
            if (!allMuted) return conversation.CanMuteAll;
            return conversation.CanUnmuteAll;
        }
    }
}

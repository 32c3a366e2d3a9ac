/*
 * Wraps one conference participant for UI binding, copying its display name, mute state,
 * mute-enabled flag and maintenance flag into observable properties. Updates reach it two ways:
 * the participant's own PropertyChanged events, routed through a name-to-handler table, and
 * app-wide mute activities delivered on the UI thread in request and completion pairs for the
 * local mic, a single participant, and mute-all. Requests raise IsMuteUnmuteInProgres and
 * sometimes set IsMuted ahead of the result, while completions clear that flag and reconcile
 * IsMuted with the participant. MuteCommand publishes the toggle request, and Dispose unsubscribes
 * everything and releases the participant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Prism.Commands;
using Prism.Mvvm;
using Prism.Events;

using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Activities;

namespace RenlaVik.ConX.PartMan.ViewModels
{
    public class ParticipantViewModel : ObservableObject
    {
        private WellKnownServices _services;
        private IAvParticipant _participant;

        #region FIELDS

        private bool _isEnabled = true;
        private bool _isMuted;
        private bool _isMaintenance;
        private bool _isMuteUnmuteInProgres;
        private bool _isActiveSpeaker;

        private string _displayName = string.Empty;

        /// <summary>
        /// Maps participant property names to refresh handlers. Names missing from it, such as
        /// IsMaintenance, are copied only once, in the constructor.
        /// </summary>
        private IDictionary<string, Action> _participantPropsChangedAction;

        #endregion

        public ParticipantViewModel(WellKnownServices services, IAvParticipant participant)
        {
            MuteCommand = new DelegateCommand(OnCommand_Mute);

            _services = services;
            _participant = participant;
            _participant.PropertyChanged += Participant_PropertyChanged;

            // The local user gets a suffix, so a name "Host" is shown as "Host (me)".
            // OnPropertyChanged_DispalyName repeats this rule when the name changes.
            DisplayName = _participant.IsSelf ? _participant.DisplayName + " (me)" : _participant.DisplayName;
            IsMuted = _participant.IsMuted;
            IsEnabled = _participant.IsMuteEnabled;
            IsMaintenance = _participant.IsMaintenance;

            _participantPropsChangedAction = new Dictionary<string, Action>
            {
                { "DisplayName", OnPropertyChanged_DispalyName },
                { "IsMuted", OnPropertyChanged_IsMuted },
                { "IsMuteEnabled", OnPropertyChanged_IsMuteEnabled },
            };

            // Activity subscriptions come last, so any handler that fires already sees the initial
            // state copied from the participant.
            SubscribeSelf();
        }

        ~ParticipantViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed flag turns repeated calls into no-ops, so the participant is released
            // only once.
            if (!Disposed)
            {
                UnsubscribeSelf();

                _participant.PropertyChanged -= Participant_PropertyChanged;
                _participant.Dispose();
                _participant = null;

                _services = null;

                Disposed = true;
            }
        }

        #region EVENT SUBSCRIPTIONS

        public void SubscribeSelf()
        {
            // Only the instance for the local user listens to mic activities. Every instance
            // listens to per-participant and mute-all activities and filters them in the handlers.
            if (_participant.IsSelf)
            {
                ActivityRequestBase<MicMuteRequest, Object>.SubscribeTo(OnActivity_MicMuteRequest, ThreadOption.UIThread);
                ActivityRequestBase<MicMuteComplite, ICompliteParams>.SubscribeTo(OnActivity_MicMuteComplite, ThreadOption.UIThread);
            }

            ActivityRequestBase<ParticipantMuteRequest, Object>.SubscribeTo(OnActivity_ParticipantMuteRequest, ThreadOption.UIThread);
            ActivityRequestBase<ParticipantMuteComplite, ICompliteParams>.SubscribeTo(OnActivity_ParticipantMuteComplite, ThreadOption.UIThread);

            ActivityRequestBase<ConfrenceMuteAllRequest, Object>.SubscribeTo(OnActivity_ConfrenceMuteAllRequest, ThreadOption.UIThread);
            ActivityRequestBase<ConfrenceMuteAllComplite, ICompliteParams>.SubscribeTo(OnActivity_ConfrenceMuteAllComplite, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            ActivityRequestBase<MicMuteRequest, Object>.UnsubscribeFrom(OnActivity_MicMuteRequest);
            ActivityRequestBase<MicMuteComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_MicMuteComplite);

            ActivityRequestBase<ParticipantMuteRequest, Object>.UnsubscribeFrom(OnActivity_ParticipantMuteRequest);
            ActivityRequestBase<ParticipantMuteComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_ParticipantMuteComplite);

            ActivityRequestBase<ConfrenceMuteAllRequest, Object>.UnsubscribeFrom(OnActivity_ConfrenceMuteAllRequest);
            ActivityRequestBase<ConfrenceMuteAllComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_ConfrenceMuteAllComplite);
        }

        #endregion

        #region COMMANDS

        public DelegateCommand MuteCommand { get; }

        #endregion

        #region PUBLIC API

        /// <summary>
        /// The only way IsActiveSpeaker changes; it is not taken from the participant.
        /// </summary>
        public void SetActiveSpeakerState(bool isActive)
        {
            IsActiveSpeaker = isActive;
        }

        #endregion

        #region BINDABLE MEMBERS

        public bool IsMuted { get { return _isMuted; } private set { SetProperty(ref _isMuted, value); } }

        public bool IsMaintenance { get { return _isMaintenance; } private set { SetProperty(ref _isMaintenance, value); } }

        public bool IsEnabled { get { return _isEnabled; } private set { SetProperty(ref _isEnabled, value); } }

        public bool IsMuteUnmuteInProgres { get { return _isMuteUnmuteInProgres; } private set { SetProperty(ref _isMuteUnmuteInProgres, value); } }

        public bool IsActiveSpeaker { get { return _isActiveSpeaker; } private set { SetProperty(ref _isActiveSpeaker, value); } }

        public string Id => _participant.Id;

        public string DisplayName { get { return _displayName; } private set { SetProperty(ref _displayName, value); } }

        #endregion

        #region PRIVATE FUNCTIONS

        private void OnCommand_Mute()
        {
            if (_participant.IsSelf)
            {
                // Both branches ask for the opposite of the displayed IsMuted. The local user's
                // request carries a bare bool, which OnActivity_MicMuteRequest converts back.
                ActivityRequestBase<MicMuteRequest, Object>.PublishRequest(!IsMuted);
            }
            else
            {
                // A remote participant's request carries the target participant, so each
                // instance's handler can check whether the request is meant for it.
                ActivityRequestBase<ParticipantMuteRequest, Object>.PublishRequest(new ParticipantMuteActivityParams(_participant, !IsMuted));
            }
        }

        private void Participant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names without an entry in the table are ignored.
            if (_participantPropsChangedAction.ContainsKey(e.PropertyName))
            {
                _participantPropsChangedAction[e.PropertyName]();
            }
        }

        private void OnPropertyChanged_DispalyName()
        {
            DisplayName = _participant.IsSelf ? _participant.DisplayName + " (me)" : _participant.DisplayName;
        }

        private void OnPropertyChanged_IsMuted()
        {
            IsMuted = _participant.IsMuted;
        }

        private void OnPropertyChanged_IsMuteEnabled()
        {
            IsEnabled = _participant.IsMuteEnabled;
        }

        #region ACTIVITY EVENTS

        private void OnActivity_MicMuteRequest(Object obj)
        {
            IsMuteUnmuteInProgres = true;

            // The requested state is shown right away, before the mic change is confirmed.
            IsMuted = Convert.ToBoolean(obj);
        }

        private void OnActivity_MicMuteComplite(ICompliteParams obj)
        {
            // The completion's Data is cast to Boolean, written to the participant, and then read
            // back as the displayed state.
            _participant.IsMuted = (Boolean)obj.Data;

            IsMuteUnmuteInProgres = false;

            IsMuted = _participant.IsMuted;
        }

        private void OnActivity_ParticipantMuteRequest(Object obj)
        {
            var args = obj as ParticipantMuteActivityParams;

            if (args == null)
            {
                return;
            }

            // Every instance receives every request, and only the one whose Id matches reacts.
            if (args.Participant.Id != _participant.Id)
            {
                return;
            }

            IsMuteUnmuteInProgres = true;

            // Only the local user's row shows the requested state early. Remote rows keep their
            // old state until completion or a property change.
            if (_participant.IsSelf)
            {
                IsMuted = args.Mute;
            }
        }

        private void OnActivity_ParticipantMuteComplite(Infrastructure.Interfaces.ICompliteParams e)
        {
            var args = e.Data as ParticipantMuteActivityParams;

            if (args == null)
            {
                return;
            }

            // The null-conditional makes a payload without a participant fail the Id match, so it
            // is ignored.
            if (args.Participant?.Id != _participant.Id)
            {
                return;
            }

            IsMuteUnmuteInProgres = false;

            // On failure the display falls back to the participant's current mute state, undoing
            // any early change.
            if (e.Exception != null)
            {
                IsMuted = _participant.IsMuted;
                return;
            }

            // Without an error, IsMuted is copied here only when the participant reports muted. An
            // unmuted state is left to the IsMuted property-change handler.
            if (_participant.IsMuted)
            {
                IsMuted = _participant.IsMuted;
            }
        }

        private void OnActivity_ConfrenceMuteAllRequest(object obj)
        {
            // Every instance enters the in-progress state, whether or not it is the local user.
            IsMuteUnmuteInProgres = true;

            Boolean muted = Convert.ToBoolean(obj);

            // Only the local user's row changes early, and only for an unmute request (false). A
            // mute-all request leaves every displayed state as it was.
            if (_participant.IsSelf)
            {
                if (muted == false)
                {
                    IsMuted = false;
                }
            }
        }

        private void OnActivity_ConfrenceMuteAllComplite(Infrastructure.Interfaces.ICompliteParams e)
        {
            // The flag is cleared on every instance without looking at the payload or an
            // exception, so IsMuted is left as it stands.
            IsMuteUnmuteInProgres = false;
        }

        #endregion

        #endregion
    }
}

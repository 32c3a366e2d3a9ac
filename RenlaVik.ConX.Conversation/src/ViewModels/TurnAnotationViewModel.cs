/*
 * Backs the annotation toggle used while the local screen is shared. The command acts on the
 * current IsAnotationTernedOn: when true it shows the annotation toolbar for the Window passed as
 * the command parameter, and otherwise it closes the toolbar. When outgoing sharing stops, the
 * toggle is forced off and the toolbar is closed.
 */
using System.ComponentModel.Composition;
using System.Windows;
using RenlaVik.ConX.Conversation.Services;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("TurnAnotationViewModel", typeof(INavigationAware))]
    public class TurnAnotationViewModel : ObservableObject, IEventSubscriber
    {
        private bool _isAnotationTernedOn;
        public bool IsAnotationTernedOn
        {
            get { return _isAnotationTernedOn; }
            set { SetProperty(ref _isAnotationTernedOn, value); }
        }
        private bool _isScreenShared;
        public bool IsScreenShared
        {
            get { return _isScreenShared; }
            set { SetProperty(ref _isScreenShared, value); }
        }
        public DelegateCommand<object> TurnAnatationCommand { get; }

        /// <summary>
        /// Created once in the constructor and kept across Initialize and CleanUp cycles.
        /// </summary>
        AnotationToolBarService _anotationToolbarService;

        public TurnAnotationViewModel()
        {
            TurnAnatationCommand = new DelegateCommand<object>(OnCommand_TurnAnatation);

            _anotationToolbarService = new AnotationToolBarService();
        }

        ~TurnAnotationViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// The Disposed guard makes repeated calls no-ops, and disposal reuses CleanUp.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            CleanUp();
            Disposed = true;
        }

        public virtual void SubscribeSelf()
        {
            // Handled on the UI thread because the handler sets bound properties and closes the
            // toolbar.
            TurnOutgoingDataSharingState.SubscribeTo(OnRequest_TurnOutgoingDataSharingState, Prism.Events.ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            TurnOutgoingDataSharingState.UnsubscribeFrom(OnRequest_TurnOutgoingDataSharingState);
        }

        public void Initialize()
        {
            CleanUp();
            SubscribeSelf();
            // Only the toggle is reset here; IsScreenShared waits for the next sharing-state
            // request.
            IsAnotationTernedOn = false;
        }

        public void CleanUp()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_TurnAnatation(object param)
        {
            if (IsAnotationTernedOn)
            {
                // A parameter that is not a Window reaches Show as null.
                var win = param as Window;
                _anotationToolbarService.Show(win);
            }
            else
            {
                _anotationToolbarService.Close();
            }
        }
        private void OnRequest_TurnOutgoingDataSharingState(bool isOn)
        {
            IsScreenShared = isOn;
            // Stopping the share forces annotation off and closes the toolbar; starting it only
            // updates IsScreenShared.
            if (!isOn)
            {
                IsAnotationTernedOn = false;
                _anotationToolbarService.Close();
            }
        }
    }
}

/*
 * Backs the licence agreement dialog, whose only action is closing it. Navigation calls Activate
 * through ConditionalInvoke; Activate logs and runs the empty subscribe hook. OnDisappearing and
 * Dispose both run the empty unsubscribe hook.
 */
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.ViewModels
{
    [Export("EulaViewModel", typeof(INavigationAware))]
    public class EulaViewModel : ObservableObject, IEventSubscriber
    {
        #region Constructor / Destructor

        public EulaViewModel()
        {
            this.CloseCommand = new DelegateCommand(OnCommand_Close);
        }

        ~EulaViewModel()
        {
            this.Dispose(false);
        }

        #endregion

        #region Overrides
        public override void OnNavigatedTo(NavigationContext nc)
        {
            this.ConditionalInvoke(this.Activate, nc);
        }

        public override void OnDisappearing()
        {
            this.Cleanup();
        }
        #endregion

        #region IEventSubscriber Members

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }
        #endregion

        #region Bindable Members

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public DelegateCommand CloseCommand { get; }
        #endregion

        #region Event Handlers / Invokers

        /// <summary>
        /// The Disposed flag makes Cleanup run at most once through this path, whether Dispose or
        /// the finalizer reaches it; OnDisappearing calls Cleanup separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(!this.Disposed)
            {
                this.Cleanup();
                this.Disposed = true;
            }
        }

        void Activate()
        {
            this.WellKnownServices.Logger.Debug("EulaViewModel.Activate()");

            this.Initialize();
        }

        void Initialize()
        {
            this.SubscribeSelf();
        }

        void Cleanup()
        {
            this.UnsubscribeSelf();
        }

        void OnCommand_Close()
        {
            // The dialog is closed by whatever subscribes to this request, not by the view model
            // itself; no payload is sent.
            Dialog_Close.PublishRequest(null);
        }
        #endregion
    }
}

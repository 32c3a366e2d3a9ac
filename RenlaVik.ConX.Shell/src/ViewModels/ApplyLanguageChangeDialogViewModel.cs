/*
 * Backs the dialog that offers a restart after a language change. The restart work arrives as an
 * Action in the RESTART_ACTION navigation parameter, and RestartCommand runs it; CloseCommand only
 * closes the dialog. No events are subscribed, so Activate and Cleanup only reach empty hooks.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.ViewModels
{
    [Export("ApplyLanguageChangeDialogViewModel", typeof(INavigationAware))]
    public class ApplyLanguageChangeDialogViewModel : ObservableObject, IEventSubscriber
    {
        #region Constructor / Destructor

        public ApplyLanguageChangeDialogViewModel()
        {
            this.CloseCommand = new DelegateCommand(OnCommand_Close);
            this.RestartCommand = new DelegateCommand(OnCommand_Restart);
        }

        ~ApplyLanguageChangeDialogViewModel()
        {
            this.Dispose(false);
        }

        #endregion

        #region Overrides
        public override void OnNavigatedTo(NavigationContext nc)
        {
            this.ConditionalInvoke<NavigationContext>(c =>
            {
                try
                {
                    // A value that is not an Action gives null through the as cast. An exception
                    // thrown while reading the parameters is logged, and Activate still runs
                    // afterwards.
                    this._restartAction = c.Parameters["RESTART_ACTION"] as Action;
                }
                catch (Exception ex)
                {
                    this.WellKnownServices.Logger.Exception(ex);
                }
                this.Activate();
            }, nc, nc);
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
        public DelegateCommand RestartCommand { get; }
        #endregion

        #region Event Handlers / Invokers

        /// <summary>
        /// Set on each navigation; it stays null when no usable action was passed.
        /// </summary>
        private Action _restartAction;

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
            Dialog_Close.PublishRequest(null);
        }

        void OnCommand_Restart()
        {
            // With no action stored, the command does nothing and the dialog stays open, since
            // this handler never publishes a close.
            this._restartAction?.Invoke();
        }
        #endregion
    }
}

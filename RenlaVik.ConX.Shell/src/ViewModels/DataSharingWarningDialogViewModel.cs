/*
 * Backs the warning shown before data sharing starts. Navigation hands in the target through
 * NAV_PARAM, and Initialize stores it and sets the checkbox from the IsDataSharingWarningDialogOn
 * setting. Ok saves the inverted checkbox back to that setting, starts sharing with the stored
 * target and closes the dialog. Cancel closes without saving the checkbox or starting anything.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.DataSharing;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.ViewModels
{
    [Export("DataSharingWarningDialogViewModel", typeof(INavigationAware))]
    public class DataSharingWarningDialogViewModel : ObservableObject, IEventSubscriber
    {
        private ITarget _dataSharingTarget;
        private bool _dontShowThisAgain;

        #region Constructor / Destructor

        public DataSharingWarningDialogViewModel()
        {
            this.CancelCommand = new DelegateCommand(OnCommand_Cancel);
            this.OkCommand = new DelegateCommand(OnCommand_Ok);
        }

        ~DataSharingWarningDialogViewModel()
        {
            this.Dispose(false);
        }

        #endregion

        #region Overrides
        public override void OnNavigatedTo(NavigationContext nc)
        {
            // A missing parameter, or one that is not an ITarget, arrives as null; the dialog
            // still opens, but Ok then starts nothing.
            this.ConditionalInvoke<ITarget>(this.Activate, nc.Parameters["NAV_PARAM"] as ITarget, nc);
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

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        public bool DontShowThisAgain
        {
            get { return this._dontShowThisAgain; }
            set { this.SetProperty(ref this._dontShowThisAgain, value); }
        }

        public DelegateCommand OkCommand { get; }
        public DelegateCommand CancelCommand { get; }
        #endregion

        #region Event Handlers / Invokers

        protected override void Dispose(bool disposing)
        {
            if(!this.Disposed)
            {
                this.Cleanup();
                this.Disposed = true;
            }
        }

        void Activate(ITarget t)
        {
            this.Initialize(t);
        }

        void Initialize(ITarget t)
        {
            this.SubscribeSelf();

            this._dataSharingTarget = t;
            // Inverted because the setting means "show the warning", so a stored true gives an
            // unchecked box. Convert.ToBoolean turns a null setting into false, so the box starts
            // checked; a string other than true or false throws FormatException. The field is
            // written directly, so this assignment raises no change notification.
            this._dontShowThisAgain = !Convert.ToBoolean(this.Config.Get("IsDataSharingWarningDialogOn"));
        }

        void Cleanup()
        {
            this.UnsubscribeSelf();
        }

        void OnCommand_Cancel()
        {
            Dialog_Close.PublishRequest(null);
        }

        void OnCommand_Ok()
        {
            // Saved before sharing starts and only on Ok, so Cancel discards any change to the
            // checkbox.
            this.Config.Update("IsDataSharingWarningDialogOn", !this._dontShowThisAgain);

            if(this._dataSharingTarget != null)
                DataSharing_Start.PublishRequest(this._dataSharingTarget);

            Dialog_Close.PublishRequest(null);
        }
        #endregion
    }
}

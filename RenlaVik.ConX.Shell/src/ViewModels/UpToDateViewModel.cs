/*
 * Backs the dialog telling the user the application is up to date. The constructor builds a label
 * from the executing assembly's version plus the process bitness, and the OK command publishes a
 * Dialog_Close request. Navigation, disappearing and disposal only drive the empty subscribe and
 * unsubscribe chain.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    [Export("UpToDateViewModel", typeof(INavigationAware))]
    public class UpToDateViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private string _versionLabelText;
        public string VersionLabelText
        {
            get => _versionLabelText;
            set => SetProperty(ref _versionLabelText, value);
        }

        public DelegateCommand OkCommand { get; }

        public UpToDateViewModel()
        {
            OkCommand = new DelegateCommand(OnCommand_Ok);

            // The version comes from the assembly that contains this class, not necessarily the
            // entry executable. It is read once, so the label never changes after construction.
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var bit = Environment.Is64BitProcess ? "64bit" : "32bit";
            // Is64BitProcess reflects the running process, so a 32-bit process on 64-bit Windows
            // still shows "32bit". The result has the form "<version> 64bit" and fills the
            // placeholder of the resource format string.
            version += $" {bit}";

            VersionLabelText = string.Format(Resources.UpToDate_Label_II, version);
        }

        ~UpToDateViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke((c) => 
            {
                Activate();
            }, nc, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            SubscribeSelf();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_Ok()
        {
            RequestBase<Dialog_Close, object>.PublishRequest(null);
        }
    }
}

/*
 * Opens Windows Explorer at a file's folder with that file selected when NavigateToFolderCommand
 * runs. The subscribe and unsubscribe members are empty, so Activate and OnDisappearing have no
 * effect.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Commands;
using Prism.Regions;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("ShowInFolderViewModel", typeof(INavigationAware))]
    public class ShowInFolderViewModel: ObservableObject, IEventSubscriber
    {
        #region Props

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private string _path = string.Empty;

        /// <summary>
        /// Bindable text that the command does not read; the command uses its own parameter
        /// instead.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { SetProperty(ref _path, value); }
        }

        public DelegateCommand<object> NavigateToFolderCommand { get; }
        #endregion

        public ShowInFolderViewModel()
        {
            NavigateToFolderCommand = new DelegateCommand<object>(OnCommand_NavigateToFolderCommand);
        }

        #region Dispose impl

        ~ShowInFolderViewModel()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Cleanup calls only the empty UnsubscribeSelf, so disposing just sets the Disposed flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            Cleanup();

            Disposed = true;
        }

        #region Life-Cycle routines

        public override void OnDisappearing()
        {
            Cleanup();
        }

        #region IEventSubscriber Impl

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        #endregion

        /// <summary>
        /// We use Activate for different pupropse than INavigatinAvare.OnNavigatedTo(). 
        /// When this method is caling content must be initializes to the point WHEN something is drawn onthe spot. 
        /// </summary>
        public void Activate()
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

        #endregion 

        /// <summary>
        /// The parameter is turned into text by string concatenation and wrapped in quotes, so a
        /// path with spaces stays one argument: C:\Rec\a b.mp4 gives /select, "C:\Rec\a b.mp4". A
        /// null parameter gives empty quotes. The started process is neither awaited nor kept.
        /// </summary>
        private void OnCommand_NavigateToFolderCommand(object path)
        {
            string cmd = "explorer.exe";
            string arg = "/select, \"" + path + "\"";
            Process.Start(cmd, arg);
        }
    }
}

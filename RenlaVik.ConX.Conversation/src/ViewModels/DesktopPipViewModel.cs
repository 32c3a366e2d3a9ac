using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The desktop picture-in-picture window's view model: the call's main video while the shell
    /// is minimized. DesktopPipWindowService activates it and hands it the texture to show.
    /// </summary>
    [Export("DesktopPipViewModel", typeof(INavigationAware))]
    public class DesktopPipViewModel : ObservableObject, IEventSubscriber
    {
        private VideoSourceHolder _videoSourceHolder;

        public DesktopPipViewModel()
        {
            CloseCommand = new DelegateCommand(OnCommand_Close);
        }

        ~DesktopPipViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// The texture belongs to the video sink that shows it in the shell, so this holder does not
        /// dispose it.
        /// </summary>
        public VideoSourceHolder VideoSourceHolder
        {
            get => _videoSourceHolder;
            private set => SetProperty(ref _videoSourceHolder, value);
        }

        /// <summary>
        /// Closes the window as the user's choice (DesktopPipWindowService.IsClosedByUser).
        /// </summary>
        public DelegateCommand CloseCommand { get; }

        /// <summary>Nothing to subscribe to: the service hands the texture over.</summary>
        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        public void Activate()
        {
            Cleanup();
            SubscribeSelf();
            VideoSourceHolder = new VideoSourceHolder(false);
        }

        public void Cleanup()
        {
            UnsubscribeSelf();
            VideoSourceHolder?.Dispose();
            VideoSourceHolder = null;
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        private void OnCommand_Close()
        {
            DesktopPip_Close.PublishRequest(true);
        }
    }
}

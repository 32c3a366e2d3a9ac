/*
 * Keeps an external conversation toolbar visible while the mouse moves and hides it after five
 * seconds without movement. Activate creates a UserIOService, hooks its mouse-move event, fetches
 * the shared conversation toolbar view model through the service locator and starts a repeating
 * timer. Each mouse move restarts that timer and shows the toolbar, and each timer tick hides it.
 * Cleanup undoes this setup and must follow Activate, because it uses the service that Activate
 * creates.
 */
using RenlaVik.ConX.Conversation.Services;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Microsoft.Practices.ServiceLocation;
using Prism.Commands;
using Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Timers;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("ExternalConversationToolbarViewModel", typeof(INavigationAware))]
    public class ExternalConversationToolbarViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Multiplied by 1000 in InitVisibilityTimer, so the timer interval is 5000 ms.
        /// </summary>
        static readonly int TOOLBAR_DISAPPEAR_TIME_IN_SECONDS = 5;

        ConversationToolbarViewModel _conversationToolbarViewModel;
        Window _window;
        bool _isVisible = true;
        UserIOService _userIOService;
        Timer _visibilityTimer;

        public ExternalConversationToolbarViewModel()
        {
            ShareCommand = new DelegateCommand(OnCommand_Share);
        }

        public void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            _userIOService = new UserIOService();
            SubscribeSelf();

            // The as-cast leaves the property null if the located instance is not a
            // ConversationToolbarViewModel.
            ConversationToolbarViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("ConversationToolbarViewModel") as ConversationToolbarViewModel;

            InitVisibilityTimer();
        }

        void SetVisibilityOn()
        {
            // Restarting first means every mouse move pushes the hide back by a full interval,
            // even when the toolbar is already shown.
            RestartVisibilityTimer();

            if (IsToolbarVisible)
                return;

            IsToolbarVisible = true;
        }

        protected void OnCommand_Share()
        {
            DataSharing_Stop.PublishRequest(null);
        }

        public void Cleanup()
        {
            UnsubscribeSelf();
            // Cleanup runs once per Activate, because it nulls _userIOService, which
            // UnsubscribeSelf dereferences.
            DestroyVisibilityTimer();

            _userIOService.Dispose();
            _userIOService = null;
        }

        void InitVisibilityTimer()
        {
            _visibilityTimer = new Timer(TOOLBAR_DISAPPEAR_TIME_IN_SECONDS * 1000);
            // With AutoReset on, the timer keeps firing every interval, so the toolbar is set
            // hidden again after each further five seconds without movement.
            _visibilityTimer.AutoReset = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this setter runs off
            // the UI thread.
            _visibilityTimer.Elapsed += (s, e) =>
            {
                IsToolbarVisible = false;
            };

            _visibilityTimer.Start();
        }

        void DestroyVisibilityTimer()
        {
            if (_visibilityTimer == null)
                return;

            _visibilityTimer.Close();
            _visibilityTimer.Dispose();
            _visibilityTimer = null;
        }

        void RestartVisibilityTimer()
        {
            if (_visibilityTimer == null)
                return;

            // Stop followed by Start resets the countdown: a move 4 s into the interval makes the
            // next hide happen 5 s after that move, at 9 s.
            _visibilityTimer.Stop();
            _visibilityTimer.Start();
        }

        #region IEventSubscriber

        public void SubscribeSelf()
        {
            _userIOService.OnMouseMove += SetVisibilityOn;
        }

        public void UnsubscribeSelf()
        {
            _userIOService.OnMouseMove -= SetVisibilityOn;
        }

        #endregion IEventSubscriber

        #region Properties

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public bool IsToolbarVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value); }
        }

        public ConversationToolbarViewModel ConversationToolbarViewModel
        {
            get { return _conversationToolbarViewModel; }
            set { SetProperty(ref _conversationToolbarViewModel, value); }
        }

        public Window DrawingWindow
        {
            get { return _window; }
            set { SetProperty(ref _window, value); }
        }
        #endregion Properties

        #region Commands

        public DelegateCommand ShareCommand { get; private set; }
        #endregion Commands
    }
}

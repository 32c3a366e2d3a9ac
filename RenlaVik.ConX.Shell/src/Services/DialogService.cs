using System;
using System.Collections.Generic;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Services
{
    /// <summary>
    /// Shows the dialogs that ShowDialog asks for in the shell's DialogRegion and closes them on
    /// Dialog_Close. The options' parameters go to the dialog's view model as navigation
    /// parameters; their after-close actions run, in order, once the dialog is closed, and then
    /// DialogClosed is published. A dialog asked for while another is open takes its place.
    /// The Shell places the dialog (Options.GetStartPosition) and closes it on Esc.
    /// </summary>
    public class DialogService : IDialogService, IEventSubscriber
    {
        private readonly WellKnownServices _services;
        private bool _disposed;

        public DialogService(WellKnownServices services)
        {
            _services = services;
            PostDialogActivities = new Queue<Action>();
            SubscribeSelf();
        }

        /// <summary>
        /// Raised when a dialog is shown or closed.
        /// </summary>
        public event EventHandler DialogChanged;

        public Queue<Action> PostDialogActivities { get; }

        public bool IsDialogVisible { get; private set; }

        /// <summary>
        /// The options of the dialog shown, or null.
        /// </summary>
        public IDialogOptionsEx Options { get; private set; }

        /// <summary>
        /// False when the options say "CloseDialogOnEsc" is false.
        /// </summary>
        public bool CloseDialogOnEsc { get; private set; }

        public void ShowDialog(IDialogOptionsEx opt)
        {
            if (opt == null)
                return;

            var parameters = new NavigationParameters();
            foreach (var p in opt.Paremeters)
                parameters.Add(p.Key, p.Value);

            object closeOnEsc;
            CloseDialogOnEsc = !opt.Paremeters.TryGetValue("CloseDialogOnEsc", out closeOnEsc) || Convert.ToBoolean(closeOnEsc);
            if (opt.PostDialogAction != null)
                PostDialogActivities.Enqueue(opt.PostDialogAction);

            Options = opt;
            IsDialogVisible = true;
            _services.RegionManager.RequestNavigate(RegionNames.DialogRegion, opt.View, parameters);
            DialogChanged?.Invoke(this, EventArgs.Empty);
        }

        public void HideDialog()
        {
            if (!IsDialogVisible)
                return;

            IsDialogVisible = false;
            Options = null;
            // The dialog's view leaves the region, so its view model hears OnDisappearing.
            _services.RegionManager.RequestNavigate(RegionNames.DialogRegion, new Uri("DummyView", UriKind.Relative));
            DialogChanged?.Invoke(this, EventArgs.Empty);

            while (PostDialogActivities.Count > 0)
            {
                var action = PostDialogActivities.Dequeue();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _services.Logger?.Exception(ex);
                }
            }

            DialogClosed.PublishEvent(null);
        }

        public void SubscribeSelf()
        {
            RequestBase<ShowDialog, IDialogOptionsEx>.SubscribeTo(OnRequest_ShowDialog, ThreadOption.UIThread);
            Dialog_Close.SubscribeTo(OnRequest_DialogClose, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            RequestBase<ShowDialog, IDialogOptionsEx>.UnsubscribeFrom(OnRequest_ShowDialog);
            Dialog_Close.UnsubscribeFrom(OnRequest_DialogClose);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            UnsubscribeSelf();
        }

        private void OnRequest_ShowDialog(IDialogOptionsEx opt)
        {
            ShowDialog(opt);
        }

        private void OnRequest_DialogClose(object o)
        {
            HideDialog();
        }
    }
}

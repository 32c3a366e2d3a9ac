/*
 * Backs a read-only view of the application log that has a close command. Activate logs and calls
 * the empty subscribe hook. The log text is pulled from the logger each time ApplicationLogRecords
 * is read; no event keeps it in sync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.ViewModels
{
    [Export("AppLogViewModel", typeof(INavigationAware))]
    public class AppLogViewModel : ObservableObject, IEventSubscriber
    {
        /// <summary>
        /// One collection is reused for every read of ApplicationLogRecords, so bindings keep the
        /// same instance while its contents are replaced.
        /// </summary>
        private ObservableCollection<LogRecord> _records = new ObservableCollection<LogRecord>();

        #region Constructor / Destructor

        public AppLogViewModel()
        {
            this.CloseCommand = new DelegateCommand(OnCommand_Close);
        }

        ~AppLogViewModel()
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

        public IList<LogRecord> ApplicationLogRecords
        {
            get
            {
                // Each get clears the collection and refills it from the logger's full text, split
                // on CRLF with empty entries dropped. For example, "a", CRLF, CRLF, "b", CRLF
                // gives two records, "a" and "b". Lines separated only by a bare LF stay joined in
                // one record.
                _records.Clear();

                foreach (var rec in WellKnownServices.Logger.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    _records.Add(new LogRecord(rec));
                }

                return _records;
            }
        }

        public DelegateCommand CloseCommand { get; }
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

        void Activate()
        {
            this.WellKnownServices.Logger.Debug("AppLogViewModel.Activate()");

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
        #endregion
    }
}

/*
 * Keeps a bindable list of shareable targets and drives one share command that either starts or
 * stops outgoing data sharing for the selected item. Navigation calls Activate, whose Initialize
 * runs Cleanup, subscribes to sharing events, builds the list from ShareableObjectFactory and
 * starts a one-second timer that applies target deltas on the UI dispatcher. The event handlers,
 * all on the UI thread, disable the command while any sharing is starting or stopping, re-enable
 * it once a final state arrives, and flip its stop semantics and the tiles' shared state.
 * WellKnownServices, Config and ShareableObjectFactory must be set before Activate, because
 * Initialize and the selection setter dereference them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.DataSharing;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// View model for a view that "shares" applications.
    /// </summary>
    public class DataSharingSourceViewModelBase : ObservableObject, IEventSubscriber, IDisposable
    {

        // Collections

        protected IList<ITarget> _allTargets;
        /// <summary>
        /// Holds one ShareableObject per target; when outgoing sharing is active at initialization,
        /// the shared objects come first.
        /// </summary>
        protected ObservableCollection<ShareableObject> _shareableObjects;

        // Properties

        protected ShareableObject _selectedTargetForSharing;

        /// <summary>
        /// Does this command control sharing of the <see cref="SelectedTargetForSharing"/>.
        /// </summary>
        protected bool _isShareCommandEnabled;

        /// <summary>
        /// Is share command has stop semantics.
        /// </summary>
        protected bool _isShareCommandHasStopSemantics;

        /// <summary>
        /// Layout is a grid of SO_PAGE_ROWS by SO_PAGE_COLUMNS; the column count also drives the
        /// row calculation in UpdateRowsCount.
        /// </summary>
        protected const int SO_PAGE_ROWS = 2;
        protected const int SO_PAGE_COLLUMNS = 4;
        protected const int SO_PAGE_SIZE = SO_PAGE_ROWS * SO_PAGE_COLLUMNS;

        /// <summary>
        /// Rows needed to show every object at SO_PAGE_COLUMNS per row; only UpdateRowsCount writes
        /// it.
        /// </summary>
        protected int _soRows;

        #region ctor & dtor

        /// <summary>
        /// Created at most once per activation by InitTimerToCatchTargetsCollectionsChanged, then
        /// disposed and set to null by Cleanup.
        /// </summary>
        private Timer _updateTargetsCollectionTimer;

        public DataSharingSourceViewModelBase()
        {
            this.ShareCommand = new DelegateCommand(OnCommand_Share);
        }

        ~DataSharingSourceViewModelBase()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The Disposed flag makes cleanup run only once, whether Dispose or the finalizer arrives
        /// first; SuppressFinalize stops the finalizer from running again after an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                Cleanup();
                this.Disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        #endregion ctor & dtor

        #region Imports

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        public IShareableObjectFactory ShareableObjectFactory { get; set; }

        #endregion

        #region Region Navigation aware contract

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Activation goes through ConditionalInvoke with the navigation context and a view
            // name; Activate is the method that rebuilds all state.
            this.ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            // Leaving the view drops subscriptions, the timer and both collections; the next
            // Activate rebuilds them through Initialize.
            Cleanup();
        }

        #endregion

        #region IEventSubscriber contract

        /// <summary>
        /// Every handler runs on the UI thread, so handlers may change bound properties directly;
        /// Starting and Stopping share one handler, and incoming Started and Stopped share another.
        /// </summary>
        public virtual void SubscribeSelf()
        {
            EventBase<OutgoingDataSharingStarted, object>.SubscribeTo(OnEvent_OutgoingDataSharingStarted, ThreadOption.UIThread);
            EventBase<OutgoingDataSharingStopped, object>.SubscribeTo(OnEvent_OutgoingDataSharingStopped, ThreadOption.UIThread);
            EventBase<OutgoingDataSharingStarting, object>.SubscribeTo(OnEvent_OutgoingDataSharingTransitionState, ThreadOption.UIThread);
            EventBase<OutgoingDataSharingStopping, object>.SubscribeTo(OnEvent_OutgoingDataSharingTransitionState, ThreadOption.UIThread);

            EventBase<DataSharingTargetChanged, DataSharingTargetChangedEventArgs>.SubscribeTo(OnEvent_DataSharingTargetChanged, ThreadOption.UIThread);
            
            EventBase<IncomingDataSharingStarting, DataSharingStateChangedEventArgs>.SubscribeTo(OnEvent_IncominggDataSharingTransitionState, ThreadOption.UIThread);
            EventBase<IncomingDataSharingStopping, object>.SubscribeTo(OnEvent_IncominggDataSharingTransitionState, ThreadOption.UIThread);
            EventBase<IncomingDataSharingStarted, DataSharingStateChangedEventArgs>.SubscribeTo(OnEvent_IncominggDataSharingFinalState, ThreadOption.UIThread);
            EventBase<IncomingDataSharingStopped, object>.SubscribeTo(OnEvent_IncominggDataSharingFinalState, ThreadOption.UIThread);
        }

        /// <summary>
        /// Mirrors SubscribeSelf handler for handler, so any new subscription needs a matching
        /// entry here.
        /// </summary>
        public virtual void UnsubscribeSelf()
        {
            EventBase<OutgoingDataSharingStarted, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingStarted);
            EventBase<OutgoingDataSharingStopped, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingStopped);

            EventBase<DataSharingTargetChanged, DataSharingTargetChangedEventArgs>.UnsubscribeFrom(OnEvent_DataSharingTargetChanged);

            EventBase<OutgoingDataSharingStarting, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingTransitionState);
            EventBase<OutgoingDataSharingStopping, object>.UnsubscribeFrom(OnEvent_OutgoingDataSharingTransitionState);
            EventBase<IncomingDataSharingStarting, DataSharingStateChangedEventArgs>.UnsubscribeFrom(OnEvent_IncominggDataSharingTransitionState);
            EventBase<IncomingDataSharingStopping, object>.UnsubscribeFrom(OnEvent_IncominggDataSharingTransitionState);
            EventBase<IncomingDataSharingStarted, DataSharingStateChangedEventArgs>.UnsubscribeFrom(OnEvent_IncominggDataSharingFinalState);
            EventBase<IncomingDataSharingStopped, object>.UnsubscribeFrom(OnEvent_IncominggDataSharingFinalState);
        }

        #endregion

        public virtual void Activate()
        {
            Initialize();
        }

        /// <summary>
        /// A command has been fired to share or stop sharing the selected application.
        /// </summary>
        protected void OnCommand_Share()
        {
            // The same command starts or stops sharing, depending on whether the selected object
            // is already shared.
            DataSharingRequest_Publish(_selectedTargetForSharing);
        }

        protected virtual void PrefetchAction()
        {
        }

        protected void OnEvent_OutgoingDataSharingStarted(object target)
        {
            // The payload is expected to be an ITarget; the as cast passes null for any other
            // type.
            OnOutgoingDataSharingStateChanged(target as ITarget, true);
        }

        protected void OnEvent_OutgoingDataSharingStopped(object target)
        {
            OnOutgoingDataSharingStateChanged(target as ITarget, false);
        }

        protected void OnEvent_DataSharingTargetChanged(DataSharingTargetChangedEventArgs args)
        {
            // SingleOrDefault throws if two objects share an Id; the null-conditional skips
            // targets not in the list, so only known tiles change state.
            this.ShareableObjects.Where(o => o.Target.Id == args.PrevTarget.Id).SingleOrDefault()?.SetState(false);
            this.ShareableObjects.Where(o => o.Target.Id == args.NewTarget.Id).SingleOrDefault()?.SetState(true);

            if (_selectedTargetForSharing != null && _selectedTargetForSharing.Target.Id == args.NewTarget.Id)
            {
                IsShareCommandHasStopSemantics = true;
            }
        }

        /// <summary>
        /// Example: with A selected, Stopped for A sets the command enabled, A's state false and
        /// stop semantics false; Started for B leaves stop semantics unchanged, while Stopped for B
        /// clears it.
        /// </summary>
        protected void OnOutgoingDataSharingStateChanged(ITarget target, bool isStarted)
        {
            IsShareCommandEnabled = _selectedTargetForSharing != null;

            var soq = QueryShareableObject(target);
            soq?.SetState(isStarted);

            if (soq != null && _selectedTargetForSharing != null && soq.Target.Id == _selectedTargetForSharing.Target.Id)
            {
                IsShareCommandHasStopSemantics = isStarted;
            }
            else
            {
                if (!isStarted)
                {
                    IsShareCommandHasStopSemantics = false;
                }
            }
        }

        protected void OnEvent_OutgoingDataSharingTransitionState(object o)
        {
            // Disabling during a start or stop keeps a second request from being sent
            // mid-transition; the final-state handlers turn the command back on.
            IsShareCommandEnabled = false;
        }

        protected void OnEvent_IncominggDataSharingTransitionState(object a)
        {
            IsShareCommandEnabled = false;
        }

        protected void OnEvent_IncominggDataSharingFinalState(object o)
        {
            // The command comes back only when something is selected.
            IsShareCommandEnabled = _selectedTargetForSharing != null;
        }

        protected ShareableObject QueryShareableObject(ITarget target)
        {
            // Returns null when no object has the target's Id and throws when more than one does.
            return this.ShareableObjects.Where(m => m.Target.Id == target.Id).SingleOrDefault();
        }

        #region Properties boilerplate

        public int SoPageRows
        {
            get { return SO_PAGE_ROWS; }
        }

        public int SoPageCollumns
        {
            get { return SO_PAGE_COLLUMNS; }
        }

        public ObservableCollection<ShareableObject> ShareableObjects
        {
            get { return _shareableObjects; }
            set { SetProperty(ref _shareableObjects, value, "ShareableObjects"); }
        }

        public bool IsShareCommandEnabled
        {
            get { return _isShareCommandEnabled; }
            set { SetProperty(ref _isShareCommandEnabled, value, "IsShareCommandEnabled"); }
        }

        /// <summary>
        /// Poll period, in milliseconds, for the target delta timer.
        /// </summary>
        private const int UPDATE_TARGETS_COLLECTION_INTERVAl = 1000;

        public ShareableObject SelectedTargetForSharing
        {
            get { return _selectedTargetForSharing; }
            set
            {
                // Stored directly, so no change notification is raised for this property itself.
                _selectedTargetForSharing = value;
                // The command stays disabled while the active conversation reports any sharing
                // transition, even with a selection.
                IsShareCommandEnabled = value != null && !WellKnownServices.AvPhone.ActiveConversation.HasDataSharingInTransitionState();

                // A shared selection turns the command into stop; no selection means start
                // semantics.
                IsShareCommandHasStopSemantics = value != null ? value.IsShared : false;
            }
        }

        public bool IsShareCommandHasStopSemantics
        {
            get { return _isShareCommandHasStopSemantics; }
            set { SetProperty(ref _isShareCommandHasStopSemantics, value, "IsShareCommandHasStopSemantics"); }
        }

        public int SoRows
        {
            get { return _soRows; }
            set { SetProperty(ref _soRows, value, "SoRows"); }
        }

        #endregion

        public DelegateCommand ShareCommand { get; private set; }

        #region Helpers

        protected virtual void Cleanup()
        {
            // Unsubscribing first keeps sharing events from touching collections that are about to
            // be cleared.
            UnsubscribeSelf();

            if (_updateTargetsCollectionTimer != null)
            {
                _updateTargetsCollectionTimer.Dispose();
                _updateTargetsCollectionTimer = null;
            }

            _allTargets?.Clear();
            // Clears the existing collection in place rather than replacing it, so bindings keep
            // the same instance.
            this.ShareableObjects?.Clear();
        }

        private void InitTimerToCatchTargetsCollectionsChanged()
        {
            if(_updateTargetsCollectionTimer == null)
            {
                // Elapsed fires on a thread-pool thread every UPDATE_TARGETS_COLLECTION_INTERVAl
                // milliseconds because AutoReset is true.
                _updateTargetsCollectionTimer = new Timer(UPDATE_TARGETS_COLLECTION_INTERVAl);
                _updateTargetsCollectionTimer.AutoReset = true;
                _updateTargetsCollectionTimer.Enabled = true;
                _updateTargetsCollectionTimer.Elapsed += (s, e) =>
                {
                    // Invoke runs the update synchronously on the UI dispatcher at Background
                    // priority, so the bound ShareableObjects collection only changes on the UI
                    // thread.
                    this.WellKnownServices.Dispatcher.Invoke(DispatcherPriority.Background, new Action(
                        () =>
                        {
                            UpdateSharableObjects(ShareableObjectFactory.GetTargetsDelta());
                        }));
                };
            }
        }
                
        protected virtual void Initialize()
        {
            // Cleanup first makes Initialize repeatable on every activation; subscribing comes
            // before the list is built, and the timer starts last so its deltas apply to a
            // populated list.
            this.Cleanup();
            SubscribeSelf();
            InitSharableObjectsCollection();
            InitTimerToCatchTargetsCollectionsChanged();
        }

        private void UpdateRowsCount()
        {
            if (ShareableObjects == null)
                return;

            // Example: 9 objects give 9 / 4 = 2 with remainder 1, so 3 rows; 8 objects give
            // exactly 2; an empty list gives 0.
            SoRows = ShareableObjects.Count / SO_PAGE_COLLUMNS;

            if (ShareableObjects.Count % SO_PAGE_COLLUMNS > 0) 
                SoRows++;
        }

        private void InitSharableObjectsCollection()
        {
            _allTargets?.Clear();

            // The initial target list comes from the same GetTargetsDelta call the timer uses for
            // later updates.
            _allTargets = ShareableObjectFactory.GetTargetsDelta();

            if (WellKnownServices.AvPhone.ActiveConversation.IsOutgoingDataSharingActive())
            {
                var tmp = _allTargets.Select(t => ShareableObjectFactory.NewShareableObjectInstance(t)).ToList();

                // Concat keeps each group in factory order, so shared objects lead and the rest
                // follow unchanged.
                ShareableObjects = new ObservableCollection<ShareableObject>(
                    tmp.Where(so => so.IsShared)
                    .Concat(tmp.Where(so => !so.IsShared)));

                // Going through the property setter also updates the enabled state and stop
                // semantics; SingleOrDefault yields null when none is shared and throws when more
                // than one is.
                SelectedTargetForSharing = ShareableObjects.Where(t => t.IsShared).SingleOrDefault();
                tmp.Clear();
            }
            else
            {
                ShareableObjects = new ObservableCollection<ShareableObject>(
                    _allTargets.Select(t => ShareableObjectFactory.NewShareableObjectInstance(t)));

                // Without active outgoing sharing, the command starts out disabled with start
                // semantics until a selection is made.
                IsShareCommandHasStopSemantics = false;
                IsShareCommandEnabled = false;
            }

            UpdateRowsCount();
        }

        protected void UpdateSharableObjects(IList<ITarget> delta)
        {
            if (delta == null)
                return;

            foreach (var t in delta)
            {
                var newSharableObject = ShareableObjectFactory.NewShareableObjectInstance(t);
                // IndexOf of the SingleOrDefault result gives -1 when no existing object has this
                // Id, provided the list holds no null entries.
                var oldExisting = ShareableObjects.IndexOf(ShareableObjects.SingleOrDefault(s => s.Target.Id == newSharableObject.Target.Id));

                // Modified and Deleted deltas for Ids not in the list are ignored; only New may
                // add an object.
                if (oldExisting == -1 && t.Flag != DeltaFlag.New)
                    continue;

                switch (t.Flag)
                {
                    case DeltaFlag.New:
                        ShareableObjects.Add(newSharableObject);
                        break;
                    case DeltaFlag.Modified:
                        // A fresh instance replaces the old one at the same index, so ordering and
                        // layout stay put.
                        ShareableObjects[oldExisting] = newSharableObject;
                        break;
                    case DeltaFlag.Deleted:
                        // The object is hidden before it leaves the list.
                        ShareableObjects.ElementAt(oldExisting).Hide();
                        ShareableObjects.RemoveAt(oldExisting);
                        break;
                }
            }

            // Rows are recalculated once, after the whole delta has been applied.
            UpdateRowsCount();
        }

        protected void DataSharingRequest_Publish(ShareableObject so)
        {
            if (so == null)
                return;

            var target = so.Target;

            // A shared object always gets a stop request, even while incoming sharing is active.
            if (so.IsShared)
            {
                DataSharing_Stop.PublishRequest(target);
            }
            else
            {
                // outgoing data sharing is blocked during incoming data sharing
                if (WellKnownServices.AvPhone.ActiveConversation.IsIncomingDataSharingActive())
                {
                    ShowDialog.PublishRequest(new SimpleWarningDialogOptionsEx(
                        Resources.WarningDialog_SharingActiveTryLater_Text,
                        Resources.Sharing_Warning_Caption_Text));
                }
                else
                {
                    // for subsequent shares we show warning dialog only if user has chosen not to hide it
                    var dataSharingWarningDialogChoice = Config.Get("IsDataSharingWarningDialogOn");
                    // A null setting converts to false and a string must read "True" or "False";
                    // false skips the dialog and starts sharing at once.
                    if (Convert.ToBoolean(dataSharingWarningDialogChoice))
                    {
                        // The dialog options receive the target, and no start request is published
                        // on this path.
                        ShowDialog.PublishRequest(new DataSharingWarningDialogOptionsEx(null, target));
                    }
                    else
                    {
                        DataSharing_Start.PublishRequest(target);
                        Dialog_Close.PublishRequest(null);
                    }
                }
            }
        }

        #endregion
    }
}

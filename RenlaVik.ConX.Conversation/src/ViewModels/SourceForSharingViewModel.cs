/*
 * Drives the dialog for choosing what to share. Three static lists hold a caption, a region name
 * and a view at the same index, with 0 for monitor sources and 1 for app sources. Setting
 * SharingSourceGroupIndex updates the caption and navigates the matching region to its view.
 * Activate picks the start group from the active conversation's outgoing sharing, and
 * OnDisappearing returns both regions to DummyView.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.DataSharing;
using RenlaVik.ConX.Assets.Properties;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("SourceForSharingViewModel", typeof(INavigationAware))]
    public class SourceForSharingViewModel: ObservableObject, IEventSubscriber
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        #region Props

        /// <summary>
        /// Read from Resources once when the type is initialized and shared by all instances; the
        /// order must match _regions and _views.
        /// </summary>
        private static IList<string> _memos = new List<string>
        {
            Resources.MonitorSharingDialogCaption_Text,
            Resources.AppSharingDialogCaption_Text
        };

        private static IList<string> _regions = new List<string>
        {
            "MonitorSharingSourcesRegion",
            "AppSharingSourcesRegion",
        };

        private static IList<Uri> _views = new List<Uri>
        {
            new Uri("MonitorSharingSourceView", UriKind.Relative),
            new Uri("AppSharingSourceView", UriKind.Relative)
        };

        private int _sharingSourceGroupIndex;

        public int SharingSourceGroupIndex
        {
            get { return _sharingSourceGroupIndex; }
            // The caption and navigation lines run after SetProperty even when the value is
            // unchanged, so setting the same index navigates again. An index outside 0 and 1
            // throws ArgumentOutOfRangeException from the list indexer after SetProperty has run.
            set
            {
                SetProperty(ref _sharingSourceGroupIndex, value);
                SharingSourceGroupMemo = _memos[_sharingSourceGroupIndex];
                WellKnownServices.RegionManager.RequestNavigate(_regions[_sharingSourceGroupIndex], _views[_sharingSourceGroupIndex]);
            }
        }

        private string _sharingSourceGroupMemo = string.Empty;

        public string SharingSourceGroupMemo
        {
            get { return _sharingSourceGroupMemo; }
            private set { SetProperty(ref _sharingSourceGroupMemo, value); }
        }

        public DelegateCommand DialogCloseCommand { get; }
        #endregion

        public SourceForSharingViewModel()
        {
            // Publishes Dialog_Close with a null payload.
            DialogCloseCommand = new DelegateCommand(() => { RequestBase<Dialog_Close, object>.PublishRequest(null); } );
        }

        #region Dispose impl

        ~SourceForSharingViewModel()
        {
            Dispose(false);
        }
        #endregion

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

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        /// <summary>
        /// Navigating both regions to DummyView replaces the source views in them before Cleanup
        /// runs.
        /// </summary>
        public override void OnDisappearing()
        {
            WellKnownServices.RegionManager.RequestNavigate("MonitorSharingSourcesRegion", new Uri("DummyView", UriKind.Relative));
            WellKnownServices.RegionManager.RequestNavigate("AppSharingSourcesRegion", new Uri("DummyView", UriKind.Relative));
            Cleanup();
        }

        #region IEventSubscriber Impl

        public virtual void SubscribeSelf()
        {
        }

        public virtual void UnsubscribeSelf()
        {
        }

        #endregion

        /// <summary>
        /// We use Activate for different pupropse than INavigatinAvare.OnNavigatedTo(). 
        /// When this method is caling content must be initializes to the point WHEN something is drawn onthe spot. 
        /// </summary>
        public virtual void Activate()
        {
            Initialize();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        /// <summary>
        /// Start group is 0 when no outgoing sharing is active. When sharing is active, it is 0 for
        /// a Monitor target and 1 for any other target type. Assigning through the property also
        /// sets the caption and navigates the region.
        /// </summary>
        private void Initialize()
        {
            Cleanup();
            SubscribeSelf();

            // set defailt soutce group
            SharingSourceGroupIndex = 
                WellKnownServices.AvPhone.ActiveConversation.IsOutgoingDataSharingActive()
                    ? WellKnownServices.AvPhone.ActiveConversation.DataSharingTarget.Type == TargetType.Monitor ? 0 : 1
                    : 0;
        }

        #endregion 
    }
}

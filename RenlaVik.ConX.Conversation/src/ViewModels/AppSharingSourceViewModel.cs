using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.DataSharing;
using Prism.Regions;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The applications' windows offered for sharing: the twin of MonitorSharingSourceViewModel
    /// over the windows' list, each shown by a live thumbnail (SharableApp).
    /// </summary>
    [Export("AppSharingSourceViewModel", typeof(INavigationAware))]
    public class AppSharingSourceViewModel : DataSharingSourceViewModelBase
    {
        protected override void Initialize()
        {
            this.ShareableObjectFactory = new AppFactory(WellKnownServices);
            base.Initialize();
        }

        protected override void Cleanup()
        {
            // Closes the items' thumbnails before the base cleanup drops them.
            PrefetchAction();
            base.Cleanup();
        }

        protected override void PrefetchAction()
        {
            ShareableObjects?.ToList().ForEach(so => { (so as SharableApp)?.Hide(); });
        }

        private class AppFactory : IShareableObjectFactory
        {
            Targets _targets;
            WellKnownServices _services;

            public AppFactory(WellKnownServices services)
            {
                _services = services;
            }

            public IList<ITarget> GetTargetsDelta()
            {
                // As for the monitors: made on the first request, then each call returns the
                // change since the previous one.
                if (_targets == null)
                    _targets = new Targets();

                return _targets.ApplicationsDelta;
            }

            public ShareableObject NewShareableObjectInstance(ITarget target)
            {
                var app = new SharableApp(_targets, target, _services.Logger);

                // The window being shared is marked as shared.
                if (_services.AvPhone.ActiveConversation.IsOutgoingDataSharingActive() && _services.AvPhone.ActiveConversation.DataSharingTarget.Id == target.Id)
                    app.SetState(true);

                return app;
            }
        }
    }
}

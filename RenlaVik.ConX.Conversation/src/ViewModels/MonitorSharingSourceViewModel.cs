/*
 * Offers monitors as shareable sources for data sharing. A private factory gives the base class
 * monitor target deltas and builds Monitor objects, marking the one currently shared outward. On
 * cleanup, every Monitor in the list is hidden before the base cleanup runs.
 */
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.DataSharing;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Monitor = RenlaVik.ConX.Conversation.Utils.Monitor;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("MonitorSharingSourceViewModel", typeof(INavigationAware))]
    public class MonitorSharingSourceViewModel : DataSharingSourceViewModelBase
    {
        protected override void Initialize()
        {
            this.ShareableObjectFactory = new MonitorFactory(WellKnownServices);
            base.Initialize();
        }

        protected override void Cleanup()
        {
            PrefetchAction();
            base.Cleanup();
        }

        protected override void PrefetchAction()
        {
            // Does nothing when ShareableObjects is null, and items that are not Monitor are
            // skipped.
            ShareableObjects?.ToList().ForEach(so => { (so as Monitor)?.Hide(); });
        }

        private class MonitorFactory : IShareableObjectFactory
        {
            Targets _targets;
            WellKnownServices _services;

            public MonitorFactory(WellKnownServices services)
            {
                _services = services;
            }

            public IList<ITarget> GetTargetsDelta()
            {
                // Targets is created on the first call and reused, so later calls read deltas from
                // the same instance.
                if (_targets == null)
                    _targets = new Targets();

                return _targets?.MonitorsDelta;
            }

            public ShareableObject NewShareableObjectInstance(ITarget target)
            {
                var monitor = new Monitor(target);

                // Because && short-circuits, DataSharingTarget is read only while outgoing sharing
                // is active; a target with Id 5 is marked only if DataSharingTarget.Id equals
                // (IntPtr)5.
                if (_services.AvPhone.ActiveConversation.IsOutgoingDataSharingActive() && _services.AvPhone.ActiveConversation.DataSharingTarget.Id == (IntPtr)target.Id)
                    monitor.SetState(true);

                return monitor;
            }
        }
    }
}

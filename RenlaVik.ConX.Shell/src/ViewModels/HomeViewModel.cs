/*
 * Each time the home page is navigated to, fills its dial region with the dial view through the
 * shared region manager.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// Each time HomeView is shown, its DialRegion shows DialView.
    /// </summary>
    [Export("HomeViewModel", typeof(INavigationAware))]
    public class HomeViewModel : ObservableObject
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        private void Activate()
        {
            // A relative Uri naming the view; the region manager looks up the view registered
            // under that name and puts it in DialRegion.
            WellKnownServices.RegionManager.RequestNavigate(RegionNames.DialRegion, new Uri("DialView", UriKind.Relative));
        }
    }
}

using System.ComponentModel.Composition;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// The popup that tells of a newly connected headset (HID); shown over a conversation, in
    /// 004's NewHIDPopupConversationRegion.
    /// </summary>
    [Export("NewHIDPopupView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NewHIDPopupView : UserControl
    {
        [ImportingConstructor]
        public NewHIDPopupView([Import("NewHIDPopupViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}

using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The empty view that a region is navigated to when it is to show nothing. It sets no
    /// DataContext: it takes the one of the view around its region.
    /// </summary>
    [Export("DummyView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DummyView : UserControl
    {
        public DummyView()
        {
            InitializeComponent();
        }
    }
}

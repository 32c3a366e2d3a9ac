using System.Windows.Controls;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The annotation colour palette; the toolbar shows it with the ColorSelectorViewModel as its
    /// DataContext.
    /// </summary>
    public partial class ColorSelectorView : UserControl
    {
        public ColorSelectorView()
        {
            InitializeComponent();
        }
    }
}

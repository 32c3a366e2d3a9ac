using System.ComponentModel.Composition;
using System.Windows.Media;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The annotation colour, shared by the toolbar and the tools: each new pencil stroke or text
    /// element takes the colour selected here.
    /// </summary>
    [Export("ColorSelectorViewModel", typeof(INavigationAware))]
    public class ColorSelectorViewModel : ObservableObject
    {
        public static readonly Color DefaultColor = Colors.Red;

        private Color _selectedColor = DefaultColor;

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set { SetProperty(ref _selectedColor, value); }
        }
    }
}

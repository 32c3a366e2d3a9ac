using System.ComponentModel.Composition;
using System.Windows.Media;
using RenlaVik.ConX.Infrastructure;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The annotation colour: the annotation tools draw their next element in SelectedColor and
    /// follow its changes.
    /// </summary>
    [Export("ColorSelectorViewModel", typeof(INavigationAware))]
    public class ColorSelectorViewModel : ObservableObject
    {
        private Color _selectedColor = DefaultColor;

        /// <summary>The colour a new annotation session starts with.</summary>
        public static Color DefaultColor
        {
            get { return Colors.Red; }
        }

        public Color SelectedColor
        {
            get => _selectedColor;
            set => SetProperty(ref _selectedColor, value);
        }
    }
}

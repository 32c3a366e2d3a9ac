using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Settings.Views
{
    [Export("MainSettingsView")]
    public partial class MainSettingsView : UserControl
    {
        [ImportingConstructor]
        public MainSettingsView([Import("MainSettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        /// <summary>
        /// Hands the item that the user picked to the command in the combo box's Tag. A selection
        /// that the view model's binding makes (the combo box neither open nor focused) is not
        /// sent back as a request.
        /// </summary>
        private void Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            var combo = (ComboBox)sender;
            var command = combo.Tag as ICommand;
            if (command != null && e.AddedItems.Count > 0 && (combo.IsDropDownOpen || combo.IsKeyboardFocusWithin))
                command.Execute(e.AddedItems[0]);
        }
    }
}

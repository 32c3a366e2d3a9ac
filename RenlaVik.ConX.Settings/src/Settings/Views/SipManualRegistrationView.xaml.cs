/*
 * Builds the manual SIP registration form and keeps its PasswordBox and the view model's Password
 * equal. A typed change goes from the box's PasswordChanged into the view model, and a change made
 * by the view model comes back through PropertyChanged into the box. Unloading the form calls the
 * view model's OnDisappearing.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Settings.ViewModels;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// The manual SIP registration form. A PasswordBox has no bindable password, so the code
    /// here carries it both ways.
    /// </summary>
    [Export("SipManualRegistrationView")]
    public partial class SipManualRegistrationView : UserControl
    {
        [ImportingConstructor]
        public SipManualRegistrationView([Import("SipManualRegistrationViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            // The view model must be a SipManualRegistrationViewModel: for any other type
            // ViewModel is null and this line throws.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        /// <summary>
        /// An as-cast, so it yields null instead of throwing when the data context has another
        /// type.
        /// </summary>
        private SipManualRegistrationViewModel ViewModel { get { return DataContext as SipManualRegistrationViewModel; } }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The comparison stops the round trip. Each keystroke sets the view model's Password,
            // which raises PropertyChanged; without the check the box would then be written back
            // with the text it already holds.
            if (e.PropertyName == "Password" && PasswordBox.Password != ViewModel.Password)
                PasswordBox.Password = ViewModel.Password;
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.Password = PasswordBox.Password;
        }
    }
}

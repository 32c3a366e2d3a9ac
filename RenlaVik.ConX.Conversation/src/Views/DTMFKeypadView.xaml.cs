/*
 * Hosts the DTMF keypad. The container supplies the view model exported as "DTMFKeypadViewModel",
 * which becomes the data context, and when the control unloads the view model is told through
 * IPageNavigationAware that its page has disappeared.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The DTMF keypad, shown in KeypadRegion.
    /// </summary>
    [Export("DTMFKeypadView")]
    public partial class DTMFKeypadView : UserControl
    {
        [ImportingConstructor]
        public DTMFKeypadView([Import("DTMFKeypadViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            // WPF can raise Unloaded more than once for the same control, and each time the view
            // model hears OnDisappearing.
            Unloaded += DTMFKeypadView_Unloaded;
        }

        void DTMFKeypadView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        DTMFKeyboardViewModel ViewModel
        {
            get { return DataContext as DTMFKeyboardViewModel; }
        }
    }
}

/*
 * Code-behind for the audio sink view, injected with its view model. It calls OnDisappearing when
 * the view becomes hidden, not when it is unloaded, so hiding the view without removing it still
 * notifies the view model.
 */
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    [System.ComponentModel.Composition.Export("AudioSinkView")]
    public partial class AudioSinkView : UserControl
    {
        [System.ComponentModel.Composition.ImportingConstructor]
        public AudioSinkView([System.ComponentModel.Composition.Import("AudioSinkViewModel")]INavigationAware vm)
        {
            this.InitializeComponent();
            
            DataContext = vm;
            this.IsVisibleChanged += AudioSinkView_IsVisibleChanged;
        }

        private void AudioSinkView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the transition to hidden matters; becoming visible again does nothing here.
            if ((bool)e.NewValue == false)
            {
                ((IPageNavigationAware)ViewModel).OnDisappearing();
            }
        }

        private AudioSinkViewModel ViewModel
        {
            get { return this.DataContext as AudioSinkViewModel; }
        }

    }
}

using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// Thanks the user once the feedback is sent; Done closes the dialog.
    /// </summary>
    [Export("FeedbackDoneDialogViewModel", typeof(INavigationAware))]
    public class FeedbackDoneDialogViewModel : ObservableObject
    {
        public FeedbackDoneDialogViewModel()
        {
            DoneCommand = new DelegateCommand(() => Dialog_Close.PublishRequest(null));
        }

        public DelegateCommand DoneCommand { get; }
    }
}

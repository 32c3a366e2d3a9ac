/*
 * Backs the leave-meeting dialog with two commands that publish requests and keep no state of
 * their own.
 */
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// Asks before leaving the meeting: Leave leaves the conversation, Cancel keeps it.
    /// </summary>
    [Export("LeaveMeetingViewModel", typeof(INavigationAware))]
    public class LeaveMeetingViewModel : ObservableObject
    {
        public LeaveMeetingViewModel()
        {
            LeaveCommand = new DelegateCommand(() =>
            {
                // Leaving is requested before the close, so the conversation is told to end before
                // the dialog goes away.
                Conversation_Leave.PublishRequest(null);
                Dialog_Close.PublishRequest(null);
            });
            CancelCommand = new DelegateCommand(() => Dialog_Close.PublishRequest(null));
        }

        public DelegateCommand LeaveCommand { get; }
        public DelegateCommand CancelCommand { get; }
    }
}

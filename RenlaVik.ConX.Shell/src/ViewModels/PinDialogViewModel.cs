using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using MediaEngineLib;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// The PIN that the conference asks for (ConversationStateTrackingActivity opens this dialog on
    /// the conversation's pending user action). Join sends it as DTMF tones, ended by '#'; the
    /// tracking activity closes the dialog when the conference takes it and opens it again when
    /// it does not. End call leaves the conversation.
    /// </summary>
    [Export("PinDialogViewModel", typeof(INavigationAware))]
    public class PinDialogViewModel : ObservableObject
    {
        private const string PinDigits = "0123456789*#";

        private string _pin = string.Empty;
        private bool _isJoinEnabled = true;

        public PinDialogViewModel()
        {
            JoinMeetingCommand = new DelegateCommand(OnCommand_JoinMeeting);
            EndCallCommand = new DelegateCommand(OnCommand_EndCall);
        }

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public string Pin
        {
            get { return _pin; }
            set { SetProperty(ref _pin, value); }
        }

        public bool IsJoinEnabled
        {
            get { return _isJoinEnabled; }
            private set { SetProperty(ref _isJoinEnabled, value); }
        }

        public DelegateCommand JoinMeetingCommand { get; }
        public DelegateCommand EndCallCommand { get; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(() =>
            {
                Pin = string.Empty;
                IsJoinEnabled = true;
            }, nc, "DummyView");
        }

        /// <summary>
        /// The tones go one after the other on a worker thread, in the PIN's order.
        /// </summary>
        private void OnCommand_JoinMeeting()
        {
            var tones = (Pin ?? string.Empty).Where(c => PinDigits.IndexOf(c) >= 0)
                .Select(c => (int)(c == '*' ? DTMFDigit.DTMF_ASTERISK : c == '#' ? DTMFDigit.DTMF_POUND : (DTMFDigit)(c - '0')))
                .Concat(new[] { (int)DTMFDigit.DTMF_POUND }).ToArray();
            IsJoinEnabled = false;

            var sender = new SendDTMFTone(WellKnownServices);
            Task.Run(() =>
            {
                foreach (var tone in tones)
                    sender.Execute(tone, (ex, o) => WellKnownServices.Logger?.Exception(ex)).Wait();
                sender.Dispose();
            });
        }

        private void OnCommand_EndCall()
        {
            Conversation_Leave.PublishRequest(null);
            Dialog_Close.PublishRequest(null);
        }
    }
}

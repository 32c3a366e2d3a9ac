/*
 * Turns on-screen keypad presses into DTMF tone requests. The view model is exported for
 * navigation, and each navigation passes Activate to ConditionalInvoke. Activate replaces the
 * SendDTMFTone activity with a fresh one built from the imported services. Each of the twelve key
 * commands sends a fixed code to that activity. The close command publishes a request to turn the
 * keypad off. Leaving the view, disposing or finalizing disposes the activity through Cleanup.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model.Activities;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// MEF looks this part up by the contract name "DTMFKeypadViewModel", not by the class name, so
    /// renaming the class does not change lookups.
    /// </summary>
    [Export("DTMFKeypadViewModel", typeof(INavigationAware))]

    public class DTMFKeyboardViewModel : ObservableObject
    {
        /// <summary>
        /// MEF fills imported properties after the constructor runs, so this is still null in the
        /// constructor; the tone activity is therefore built in Activate instead.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// The one tone sender the key commands talk to; null until the first Activate and replaced
        /// on every later activation.
        /// </summary>
        private IAsyncActivity _sendDTMF;

        /// <summary>
        /// The commands are created once and never reassigned; only the activity behind them
        /// changes between activations.
        /// </summary>
        public DTMFKeyboardViewModel()
        {
            Key_0_Command = new DelegateCommand(OnKey_0);
            Key_1_Command = new DelegateCommand(OnKey_1);
            Key_2_Command = new DelegateCommand(OnKey_2);
            Key_3_Command = new DelegateCommand(OnKey_3);
            Key_4_Command = new DelegateCommand(OnKey_4);
            Key_5_Command = new DelegateCommand(OnKey_5);
            Key_6_Command = new DelegateCommand(OnKey_6);
            Key_7_Command = new DelegateCommand(OnKey_7);
            Key_8_Command = new DelegateCommand(OnKey_8);
            Key_9_Command = new DelegateCommand(OnKey_9);
            Key_Asterisk_Command = new DelegateCommand(OnKey_Asterisk);
            Key_Pound_Command = new DelegateCommand(OnKey_Pound);
            KeypadCloseCommand = new DelegateCommand(OnCommand_KeypadClose);
        }

        /// <summary>
        /// The finalizer path; Dispose does not look at the flag, so it runs the same Cleanup as an
        /// explicit dispose.
        /// </summary>
        ~DTMFKeyboardViewModel()
        {
            Dispose(false);
        }

        public ICommand Key_0_Command { get; }

        public ICommand Key_1_Command { get; }

        public ICommand Key_2_Command { get; }

        public ICommand Key_3_Command { get; }

        public ICommand Key_4_Command { get; }

        public ICommand Key_5_Command { get; }

        public ICommand Key_6_Command { get; }

        public ICommand Key_7_Command { get; }

        public ICommand Key_8_Command { get; }

        public ICommand Key_9_Command { get; }

        public ICommand Key_Asterisk_Command { get; }

        public ICommand Key_Pound_Command { get; }

        public ICommand KeypadCloseCommand { get; }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc);
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        public void Activate()
        {
            // Disposing the previous activity before the field is overwritten keeps repeated
            // navigation from leaving an earlier sender undisposed.
            Cleanup();
            _sendDTMF = new SendDTMFTone(WellKnownServices);
        }

        private void OnKey_0()
        {
            // Digit keys send their own value as the code, so key 0 sends 0 and key 9 sends 9. The
            // null-conditional call makes a press before the first Activate do nothing.
            _sendDTMF?.Execute(0, null);
        }

        private void OnKey_1()
        {
            _sendDTMF?.Execute(1, null);
        }

        private void OnKey_2()
        {
            _sendDTMF?.Execute(2, null);
        }

        private void OnKey_3()
        {
            _sendDTMF?.Execute(3, null);
        }

        private void OnKey_4()
        {
            _sendDTMF?.Execute(4, null);
        }

        private void OnKey_5()
        {
            _sendDTMF?.Execute(5, null);
        }

        private void OnKey_6()
        {
            _sendDTMF?.Execute(6, null);
        }

        private void OnKey_7()
        {
            _sendDTMF?.Execute(7, null);
        }

        private void OnKey_8()
        {
            _sendDTMF?.Execute(8, null);
        }

        private void OnKey_9()
        {
            _sendDTMF?.Execute(9, null);
        }

        private void OnKey_Asterisk()
        {
            // The two symbol keys continue the numbering after the digits: asterisk is sent as 10
            // and pound as 11.
            _sendDTMF?.Execute(10, null);
        }

        private void OnKey_Pound()
        {
            _sendDTMF?.Execute(11, null);
        }

        private void OnCommand_KeypadClose()
        {
            // Closing does not touch the tone activity; it only publishes a keypad-turn request
            // with no payload.
            RequestBase<DTMFKeypad_Turn, object>.PublishRequest(null);
        }

        private void Cleanup()
        {
            _sendDTMF?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed flag limits Cleanup to one run through this method, however often
            // Dispose is called.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }
    }
}

/*
 * Code-behind for the chat view, injected with its view model. When the view becomes visible, the
 * message box receives focus with all its text selected. Return alone sends the text through the
 * conversation's SendMessageCommand and clears the box. Ctrl+Return inserts a line break at the
 * caret. Unloading the view calls OnDisappearing on the view model.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    [Export("ChatView")]
    [SuppressMessage("ReSharper", "RedundantThisQualifier")]
    public partial class ChatView : UserControl
    {
        [ImportingConstructor]
        public ChatView([Import("ChatViewModel")] INavigationAware vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
            this.Unloaded += ChatView_Unloaded;
            this.IsVisibleChanged += ChatView_IsVisibleChanged;
        }

        void ChatView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true && MessageTextBox.Focusable == true)
            {
                // Focus is deferred through the dispatcher because the view may not accept focus
                // yet while its visibility is still changing. Focusable is checked again when the
                // deferred call runs.
                this.Dispatcher.BeginInvoke(new System.Action(()
                =>
                {
                    if (MessageTextBox.Focusable == true)
                    {
                        MessageTextBox.Focus();
                        MessageTextBox.SelectionStart = 0;
                        MessageTextBox.SelectionLength = MessageTextBox.Text.Length;
                    }
                }));
            }
        }

        void ChatView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private ChatViewModel ViewModel
        {
            get { return this.DataContext as ChatViewModel; }
        }

        private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return is intercepted; all other keys reach the TextBox unchanged.
            if (e.Key != Key.Return)
            {
                return;
            }
            var textBox = sender as TextBox;
            bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            // send the message if no key is pressed
            if (!ctrlPressed && !shiftPressed)
            {
                // The text is passed as the command parameter before the box is cleared; clearing
                // first would send an empty string.
                ViewModel.ConversationViewModel.SendMessageCommand.Execute(textBox.Text);
                textBox.Text = "";
                e.Handled = true;
            }

            // add a newline if ctrl is pressed
            if (ctrlPressed)
            {
                // The caret moves forward past the whole of Environment.NewLine, so it ends up
                // after the inserted line break.
                int i = textBox.CaretIndex;
                // This branch sets Handled, so the TextBox does not also handle the Return key
                // itself.
                textBox.Text = textBox.Text.Insert(i, Environment.NewLine);
                // For example, with the caret at 2 in "abc" and a two-character NewLine, the text
                // becomes "ab", NewLine, "c" and the caret moves to 4.
                textBox.CaretIndex = i + Environment.NewLine.Length;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Repeats the focus-and-select-all step used when the view becomes visible, but runs it at
        /// once without dispatcher deferral.
        /// </summary>
        private void SelectMessageText()
        {
            if (MessageTextBox.Focusable)
            {
                MessageTextBox.Focus();
                MessageTextBox.SelectionStart = 0;
                MessageTextBox.SelectionLength = MessageTextBox.Text.Length;
            }
        }
    }
}

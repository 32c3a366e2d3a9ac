/*
 * Holds one chat message's picture, author, time and text for data binding, and derives the
 * author's initials whenever the author changes.
 */
using System;
using System.Linq;
using System.Windows.Media;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    public class ChatMessageViewModel : ObservableObject, IEventSubscriber
    {
        private ImageSource _img;
        private string _author;
        private string _initials;
        private DateTimeOffset _time;
        private string _text;

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        public ImageSource Img
        {
            get { return _img; }
            set { SetProperty(ref _img, value); }
        }

        public string Author
        {
            get { return _author; }
            set
            {
                SetProperty(ref _author, value);
                // Initials has no setter, so it is refreshed only here, after the author, and
                // passing its name sends the change notification under Initials.
                SetProperty(ref _initials, GetInitials(value), nameof(Initials));
            }
        }

        public DateTimeOffset Time
        {
            get { return _time; }
            set { SetProperty(ref _time, value); }
        }

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public string Initials => _initials;

        private static string GetInitials(string Name)
        {
            // Repeated spaces leave empty pieces, which are dropped; the first letters of at most
            // two words are then joined and uppercased, so "ada  lovelace byron" gives "AL".
            return new string(Name.Split(' ').Where(s => !string.IsNullOrEmpty(s)).Take(2).Select(v => v[0]).ToArray<char>()).ToUpper();
        }
    }
}

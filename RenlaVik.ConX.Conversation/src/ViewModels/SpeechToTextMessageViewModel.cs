/*
 * Holds one transcribed speech message for display: author picture, author name, time and text,
 * each stored through the base class's SetProperty. Setting the author also recomputes the
 * read-only initials, so the two stay in step.
 */
using System;
using System.Linq;
using System.Windows.Media;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    public class SpeechToTextMessageViewModel: ObservableObject, IEventSubscriber, IDisposable
    {
        #region Fields
        private ImageSource _img;
        private String _author;
        /// <summary>
        /// Written only by the Author setter, so it always matches the last author assigned.
        /// </summary>
        private String _initials;
        private DateTimeOffset _time;
        private String _text;
        #endregion

        #region IEventSubscriber
        public void SubscribeSelf()
        {
            
        }

        public void UnsubscribeSelf()
        {
            
        }
        #endregion

        #region Properties
        public ImageSource Img
        {
            get { return _img; }
            set { SetProperty(ref _img, value, "Img"); }
        }

        public string Author {
            get { return _author; }
            // The name is stored first, then initials derived from the same value under their own
            // property name.
            set { SetProperty(ref _author,value,"Author");
                SetProperty(ref _initials, GetInitials(value), "Initials");
            }
        }

        public DateTimeOffset Time
        {
            get { return _time; }
            set { SetProperty(ref _time, value, "Time"); }
        }

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, "Text"); }
        }

        public string Initials
        {
            get { return _initials; }
        }
        #endregion

        /// <summary>
        /// Splits on single spaces and drops the empty pieces that repeated spaces leave, then
        /// uppercases the first letter of the first two words, e.g. "ada  lovelace byron" gives
        /// "AL" and "cher" gives "C".
        /// </summary>
        private static String GetInitials(String Name)
        {
            return String.Concat(Name.Split(new[] {' '})
                        .Where(s => !String.IsNullOrEmpty(s))
                        .Take(2)
                        .Select(v => v[0])).ToUpper();
        }
    }
}

/*
 * Provides a star-rating control whose integer Value is clamped between Minimum and Maximum and
 * shown as one Star per point of Maximum, with a memo text for the chosen rating. Stars are built
 * only when the control loads, so the Maximum and Value in effect then decide how many stars exist
 * and which start lit. Hovering previews a rating, clicking sets Value, and clicking the current
 * value clears it to zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenlaVik.ConX.Assets.Controls
{
    /// <summary>
    /// Interaction logic for Rating.xaml
    /// </summary>
    public partial class Rating
    {
        /// <summary>
        /// Memo texts indexed by rating: index 0 means no rating and 1 to 5 are the star levels, so
        /// ratings of 6 or more have no entry and show empty text.
        /// </summary>
        private static readonly string[] StarMemos;

        static Rating()
        {
            StarMemos = new[]
            {
                Properties.Resources.RatingControl_NoRating_Text,
                Properties.Resources.RatingControl_Bad_Text,
                Properties.Resources.RatingControl_NotBad_Text,
                Properties.Resources.RatingControl_Good_Text,
                Properties.Resources.RatingControl_VeryGood_Text,
                Properties.Resources.RatingControl_Excellent_Text
            };
            // The coerce callback clamps each assigned value into Minimum..Maximum, and because
            // Maximum is checked last it wins if Minimum exceeds it; the changed callback raises
            // RatingChanged with the coerced value.
            ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(Rating),
                new FrameworkPropertyMetadata(0, (obj, e) => (obj as Rating)?.OnRatingChanged(),
                    (obj, value) =>
                    {
                        var rating = (Rating) obj;
                        var current = (int) value;
                        if (current < rating.Minimum)
                        {
                            current = rating.Minimum;
                        }
                        if (current > rating.Maximum)
                        {
                            current = rating.Maximum;
                        }
                        return current;
                    }));

            MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(Rating),
                new FrameworkPropertyMetadata(5));

            MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(Rating),
                new FrameworkPropertyMetadata(0));
        }

        public Rating()
        {
            InitializeComponent();

            // Stars are built on Loaded rather than here, so values set from markup after
            // construction are already applied.
            Loaded += Rating_Loaded;
        }

        public event EventHandler<RatingChangedEventArgs> RatingChanged;

        #region Dependency Properties

        /// <summary>
        /// Gets/Sets Value.
        /// </summary>
        public int Value
        {
            get { return (int) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int Maximum
        {
            get { return (int) GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int Minimum
        {
            get { return (int) GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty MaximumProperty;
        public static readonly DependencyProperty MinimumProperty;

        #endregion

        #region Events

        private void Rating_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeStars();
        }

        /// <summary>
        /// Undoes the hover preview by turning off stars below the one left and above Value, so the
        /// committed rating stays lit; with Value 2, leaving star 5 turns off stars 3 and 4.
        /// </summary>
        private void OnStarMouseLeave(object sender, MouseEventArgs e)
        {
            var star = (Star) sender;
            if (star.IsOn)
            {
                return;
            }

            var current = ((StarTag) star.Tag).Rate;
            foreach (Star item in stackPanelStars.Children)
            {
                var rating = ((StarTag) item.Tag).Rate;
                if (rating < current && rating > Value)
                {
                    item.State = StarState.Off;
                }
            }
        }

        /// <summary>
        /// Lights every star with a lower rate than the hovered one, leaving the hovered star's own
        /// state untouched; hovering a star that is already on does nothing.
        /// </summary>
        private void OnStarMouseEnter(object sender, MouseEventArgs e)
        {
            var star = (Star) sender;
            if (star.IsOn)
            {
                return;
            }

            var current = ((StarTag) star.Tag).Rate;
            foreach (Star item in stackPanelStars.Children)
            {
                var rating = ((StarTag) item.Tag).Rate;
                if (rating < current)
                {
                    item.State = StarState.On;
                }
            }
        }

        private void OnStarClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // Update stars state
            var newValue = ((StarTag) ((Star) sender).Tag).Rate;
            // Clicking the star equal to Value toggles the rating off, so every star goes dark and
            // Value becomes 0.
            var isSameValue = newValue == Value;
            foreach (Star starElem in stackPanelStars.Children)
            {
                var rating = ((StarTag) starElem.Tag).Rate;
                if (isSameValue)
                {
                    starElem.State = StarState.Off;
                }
                else if (rating <= newValue)
                {
                    starElem.State = StarState.On;
                }
                else if (rating > newValue)
                {
                    starElem.State = StarState.Off;
                }
            }

            // update the memo and value based on stars state
            var memoIndex = isSameValue ? 0 : newValue;
            // memoIndex also becomes the new Value: with Value 3, clicking star 4 lights stars 1
            // to 4, shows StarMemos[4] and sets Value 4, while clicking star 3 shows StarMemos[0]
            // and sets Value 0.
            selectedStarMemo.Content = memoIndex < StarMemos.Length ? StarMemos[memoIndex] : string.Empty;
            Value = memoIndex;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Holds a star's 1-based rate and memo in its Tag, which the mouse and click handlers read
        /// back.
        /// </summary>
        private class StarTag
        {
            public StarTag(int rate, string memo)
            {
                Memo = memo;
                Rate = rate;
            }

            public string Memo { get; }
            public int Rate { get; }
        }

        private void InitializeStars()
        {
            // Clearing first keeps a repeated Loaded event from adding a second set of stars.
            stackPanelStars.Children.Clear();
            for (var i = 0; i < Maximum; i++)
            {
                var star = new Star
                {
                    Tag = new StarTag(i + 1, i < StarMemos.Length ? StarMemos[i] : string.Empty),
                    State = i + 1 <= Value ? StarState.On : StarState.Off
                };
                star.Click += OnStarClick;
                star.MouseEnter += OnStarMouseEnter;
                star.MouseLeave += OnStarMouseLeave;
                stackPanelStars.Children.Insert(i, star);
            }

            // Value 0 or less shows the no-rating text, and a Value past the memo table, such as 6
            // with Maximum 7, shows empty text.
            selectedStarMemo.Content = Value <= 0
                ? Properties.Resources.RatingControl_NoRating_Text
                : Value < StarMemos.Length ? StarMemos[Value] : string.Empty;
        }

        private void OnRatingChanged()
        {
            RatingChanged?.Invoke(this, new RatingChangedEventArgs(Value));
        }

        #endregion
    }
}

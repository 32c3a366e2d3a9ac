using System;

namespace RenlaVik.ConX.Assets.Controls
{
    /// <summary>
    /// Raised by <see cref="Rating"/> when its Value changes; carries the new value.
    /// </summary>
    public class RatingChangedEventArgs : EventArgs
    {
        public RatingChangedEventArgs(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }
}

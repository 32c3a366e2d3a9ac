using System;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// A device's new level meter reading, as the engine measures it.
    /// </summary>
    public class MeteringChangedEventArgs : EventArgs
    {
        public double Value
        {
            get;
            internal set;
        }
    }
}

namespace RenlaVik.ConX.Assets.Controls
{
    /// <summary>
    /// Whether a star of the <see cref="Rating"/> control is lit.
    /// </summary>
    public enum StarState
    {
        Off,
        On
    }
}

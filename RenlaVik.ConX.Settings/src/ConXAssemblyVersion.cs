namespace RenlaVik.ConX
{
    /// <summary>
    /// Contains compile-time information about the version
    /// </summary>
    internal static class ConXAssemblyVersion
    {
        /// <summary>
        /// Representation of the assembly version as a number.
        /// </summary>
        internal const string StringValue = "6.2.0.64";
    }
}

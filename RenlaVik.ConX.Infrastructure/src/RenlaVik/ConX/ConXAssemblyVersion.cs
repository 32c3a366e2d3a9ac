namespace RenlaVik.ConX
{
    /// <summary>
    /// Defines the AssemblyVersion constant for internal use.
    /// </summary>
    internal static class ConXAssemblyVersion
    {
        /// <summary>
        /// The AssemblyVersion value of the current assembly.
        /// </summary>
        internal const string StringValue = "6.2.0.64";
    }
}

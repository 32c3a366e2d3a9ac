namespace RenlaVik.ConX
{
    /// <summary>
    /// Defines the AssemblyCopyright constant for internal use.
    /// </summary>
    internal static class ConXAssemblyCopyright
    {
        /// <summary>
        /// The AssemblyCopyright value of the current assembly.
        /// </summary>
        internal const string StringValue = "© Copyright 2018-2021 Sydenix LLC. All rights reserved.";
    }
}

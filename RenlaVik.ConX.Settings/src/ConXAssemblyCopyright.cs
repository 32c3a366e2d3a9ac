namespace RenlaVik.ConX
{
    /// <summary>
    /// Contains compile-time information about the copyright
    /// </summary>
    internal static class ConXAssemblyCopyright
    {
        /// <summary>
        /// Representation of the assembly copyright
        /// </summary>
        internal const string StringValue = "Â© Copyright 2018-2021 Sydenix LLC. All rights reserved.";
    }
}

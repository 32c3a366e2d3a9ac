namespace RenlaVik.ConX
{
    internal static class ConXAssemblyVersion
    {
        /// <summary>
        /// Four-part version string; keep it parseable as a Version.
        /// </summary>
        internal const string StringValue = "6.2.0.64";
    }

    internal static class ConXAssemblyCopyright
    {
        internal const string StringValue = "© Copyright 2018-2021 Sample Vendor Corp. All rights reserved.";
    }
}

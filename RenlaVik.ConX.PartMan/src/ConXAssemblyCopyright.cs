namespace RenlaVik.ConX
{
    internal static class ConXAssemblyCopyright
    {
        internal const string StringValue = "© Copyright 2018-2021 Example Vendor Corp. All rights reserved.";
    }
}

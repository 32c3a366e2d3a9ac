using System.Reflection;

// Assembly Information
[assembly: AssemblyCopyright("© Copyright 2018-2021 Northwind Media. All rights reserved.")]

namespace RenlaVik.ConX
{
    /// <summary>
    /// Holds the same text as the AssemblyCopyright attribute; keep both identical.
    /// </summary>
    internal static class ConXAssemblyCopyright
    {
        internal const string StringValue = "© Copyright 2018-2021 Northwind Media. All rights reserved.";
    }
}

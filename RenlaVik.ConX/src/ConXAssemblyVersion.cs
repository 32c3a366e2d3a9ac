/*
 * Sets the assembly and file version attributes and keeps the same version string as a constant.
 */
using System.Reflection;

// Assembly Information
[assembly: AssemblyVersion("6.2.0.64")]
[assembly: AssemblyFileVersion("6.2.0.64")]

namespace RenlaVik.ConX
{
    internal static class ConXAssemblyVersion
    {
        internal const string StringValue = "6.2.0.64";

    }
}

/*
 * Holds the assembly's four-part version string as a compile-time constant.
 */
namespace RenlaVik.ConX
{
    internal static class ConXAssemblyVersion
    {
        internal const string StringValue = @"6.2.0.64";
    }
}

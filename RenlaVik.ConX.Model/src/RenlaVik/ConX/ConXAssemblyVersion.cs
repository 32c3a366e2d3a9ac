/*
 * Holds the assembly version text as a compile-time string constant.
 */
namespace RenlaVik.ConX
{
    internal static class ConXAssemblyVersion
    {
        internal const string StringValue = "6.2.0.64";
    }
}

/*
 * Keeps the version number as a const string, which is inlined wherever it is used.
 */
namespace RenlaVik.ConX
{
	internal static class ConXAssemblyVersion
	{
		internal const string StringValue = "6.2.0.64";
	}
}

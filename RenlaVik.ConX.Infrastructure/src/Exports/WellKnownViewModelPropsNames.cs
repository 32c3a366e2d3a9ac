/*
 * Shell-prefixed key strings that match the five IProductInfo properties one for one. As const
 * values they are compiled into callers, so changing one requires those callers to be rebuilt.
 */
namespace RenlaVik.ConX.Infrastructure.Exports
{
    public static class WellKnownViewModelPropsNames
    {
        public const string ProductName                          = "Shell.ProductName";
        public const string ProductVersion                       = "Shell.ProductVersion";
        public const string Copyright                            = "Shell.Copyright";
        public const string CopyrightLong                        = "Shell.CopyrightLong";
        public const string Trademarks                           = "Shell.Trademarks";
    }
}

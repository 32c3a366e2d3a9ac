/*
 * Five read-write product strings, matched one for one by the Shell-prefixed keys in
 * WellKnownViewModelPropsNames.
 */
namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IProductInfo
    {
        string ProductName { get; set; }

        string ProductVersion { get; set; }

        string Copyright { get; set; }

        string CopyrightLong { get; set; }

        string Trademarks { get; set; }
    }
}

/*
 * An internal struct of two public strings; assignment copies both fields together.
 */
namespace RenlaVik.ConX.Infrastructure
{
    internal struct PercentSymbol
    {
        public string Percent;
        public string Symbol;
    }
}

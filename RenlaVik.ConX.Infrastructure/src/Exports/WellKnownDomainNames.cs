/*
 * A domain-name constant; const values are baked into referencing assemblies at compile time.
 */
namespace RenlaVik.ConX.Infrastructure.Exports
{
    public static class WellKnownDomainNames
    {
        public const string ConXMe                               = "meeting-service.example";
    }
}

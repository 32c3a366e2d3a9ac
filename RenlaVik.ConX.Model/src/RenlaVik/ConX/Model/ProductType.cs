/*
 * Byte-sized Windows product types: workstation is 1, domain controller 2 and server 3.
 */
namespace RenlaVik.ConX.Model
{
    public enum ProductType : byte
    {
        VER_NT_WORKSTATION = 1,
        VER_NT_DOMAIN_CONTROLLER = 2,
        VER_NT_SERVER = 3,
    }
}

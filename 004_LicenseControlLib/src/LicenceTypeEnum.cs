/*
 * License kinds; None is zero, so default values read as None.
 */
namespace LicenseControlLib
{
    public enum LicenceTypeEnum
    {
        None = 0,
        Production = 1,
        Homologation = 2
    }
}

/*
 * Classifies a licence as Production or Homologation, with None as default.
 */
namespace LicenseControl.DI
{
    public enum LicenceTypeEnum
    {
        None,
        Production,
        Homologation
    }
}

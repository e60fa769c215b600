/*
 * Which signature provider integration is used; None is 0, the unset default.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public enum SignProviderTypeEnum
    {
        None = 0,
        DocuSign = 1,
        InventSign = 2
    }
}

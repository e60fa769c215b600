/*
 * Provider environment, Developer or Production; None (0) is the unset default.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public enum SignProviderEnviromentEnum
    {
        None = 0,
        Developer = 1,
        Production = 2
    }
}

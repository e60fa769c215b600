/*
 * Declares one parameterless, void operation for importing contract web hooks.
 */
namespace ContractOne.DI.WebHook
{
    public interface IContractWebHookService
    {
        void ImportWebHook();
    }
}

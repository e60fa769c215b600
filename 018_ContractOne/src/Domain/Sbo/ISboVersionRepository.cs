/*
 * Declares a single read that returns a SAPVersion.
 */
namespace ContractOne.Domain.Sbo;

public interface ISboVersionRepository
{
    SAPVersion Get();
}

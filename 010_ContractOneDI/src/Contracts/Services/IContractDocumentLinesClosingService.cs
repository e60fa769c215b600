/*
 * Declares closing a contract's quotation lines, given the contract and a Setting.
 */
using ContractOne.DI.Settings;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractDocumentLinesClosingService
    {
        void CloseLinesOfQuotation(Contract contract, Setting setting);
    }
}

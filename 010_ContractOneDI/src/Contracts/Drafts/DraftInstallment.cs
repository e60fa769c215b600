/*
 * Installment subtype that adds no members and changes no behaviour.
 */
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftInstallment : Installment
    {
    }
}

/*
 * Combo-box entry for a contract. With Id 12, CardCode C1 and CardName Alpha, the Description is
 * "N° 12, C1 - Alpha", and DocTotal is carried along.
 */
using ContractOne.Domain.Contracts;

namespace ContractOne.Web.Models.ComboSelect
{
    public class ContractSelect : SelectCodeDescription
    {
        public decimal DocTotal { get; set; }
        public ContractSelect(Contract contract)
        {
            Id = contract.Id;
            Description = $"N° {contract.Id}, {contract.CardCode} - {contract.CardName}";
            DocTotal = contract.DocTotal;
        }
    }
}

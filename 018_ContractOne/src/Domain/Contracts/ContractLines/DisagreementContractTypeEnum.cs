/*
 * Contract dissolution kind, values 0 to 3: none, conclusion, Parcial, and total.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum DisagreementContractTypeEnum
{
    [Description("Nenhum")]
    None = 0,

    [Description("Conclusão")]
    Conclusion = 1,

    [Description("Parcial")]
    Parcial = 2,

    [Description("Total")]
    Total = 3
}

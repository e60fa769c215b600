/*
 * Installment release modes, simple or grouped, with explicit values 0 to 2 and Portuguese
 * Description labels.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.Billings
{
    public enum ReleaseInstallmentTypeEnum
    {
        [Description("Não Definido")]
        None = 0,
        [Description("Simples")]
        Simple = 1,
        [Description("Agrupado")]
        Grouped = 2
    }
}

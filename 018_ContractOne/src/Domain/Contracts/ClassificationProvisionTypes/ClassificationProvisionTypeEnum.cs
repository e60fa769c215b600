/*
 * Provision types valued 0 to 2: None, Centralized and Speayed, each with a Portuguese Description
 * label.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ClassificationProvisionTypes
{
    public enum ClassificationProvisionTypeEnum
    {
        [Description("Não informado")]
        None = 0,
        [Description("Centralizado")]
        Centralized = 1,
        [Description("Pulverizado")]
        Speayed = 2
    }
}

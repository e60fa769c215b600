/*
 * Names the two log actions; CreatedOrUpdated is 0, the default value of the enum.
 */
using System.ComponentModel;

namespace ContractOne.Domain.BaseLogEntities.Enums;

public enum BaseLogEntityAction
{
    [Description("Criação/Atualização")]
    CreatedOrUpdated = 0,

    [Description("Exclusão")]
    Removed = 1,
}

/*
 * Processing states of a claim, numbered 0 to 3 in order: not defined, awaiting processing,
 * processing, processed.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Common.Processing;

public enum ProcessClaimStatus
{
    [Description("Não Definido")]
    NotDefined = 0,

    [Description("Aguardando Processamento")]
    AwaitingProcessing = 1,

    [Description("Em Processamento")]
    Processing = 2,

    [Description("Processado")]
    Processed = 3
}

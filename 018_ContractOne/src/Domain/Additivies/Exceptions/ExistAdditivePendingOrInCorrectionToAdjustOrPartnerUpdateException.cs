/*
 * Signals a contract with an additive pending approval or correction for multiple adjustments or
 * partner change; the message names the contract id.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException: Exception
{
    public ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException(int contractId) 
        : base("Existe aditivo pendente de aprovação/correção para o processo de múltiplos ajustes ou alteração de PN vinculado ao contrato {0}.".i18n(contractId))
    { }
}

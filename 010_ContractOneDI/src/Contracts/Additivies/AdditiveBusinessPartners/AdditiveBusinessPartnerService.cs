/*
 * Loads, saves and validates the partner-change record of a contract additive. GetByAdditiveId
 * reads the records matching the additive id. Save stamps the additive id and then inserts or
 * updates according to the record's state. ValidateDocLinkedContract runs the contract checks in a
 * fixed order and throws the message of the first one that fails.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Additivies.AdditiveBusinessPartners
{
    /// <summary>
    /// Partner change data of an additive: one record per additive.
    /// </summary>
    public class AdditiveBusinessPartnerService : IAdditiveBusinessPartnerService
    {
        public AdditiveBusinessPartner GetByAdditiveId(int additiveId)
        {
            // When several rows share the additive id, the last one GetAll returns is used. When
            // none match, the result is null.
            return DBContractOne
                .GetAll<AdditiveBusinessPartner>(new KeyValuePair<string, object>(AdditiveBusinessPartner.FieldsName.ContractAdditiveId, additiveId))
                .LastOrDefault();
        }

        public void Save(AdditiveBusinessPartner additiveBusinessPartner, ContractAdditive additive)
        {
            // The additive must already carry its Id, since that value is copied here before any
            // write.
            additiveBusinessPartner.ContractAdditiveId = additive.Id;

            // A record in any state other than New or Modified is not written.
            if (additiveBusinessPartner.StateRecord == eState.New)
                additiveBusinessPartner.Add();
            else if (additiveBusinessPartner.StateRecord == eState.Modified)
                additiveBusinessPartner.Update();
        }

        /// <summary>
        /// Throws on the first blocking condition: the contract must be active, with no advance,
        /// measurement in billing, termination or other additive pending.
        /// </summary>
        public void ValidateDocLinkedContract(int contractId, int additiveId)
        {
            Contract contract = DBContractOne.GetByKey<Contract>(contractId, LanguageExtension.i18n("Contrato"));

            if (!contract.IsActived())
                throw new Exception(LanguageExtension.i18n("Contrato não está ativo."));

            if (new ContractDownPaymentQueryService().ExistAnyPendingOrApproved(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de adiantamento: Existe adiantamento pendente de aprovação ou aprovado."));

            // One MeasurementQuerys instance serves both measurement checks.
            var measurementQuerys = new MeasurementQuerys();
            if (measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de faturamento/provisionamento: Existe medição pendente de aprovação/correção, aprovada ou liberada para faturamento."));

            if (measurementQuerys.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de faturamento/provisionamento: Existe medição liberada para faturamento."));

            if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de distrato."));

            // Only pending additives of these five types block the change, and the current
            // additiveId is passed along to the query.
            var typesToValidate = new List<ContractAdditiveTypeEnum>() { ContractAdditiveTypeEnum.Readjust, ContractAdditiveTypeEnum.DateConclusion, ContractAdditiveTypeEnum.ReactivationAdditive, ContractAdditiveTypeEnum.MultipleAdjustments, ContractAdditiveTypeEnum.BusinessPartnerChange };
            if (new ContractAdditiveQueryService().ExistAdditivePendingBy(typesToValidate, contractId, additiveId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de aditivo: Existe aditivo pendente de aprovação/correção."));

            // Only consumer contracts also run CheckPendingLinkedDocument. It is the last check,
            // reached only after all the others pass.
            if (contract.IsConstumerContract())
                contract.CheckPendingLinkedDocument();
        }
    }
}

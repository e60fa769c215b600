/*
 * Filter for reading beneficiary provision distributions, passed whole to
 * IBeneficiaryProvisionDistributionRepository.GetDistributions. It narrows by contract, contract
 * line, company database, classification, effective date range, measurement id and status.
 */
using System;
using ContractOne.DI.Contracts;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    public interface IBeneficiaryProvisionDistributionFilter
    {
        int ContractLineId { get; set; }

        string CompanyDb { get; set; }

        ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get; set; }

        int ContractId { get; set; }

        /// <summary>
        /// EffDateInitial and EffDateFinal are plain DateTime, not nullable, so an unset bound
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        DateTime EffDateInitial { get; set; }

        DateTime EffDateFinal { get; set; }

        int BenefProvMeasurementId { get; set; }
        BeneficiaryProvisionStatusEnum BeneficiaryProvisionStatusEnum { get; set; }
        
        /// <summary>
        /// Verifica se pode provisionar as medições que estão parcialmente provisionadas
        /// </summary>
        public bool IsMsrPartialAllowedProvisioned();
    }
}

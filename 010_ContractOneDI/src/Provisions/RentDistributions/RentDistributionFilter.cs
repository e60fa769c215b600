/*
 * Carries the criteria for selecting rent distributions: company database, provision type,
 * contract, effective date range, rent measurement and an optional status. One constructor sets
 * them all, and every property stays settable afterwards.
 */
using System;
using ContractOne.DI.Provisions.RentMeasurements;
using Obberel.Framework;
namespace ContractOne.DI.Provisions.RentDistributions
{
    public class RentDistributionFilter
    {
        /// <summary>
        /// rentMeasurementStatus defaults to None, so callers that omit it get a filter whose
        /// IsRentMsrPartialAllowedProvisioned returns false.
        /// </summary>
        public RentDistributionFilter(string companyDb, Contracts.ClassificationProvisionTypeEnum classificationProvisionTypeEnum, int contractId, DateTime effDateInitial, DateTime effDateFinal, int rentMeasurementId, RentMeasurementStatusEnum rentMeasurementStatus = RentMeasurementStatusEnum.None)
        {
            CompanyDb = companyDb;
            ClassificationProvisionTypeEnum = classificationProvisionTypeEnum; ;
            ContractId = contractId;
            EffDateInitial = effDateInitial;
            EffDateFinal = effDateFinal;
            RentMeasurementId = rentMeasurementId;
            RentMeasurementStatusEnum = rentMeasurementStatus;
        }
        public string CompanyDb { get; set; }
        public Contracts.ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get; set; }
        public int ContractId { get; set; }
        public DateTime EffDateInitial { get; set; }
        public DateTime EffDateFinal { get; set; }
        public int RentMeasurementId { get; set; }
        public RentMeasurementStatusEnum RentMeasurementStatusEnum { get; set; }
        /// <summary>
        /// True only when the status property equals PartialAllowedProvisioned.
        /// </summary>
        public bool IsRentMsrPartialAllowedProvisioned() => RentMeasurementStatusEnum.PartialAllowedProvisioned.Equals(RentMeasurementStatusEnum);
    }
}

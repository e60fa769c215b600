using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Settings.ClassificationsUsers;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Filter set of the approval lists (down payments, guarantees, measurements, disagreements,
    /// additives, contract modifications): search fields, the status of the tab and the user's
    /// classification restrictions, with the classification service that joins them to a query.
    /// </summary>
    public class FiltersContractApproval
    {
        public IClassificationService ClassificationService { get; set; }
        public int StatusId { get; set; }
        public string SerchValue { get; set; }
        public int CompanyId { get; set; }
        public string PrjCode { get; set; }
        public int ContractId { get; set; }
        public bool RestrictApprovalByClassification { get; set; }
        public bool RestrictContractByClassification { get; set; }
        public bool RestrictAdditiveByClassification { get; set; }
        public bool RestrictDownPaymentByClassification { get; set; }
        public bool RestrictMeasurementByClassification { get; set; }
        public bool RestrictDisagreementByClassification { get; set; }
        public bool RestrictGuaranteeByClassification { get; set; }
        public bool RestrictCntModificationByClassification { get; set; }

        /// <summary>
        /// Copies every restriction flag of the user's settings.
        /// </summary>
        public void FillRestrictClassificationParams(ClassificationUserRestrictAccess restrictAccess)
        {
            RestrictApprovalByClassification = restrictAccess.RestrictApprovalByClassification;
            RestrictContractByClassification = restrictAccess.RestrictContractByClassification;
            RestrictAdditiveByClassification = restrictAccess.RestrictAdditiveByClassification;
            RestrictDownPaymentByClassification = restrictAccess.RestrictDownPaymentByClassification;
            RestrictMeasurementByClassification = restrictAccess.RestrictMeasurementByClassification;
            RestrictDisagreementByClassification = restrictAccess.RestrictDisagreementByClassification;
            RestrictGuaranteeByClassification = restrictAccess.RestrictGuaranteeByClassification;
            RestrictCntModificationByClassification = restrictAccess.RestrictCntModificationByClassification;
        }
    }
}

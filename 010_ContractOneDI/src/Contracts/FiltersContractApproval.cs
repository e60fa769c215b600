using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Settings.ClassificationsUsers;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// The contract approval list filter of ContractOne.Domain, with the add-on's classification service, whose
    /// AddJoinRestrictAccessByClassification the query services call on the contract adapter, and the add-on's
    /// restriction settings.
    /// </summary>
    public class FiltersContractApproval : ContractOne.Domain.Helper.FiltersContractApproval
    {
        public new IClassificationService ClassificationService { get; set; }

        /// <summary>
        /// Copies every restriction flag from the add-on's settings row.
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

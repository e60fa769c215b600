/*
 * Carries the search criteria for contract approval queries, such as status, search text, company,
 * project code and contract. It also holds one flag per document kind saying whether access is
 * restricted by classification. Each flag stays false until FillRestrictClassificationParams
 * copies all eight from a ClassificationUserRestrictAccess.
 */
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Services.Classifications;

namespace ContractOne.Domain.Helper
{
    public class FiltersContractApproval
    {
        /// <summary>
        /// A service reference carried alongside the criteria; nothing in this class calls it.
        /// </summary>
        public IClassificationService ClassificationService { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// Free-text search term; this class does no trimming or escaping.
        /// </summary>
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
        /// Each flag is overwritten, not combined with its current value. A null restrictAccess
        /// fails on the first property read.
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

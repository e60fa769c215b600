/*
 * Nine independent flags, one per area such as approval, contract or measurement, each telling
 * whether that area is restricted by classification; each defaults to false when unset.
 */
namespace ContractOne.Domain.Classifications
{
    public class ClassificationUserRestrictAccess
    {        
        public bool RestrictAccessByClassification { get; set; }        
        public bool RestrictApprovalByClassification { get; set; }
        public bool RestrictContractByClassification { get; set; }
        public bool RestrictAdditiveByClassification { get; set; }
        public bool RestrictDownPaymentByClassification { get; set; }
        public bool RestrictMeasurementByClassification { get; set; }
        public bool RestrictDisagreementByClassification { get; set; }
        public bool RestrictGuaranteeByClassification { get; set; }
        public bool RestrictCntModificationByClassification { get; set; }
    }
}

/*
 * Plain data holder of on/off switches, one boolean per contract attribute, such as status,
 * customer names, dates, totals, costing codes, project and approver. It has no logic or
 * constructor, so every flag starts false until a caller sets it.
 */
namespace ContractOne.Domain.Contracts
{
    /// <summary>
    /// Each property carries only true or false for the contract attribute it is named after, never
    /// that attribute's value, and a flag nobody sets stays false.
    /// </summary>
    public class ContractFiltersViewModel
    {
        public bool Id { get; set; }

        public bool ContractStatusId { get; set; }

        public bool CardName { get; set; }

        public bool DocTotal { get; set; }

        public bool AlternateNumber { get; set; }

        public bool ClassificationId { get; set; }

        public bool ContractTypeId { get; set; }

        public bool CompanyId { get; set; }

        public bool CardFName { get; set; }

        public bool DateStart { get; set; }

        public bool DateEnd { get; set; }

        public bool DateConclusion { get; set; }

        public bool MeasurementTotal { get; set; }

        public bool Balance { get; set; }

        public bool AdditiveTotal { get; set; }

        public bool TaxTotal { get; set; }

        public bool Comments { get; set; }

        public bool EngineerId { get; set; }

        public bool OCRCode { get; set; }

        public bool OCRCode2 { get; set; }

        public bool OCRCode3 { get; set; }

        public bool OCRCode4 { get; set; }

        public bool OCRCode5 { get; set; }

        public bool DateAdd { get; set; }

        public bool ProjectId { get; set; }

        public bool ApprovalBy { get; set; }
    }
}

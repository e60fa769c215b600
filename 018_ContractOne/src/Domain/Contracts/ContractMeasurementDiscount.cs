/*
 * Links a contract and project to up to five cost center codes; ContractMeasurementDiscountService
 * rejects an empty OcrCode when adding one.
 */
namespace ContractOne.Domain.Contracts
{
    public class ContractMeasurementDiscount
    {
        public int Id { get; set; }

        public int ContractId { get; set; }
        
        public string ProjectId { get; set; }
        
        public string OcrCode { get; set; }
        
        public string OcrCode2 { get; set; }
        
        public string OcrCode3 { get; set; }
        
        public string OcrCode4 { get; set; }
        
        public string OcrCode5 { get; set; }
    }
}

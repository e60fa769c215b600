/*
 * Holds the criteria for selecting extra-cost rows: a contract id, a start and end date, a
 * date-type string and a status, all set by the constructor and open to change afterwards.
 */
namespace ContractOne.DI.ProductExtraCosts
{
    using System;

    public class ProductExtraCostFilter
    {
        public ProductExtraCostFilter( int contractId, DateTime startDate, DateTime endDate, string dateType, ProductExtraCostStatusEnum status )
        {
            ContractId = contractId;
            StartDate = startDate;
            EndDate = endDate;
            DateType = dateType;
            Status = status;
        }

        public int ContractId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string DateType { get; set; }
        public ProductExtraCostStatusEnum Status { get; set; }
    }
}

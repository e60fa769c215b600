/*
 * Records one product sale. It holds the contract, date and value, the measurement and its line,
 * and a status. It also stores the creator, source, document entry, fantasy name, revenue type and
 * number of transactions.
 */
using System;

namespace ContractOne.Domain.BusinessOne.ProductSaleReports
{
    public class ProductSaleReport
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public DateTime SaleDate { get; set; }
        public decimal SaleValue { get; set; }
        public int MeasurementId { get; set; }
        public int MeasurementLineId { get; set; }
        public int Status { get; set; }
        public DateTime CreateDate { get; set; }
        public string UserName { get; set; }  
        public int Source { get; set; }
        public int DocEntryId { get; set; }
        public string FantasyName { get; set; }
        public int RevenueTypeId { get; set; }
        public int TransactionsNumber { get; set; }
        
    }
}

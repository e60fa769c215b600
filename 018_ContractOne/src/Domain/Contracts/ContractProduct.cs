/*
 * Links a contract to an undertaking and a product unit, identified by both ProductUnitId and
 * ProductUnitCode, with a creation timestamp.
 */
using System;

namespace ContractOne.Domain.Contracts
{    
    public class ContractProduct
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public int UndertakingId { get; set; }
        public int ProductUnitId { get; set; }
        public string ProductUnitCode { get; set; }
        public DateTime CreateDate { get; set; }

        public ContractProduct()
        { 
        }
    }
}

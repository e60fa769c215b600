/*
 * Links a contract to a sales order on a date. Validate has no rules and always returns an empty
 * collection.
 */
using ContractOne.Domain.Exeptions;
using System;

namespace ContractOne.Domain.Contracts.ContractLineDeliverys
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractLineDelivery
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public DateTime Date { get; set; }
        public int SalesOrderId { get; set; }

        public Exceptions Validate()
        {
            return new Exceptions();
        }
    }
}

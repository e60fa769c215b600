/*
 * Maps one IV_C1_ContractLineDelivery row linking a contract, a date and a sales order. DocStatus
 * is not a column, so LinqToDB neither loads nor saves it.
 */
namespace ContractOne.Domain.Contracts.ContractLineDeliveries;

using System;
using LinqToDB.Mapping;

[Table(Name = "IV_C1_ContractLineDelivery")]
public class ContractLineDelivery
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public DateTime Date { get; set; }
    [Column] public int SalesOrderId { get; set; }
    [NotColumn] public string DocStatus { get; set; }
}

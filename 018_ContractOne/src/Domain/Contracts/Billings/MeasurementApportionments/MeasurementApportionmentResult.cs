/*
 * Carries LinqToDB-mapped result rows that link an apportionment to its contract, measurement,
 * installment, contract line and sales order document, along with a status identifier. Id is the
 * identity key.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Billings.MeasurementApportionments;

public class MeasurementApportionmentResult
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int ContractId { get; set; }

    [Column]
    public int MeasurementId { get; set; }

    [Column]
    public int StatusId { get; set; }

    [Column]
    public int InstallmentId { get; set; }

    [Column]
    public int ContractLineId { get; set; }

    [Column]
    public int SalesOrderDocEntry { get; set; }

    [Column]
    public int DocEntry { get; set; }
}

/*
 * Maps a row that links a product unit, by both id and code, to a contract, an undertaking and a
 * contract-undertaking row. The database assigns the identity key, and the row keeps a creation
 * date.
 */
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Contracts.ContractProducts;

[Table(Name = @"IV_C1_ContractProduct")]
public class ContractProduct
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractUndertakingId { get; set; }
    [Column] public int UndertakingId { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public int ProductUnitId { get; set; }
    [Column] public string ProductUnitCode { get; set; }
    [Column] public DateTime CreateDate { get; set; }
}

/*
 * Maps one quoted value of a financial index on a given date. The index and the quotation type are
 * stored as ints, together with a decimal-place count, under a database-generated identity key.
 */
using System;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.FinancialIndexes;

[Table(Name = @"IV_C1_FinancialIndexQuotation")]
public class FinancialIndexQuotation
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int ID { get; set; }

    [Column] public DateTime DateCreate { get; set; }

    [Column] public int FinancialIndex { get; set; }

    [Column] public DateTime DateQotation { get; set; }

    [Column] public decimal AmountIndex { get; set; }

    [Column] public int QuotationType { get; set; }

    [Column] public int DecimalPlacesIndex { get; set; }
}

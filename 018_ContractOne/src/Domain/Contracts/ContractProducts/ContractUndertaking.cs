/*
 * Maps a row linking a contract to an undertaking with a distribution percentage. It also holds an
 * in-memory list of that row's ContractProducts.
 */
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractProducts;

[Table(Name = @"IV_C1_ContractUndertaking")]
public class ContractUndertaking
{
    /// <summary>
    /// Starting with an empty list lets callers add products without a null check.
    /// </summary>
    public ContractUndertaking()
    {
        ContractProducts = new List<ContractProduct>();
    }

    /// <summary>
    /// This property has no Column attribute, so LinqToDB neither reads nor writes it, and callers
    /// must fill it themselves.
    /// </summary>
    public List<ContractProduct> ContractProducts { get; set; }

    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public int UndertakingId { get; set; }
    [Column] public string UndertakingCode { get; set; }
    [Column] public decimal DistributionPrct { get; set; }
}

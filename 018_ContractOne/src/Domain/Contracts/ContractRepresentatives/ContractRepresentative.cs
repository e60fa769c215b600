using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.ContractRepresentatives;

/// <summary>
/// Main marks the principal representative among the rows for a contract.
/// </summary>
[Table(Name = @"IV_C1_ContractRepresentative")]
public class ContractRepresentative
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public string CardCode { get; set; }
    [Column] public string CardName { get; set; }
    [Column] public bool Main { get; set; }

    /// <summary>
    /// A representative has no checks of its own: an empty list of messages.
    /// </summary>
    public Exeptions.Exceptions Validate() => new Exeptions.Exceptions();
}

/*
 * LinqToDB maps this row to IV_C1_TaxModelUser. It links a company and usage to a sequence code.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.TaxModelUsers;

[Table("IV_C1_TaxModelUser")]
public class TaxModelUser
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int CompanyId { get; set; }

    [Column]
    public int SapUseId { get; set; }


    [Column]
    public short SeqCode { get; set; }

    /// <summary>
    /// With NotColumn, LinqToDB neither reads nor writes this or SeqDesc, so both stay null unless
    /// code sets them.
    /// </summary>
    [NotColumn]
    public string? SapUseDesc { get; set; }

    [NotColumn]
    public string? SeqDesc { get; set; }
}

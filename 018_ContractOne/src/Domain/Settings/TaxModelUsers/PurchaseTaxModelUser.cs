/*
 * LinqToDB maps this row to IV_C1_PurchaseTaxModelUser. It links a company and usage to a
 * sequence, with optional display names.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.TaxModelUsers;

[Table("IV_C1_PurchaseTaxModelUser")]
public class PurchaseTaxModelUser
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int CompanyId { get; set; }

    [Column]
    public int SapUseId { get; set; }

    [Column]
    public string? SapUseName { get; set; }

    [Column]
    public short SeqCode { get; set; }

    [Column]
    public string? SeqName { get; set; }

    /// <summary>
    /// Throws a plain Exception with a localized text. SapUseId zero is rejected only while
    /// Verify.IsBrCompany returns true. SeqCode zero is always rejected.
    /// </summary>
    public void Validate()
    {
        if (SapUseId == 0 && Verify.IsBrCompany())
            throw new Exception(LanguageExtension.i18n("Utilização não pode ser nula!"));

        if (SeqCode == 0)
            throw new Exception(LanguageExtension.i18n("Sequência não pode ser nula!"));
    }
}

/*
 * Holds the input for copying approval patterns from a source company to a new effective date: the
 * company's id, its display name and the date, kept as adapter fields. Validate checks that a
 * company was chosen and that the date is valid before the copy is used.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Approvals;

public class ApprovalPatternCopy : TableAdapter
{
    private readonly TableAdapterField m_CompanySourceId = new(FieldsName.CompanySourceId, FieldsDescription.CompanySourceId, DbType.Int32);
    private readonly TableAdapterField m_CompanySourceName = new(FieldsName.CompanySourceName, FieldsDescription.CompanySourceName, 200);
    private readonly TableAdapterField m_NewEffectiveDate = new(FieldsName.NewEffectiveDate, FieldsDescription.NewEffectiveDate, DbType.DateTime);

    /// <summary>
    /// Overridden with an empty body, so Create does nothing for this adapter.
    /// </summary>
    public override void Create()
    {
    }

    public struct FieldsName
    {
        #region

        public static readonly string CompanySourceId = "CompanySourceId";
        public static readonly string CompanySourceName = "CompanySourceName";
        public static readonly string NewEffectiveDate = "NewEffectiveDate";

        #endregion
    }

    public struct FieldsDescription
    {
        #region

        public static readonly string CompanySourceId = LanguageExtension.i18n("Código Empresa");
        public static readonly string CompanySourceName = LanguageExtension.i18n("Empresa");
        public static readonly string NewEffectiveDate = LanguageExtension.i18n("Nova Vigência");

        #endregion
    }

    public int CompanySourceId
    {
        get { return m_CompanySourceId.GetInt32(); }
        set { m_CompanySourceId.Value = value; }
    }

    public string CompanySourceName
    {
        get { return m_CompanySourceName.GetString(); }
        set { m_CompanySourceName.Value = value; }
    }

    public DateTime NewEffectiveDate
    {
        get { return m_NewEffectiveDate.GetDateTime(); }
        set { m_NewEffectiveDate.Value = value; }
    }

    /// <summary>
    /// A CompanySourceId of zero counts as no company selected. The date check comes second, and
    /// its message names the company by CompanySourceName.
    /// </summary>
    public void Validate()
    {
        decimal zero = decimal.Zero;
        if (zero.Equals((decimal)CompanySourceId))
            throw new Exception(LanguageExtension.i18n("Empresa não informada"));

        if (!Verify.IsValidDate(NewEffectiveDate))
            throw new Exception(LanguageExtension.i18n("Data de vigência inválida para a empresa [{0}]", CompanySourceName));
    }
}

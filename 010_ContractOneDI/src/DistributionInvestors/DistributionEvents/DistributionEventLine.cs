/*
 * Maps one row of the DistributionEventLine table onto typed properties through the TableAdapter
 * base class. Each column is a private TableAdapterField built from a name in FieldsName and a
 * localized label in FieldsDescription. Every public property reads through that field's typed
 * getter and writes by assigning the field's Value. The status and origin columns are each exposed
 * twice over the same field, once as a raw int and once as an enum. Adding and updating both pass
 * through one pre-save handler.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents;


[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pendente>")]

public class DistributionEventLine : TableAdapter
{

    /// <summary>
    /// Passes Definition.TableName and false to the base class. The handler is attached here, so
    /// every instance carries it, copies included.
    /// </summary>
    public DistributionEventLine() : base(Definition.TableName, false)
    {

        // Add and update share one handler, so any check placed in it runs for both new and
        // existing rows.
        OnBeforeAdd += DistributionEventLine_OnBeforeSave;
        OnBeforeUpdate += DistributionEventLine_OnBeforeSave;
    }
    private void DistributionEventLine_OnBeforeSave(object? sender, TableAdapterEventArgs e)
    {
    }
    /// <summary>
    /// Chains to the parameterless constructor first, so the table name and handlers are in place
    /// before the values of pDistributionEventLine are copied in.
    /// </summary>
    public DistributionEventLine(DistributionEventLine pDistributionEventLine) : this()
    {
        base.CopyBy(pDistributionEventLine);
    }

    #region Campos

    /// <summary>
    /// Id is the only Int32 column given the extra 11, 0, true, true arguments; the other Int32
    /// columns use the three-argument form.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_DistributionEventId = new(FieldsName.DistributionEventId, FieldsDescription.DistributionEventId, DbType.Int32);
    private readonly TableAdapterField m_LineStatus = new(FieldsName.LineStatus, FieldsDescription.LineStatus, DbType.Int32);
    private readonly TableAdapterField m_LineOrigin = new(FieldsName.LineOrigin, FieldsDescription.LineOrigin, DbType.Int32);
    private readonly TableAdapterField m_DistributionReleaseTypeId = new(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
    private readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
    private readonly TableAdapterField m_Installment = new(FieldsName.Installment, FieldsDescription.Installment, DbType.Int32);
    private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_ContractLineId = new(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_ReferenceDate = new(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.Date);
    /// <summary>
    /// LineValue is the only decimal column, and it passes 13 and 6 after its DbType.
    /// </summary>
    private readonly TableAdapterField m_LineValue = new(FieldsName.LineValue, FieldsDescription.LineValue, DbType.Decimal, 13, 6);
    private readonly TableAdapterField m_LineDate = new(FieldsName.LineDate, FieldsDescription.LineDate, DbType.DateTime);
    /// <summary>
    /// The two text columns use the overload without a DbType, taking 50 and 500 in its place.
    /// </summary>
    private readonly TableAdapterField m_LineUser = new(FieldsName.LineUser, FieldsDescription.LineUser, 50);
    private readonly TableAdapterField m_LineObservation = new(FieldsName.LineObservation, FieldsDescription.LineObservation, 500);

    public struct Definition
    {
        /// <summary>
        /// Being static readonly, the name is computed once, when Definition is first used.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("DistributionEventLine");
    }

    public struct FieldsName
    {
        /// <summary>
        /// Each column name matches its property name. These strings are the first argument of each
        /// TableAdapterField above, so renaming one here changes what that field is called.
        /// </summary>
        public static readonly string Id = "Id";
        public static readonly string DistributionEventId = "DistributionEventId";
        public static readonly string LineStatus = "LineStatus";
        public static readonly string LineOrigin = "LineOrigin";
        public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
        public static readonly string UndertakingId = "UndertakingId";
        public static readonly string Installment = "Installment";
        public static readonly string ContractId = "ContractId";
        public static readonly string ContractLineId = "ContractLineId";
        public static readonly string ReferenceDate = "ReferenceDate";
        public static readonly string LineValue = "LineValue";
        public static readonly string LineDate = "LineDate";
        public static readonly string LineUser = "LineUser";
        public static readonly string LineObservation = "LineObservation";
    }

    public struct FieldsDescription
    {
        /// <summary>
        /// Each label runs through LanguageExtension.i18n only once, when FieldsDescription is
        /// first used, so a later language change does not refresh it.
        /// </summary>
        public static readonly string Id = LanguageExtension.i18n("Código");
        public static readonly string DistributionEventId = LanguageExtension.i18n("Evento Codigo");
        public static readonly string LineStatus = LanguageExtension.i18n("Status");
        public static readonly string LineOrigin = LanguageExtension.i18n("Origem");
        public static readonly string DistributionReleaseTypeId = LanguageExtension.i18n("Tipo de Lançamento");
        public static readonly string UndertakingId = LanguageExtension.i18n("Empreendimento");
        public static readonly string Installment = LanguageExtension.i18n("Parcela");
        public static readonly string ContractId = LanguageExtension.i18n("Nº Contrato");
        public static readonly string ContractLineId = LanguageExtension.i18n("Linha Contrato");
        public static readonly string ReferenceDate = LanguageExtension.i18n("Data Referência");
        public static readonly string LineValue = LanguageExtension.i18n("Valor Parcela");
        public static readonly string LineDate = LanguageExtension.i18n("Data Evento");
        public static readonly string LineUser = LanguageExtension.i18n("Usuário");
        public static readonly string LineObservation = LanguageExtension.i18n("Observação");
    }

    #endregion

    #region Propriedades

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int DistributionEventId
    {
        get => m_DistributionEventId.GetInt32();
        set => m_DistributionEventId.Value = value;
    }

    public int LineStatus
    {
        get => m_LineStatus.GetInt32();
        set => m_LineStatus.Value = value;
    }

    /// <summary>
    /// Shares m_LineStatus with LineStatus, so setting either one changes both. The cast does not
    /// check the stored int: a value with no matching member, such as 99, reads back as
    /// (DistributionEventStatusEnum)99.
    /// </summary>
    public DistributionEventStatusEnum LineStatusEnum
    {
        get => (DistributionEventStatusEnum)m_LineStatus.GetInt32();
        set => m_LineStatus.Value = (int)value;
    }

    public int LineOrigin
    {
        get => m_LineOrigin.GetInt32();
        set => m_LineOrigin.Value = value;
    }

    /// <summary>
    /// A second view over m_LineOrigin, typed as DistributionEventOriginEnum, with the same
    /// unchecked cast as LineStatusEnum.
    /// </summary>
    public DistributionEventOriginEnum OriginEnum
    {
        get => (DistributionEventOriginEnum)m_LineOrigin.GetInt32();
        set => m_LineOrigin.Value = (int)value;
    }

    public int DistributionReleaseTypeId
    {
        get => m_DistributionReleaseTypeId.GetInt32();
        set => m_DistributionReleaseTypeId.Value = value;
    }

    public int UndertakingId
    {
        get => m_UndertakingId.GetInt32();
        set => m_UndertakingId.Value = value;
    }

    public int Installment
    {
        get => m_Installment.GetInt32();
        set => m_Installment.Value = value;
    }

    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public int ContractLineId
    {
        get => m_ContractLineId.GetInt32();
        set => m_ContractLineId.Value = value;
    }

    /// <summary>
    /// Backed by a Date column, while LineDate uses DateTime; both are read back as DateTime
    /// through GetDateTime.
    /// </summary>
    public DateTime ReferenceDate
    {
        get => m_ReferenceDate.GetDateTime();
        set => m_ReferenceDate.Value = value;
    }

    public decimal LineValue
    {
        get => m_LineValue.GetDecimal();
        set => m_LineValue.Value = value;
    }

    public DateTime LineDate
    {
        get => m_LineDate.GetDateTime();
        set => m_LineDate.Value = value;
    }

    public string LineUser
    {
        get => m_LineUser.GetString();
        set => m_LineUser.Value = value;
    }

    public string LineObservation
    {
        get => m_LineObservation.GetString();
        set => m_LineObservation.Value = value;
    }
    #endregion
}

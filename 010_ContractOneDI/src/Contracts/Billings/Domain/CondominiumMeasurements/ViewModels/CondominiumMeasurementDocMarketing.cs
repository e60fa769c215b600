/*
 * Holds one row that joins a condominium measurement to its contract, its order and invoice
 * documents, and a business place. Each column lives in a TableAdapterField built from a name in
 * FieldsName, a label from FieldsDescription and either a DbType or a number. Each public property
 * reads through a typed getter on its field and writes through that field's Value, so the field
 * objects are the only storage. The enum-typed properties are casts over the same integer columns.
 * The interface methods report DocTotal, and the Is* predicates compare stored integers against
 * single enum members.
 */
using System;
using System.Data;
using ContractOne.DI.Contracts.Billings.Interfaces;
using Obberel.DI;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;

/// <summary>
/// Both total interfaces are answered from the one DocTotal column, which is kept apart from
/// CondominiumMeasurementDocTotal, CondominiumMeasurementOrderDocTotal and
/// CondominiumMeasurementInvoiceDocTotal. No interface method here reads those three, so a caller
/// that needs the order or invoice amount must read those properties directly.
/// </summary>
public class CondominiumMeasurementDocMarketing : TableAdapter, IDocumentTotal, IDocumentTotalToAllow
{
    #region Fields Name

    /// <summary>
    /// Column names as plain strings, each passed as the first constructor argument of the matching
    /// m_ field below. Editing an entry changes the name that field carries, while the property and
    /// the FieldsDescription label keep their old names.
    /// </summary>
    public struct FieldsName
    {
        /// <summary>
        /// DocTotal is a separate column from CondominiumMeasurementDocTotal further down, and only
        /// this one is returned by GetDocumentTotal and GetDocTotalToAllow.
        /// </summary>
        public static readonly string DocTotal = "DocTotal";
        public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
        public static readonly string ContractId = "ContractId";
        public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
        public static readonly string MeasurementId = "MeasurementId";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
        public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
        public static readonly string CondominiumMeasurementDueDate = "CondominiumMeasurementDueDate";
        public static readonly string CondominiumMeasurementDocTotal = "CondominiumMeasurementDocTotal";
        public static readonly string CondominiumMeasurementStatus = "CondominiumMeasurementStatus";
        /// <summary>
        /// The Order group starting here and the Invoice group starting at
        /// CondominiumMeasurementInvoiceId hold the same six kinds of column (id, card code, card
        /// name, date added, doc entry, doc status, total), told apart only by the Order or Invoice
        /// infix.
        /// </summary>
        public static readonly string CondominiumMeasurementOrderId = "CondominiumMeasurementOrderId";
        public static readonly string CondominiumMeasurementOrderCardCode = "CondominiumMeasurementOrderCardCode";
        public static readonly string CondominiumMeasurementOrderCardName = "CondominiumMeasurementOrderCardName";
        public static readonly string CondominiumMeasurementOrderDateAdd = "CondominiumMeasurementOrderDateAdd";
        public static readonly string CondominiumMeasurementOrderDocEntry = "CondominiumMeasurementOrderDocEntry";
        public static readonly string CondominiumMeasurementOrderDocStatus = "CondominiumMeasurementOrderDocStatus";
        public static readonly string CondominiumMeasurementOrderDocTotal = "CondominiumMeasurementOrderDocTotal";
        public static readonly string CondominiumMeasurementInvoiceId = "CondominiumMeasurementInvoiceId";
        public static readonly string CondominiumMeasurementInvoiceCardCode = "CondominiumMeasurementInvoiceCardCode";

        public static readonly string CondominiumMeasurementInvoiceCardName = "CondominiumMeasurementInvoiceCardName";

        public static readonly string CondominiumMeasurementInvoiceDateAdd = "CondominiumMeasurementInvoiceDateAdd";

        public static readonly string CondominiumMeasurementInvoiceDocEntry = "CondominiumMeasurementInvoiceDocEntry";

        public static readonly string CondominiumMeasurementInvoiceDocStatus = "CondominiumMeasurementInvoiceDocStatus";
        public static readonly string CondominiumMeasurementInvoiceDocTotal = "CondominiumMeasurementInvoiceDocTotal";

        public static readonly string ContractAlternateNumber = "ContractAlternateNumber";
        public static readonly string ContractClassificationId = "ContractClassificationId";
        public static readonly string ContractProjectId = "ContractProjectId";
        public static readonly string ContractPaymentMethod = "ContractPaymentMethod";
        public static readonly string ContractGroupNum = "ContractGroupNum";
        public static readonly string BusinessPlaceId = "BusinessPlaceId";
        public static readonly string BusinessPlaceName = "BusinessPlaceName";
    }

    #endregion

    #region Fields Description

    /// <summary>
    /// Display labels, one per entry in FieldsName, each passed through i18n. Being static
    /// readonly, each label is computed once during the struct's static initialization and stored,
    /// so a later call to i18n returning something else does not change these strings.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string DocTotal = i18n("Total");
        public static readonly string CondominiumMeasurementId = i18n("Med. de Cond.");
        public static readonly string ContractId = i18n("Contrato");
        public static readonly string ClassificationProvisionType = i18n("Tipo de fat. (Dist.)");
        public static readonly string MeasurementId = i18n("Medição");
        public static readonly string CompanyId = i18n("Empresa");
        public static readonly string ReferenceDateInitial = i18n("Referência Inicial");
        public static readonly string ReferenceDateFinal = i18n("Referência Final");
        public static readonly string CondominiumMeasurementDueDate = i18n("Vencimento");
        public static readonly string CondominiumMeasurementDocTotal = i18n("Total Dist. de Medição");
        public static readonly string CondominiumMeasurementStatus = i18n("Status Dist. de Medição");
        public static readonly string CondominiumMeasurementOrderId = i18n("Cód. Med. Pedido");
        /// <summary>
        /// Same label as CondominiumMeasurementInvoiceCardCode; the column names still differ, so
        /// the two columns stay distinct even though they display alike.
        /// </summary>
        public static readonly string CondominiumMeasurementOrderCardCode = i18n("Código Parceiro");
        public static readonly string CondominiumMeasurementOrderCardName = i18n("Nome Parceiro");
        public static readonly string CondominiumMeasurementOrderDateAdd = i18n("Data do Pedido");
        public static readonly string CondominiumMeasurementOrderDocEntry = i18n("Pedido");
        public static readonly string CondominiumMeasurementOrderDocStatus = i18n("Status Int. Pedido");
        public static readonly string CondominiumMeasurementOrderDocTotal = i18n("Total do Pedido");
        public static readonly string CondominiumMeasurementInvoiceId = i18n("Cód. Med. Nota");
        public static readonly string CondominiumMeasurementInvoiceCardCode = i18n("Código Parceiro");
        /// <summary>
        /// Shares its label with CondominiumMeasurementOrderCardName, just as the invoice card code
        /// shares one with the order card code.
        /// </summary>
        public static readonly string CondominiumMeasurementInvoiceCardName = i18n("Nome Parceiro");
        public static readonly string CondominiumMeasurementInvoiceDateAdd = i18n("Data da Nota");
        public static readonly string CondominiumMeasurementInvoiceDocEntry = i18n("Nota");
        public static readonly string CondominiumMeasurementInvoiceDocStatus = i18n("Status Int. Nota");
        public static readonly string CondominiumMeasurementInvoiceDocTotal = i18n("Total da Nota");
        public static readonly string ContractAlternateNumber = i18n("Nº Alternativo");
        public static readonly string ContractClassificationId = i18n("Classificação");
        public static readonly string ContractProjectId = i18n("Projeto");
        public static readonly string ContractPaymentMethod = i18n("Forma de Pagamento");
        public static readonly string ContractGroupNum = i18n("Cond. Pagamento");
        public static readonly string BusinessPlaceId = i18n("Código da Filial");
        public static readonly string BusinessPlaceName = i18n("Nome da Filial");
    }

    #endregion

    #region Fields

    /// <summary>
    /// Backs DocTotal, the value both interface methods return; changing its DbType affects what
    /// GetDecimal in the DocTotal getter has to read.
    /// </summary>
    private readonly TableAdapterField m_DocTotal =
        new(
            FieldsName.DocTotal,
            FieldsDescription.DocTotal,
            DbType.Decimal
        );

    private readonly TableAdapterField m_CondominiumMeasurementId =
        new(
            FieldsName.CondominiumMeasurementId,
            FieldsDescription.CondominiumMeasurementId,
            DbType.Int32
        );

    private readonly TableAdapterField m_ContractId =
        new(
            FieldsName.ContractId,
            FieldsDescription.ContractId,
            DbType.Int32
        );

    private readonly TableAdapterField m_ClassificationProvisionType =
        new(
            FieldsName.ClassificationProvisionType,
            FieldsDescription.ClassificationProvisionType,
            DbType.Int32
        );

    private readonly TableAdapterField m_MeasurementId =
        new(
            FieldsName.MeasurementId,
            FieldsDescription.MeasurementId,
            DbType.Int32
        );

    private readonly TableAdapterField m_CompanyId =
        new(
            FieldsName.CompanyId,
            FieldsDescription.CompanyId,
            DbType.Int32
        );

    /// <summary>
    /// The reference period is carried as two DateTime columns, an initial and a final value, with
    /// nothing in this class checking their order.
    /// </summary>
    private readonly TableAdapterField m_ReferenceDateInitial =
        new(
            FieldsName.ReferenceDateInitial,
            FieldsDescription.ReferenceDateInitial,
            DbType.DateTime
        );

    private readonly TableAdapterField m_ReferenceDateFinal =
        new(
            FieldsName.ReferenceDateFinal,
            FieldsDescription.ReferenceDateFinal,
            DbType.DateTime
        );

    /// <summary>
    /// Unlike the reference dates and the order and invoice dates, the due date is declared with
    /// DbType.Date, while its property still exposes a DateTime through GetDateTime.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementDueDate =
        new(
            FieldsName.CondominiumMeasurementDueDate,
            FieldsDescription.CondominiumMeasurementDueDate,
            DbType.Date
        );

    private readonly TableAdapterField m_CondominiumMeasurementDocTotal =
        new(
            FieldsName.CondominiumMeasurementDocTotal,
            FieldsDescription.CondominiumMeasurementDocTotal,
            DbType.Decimal
        );

    /// <summary>
    /// Stored as a plain integer; CondominiumMeasurementStatusEnum is only a cast over this same
    /// column.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementStatus =
        new(
            FieldsName.CondominiumMeasurementStatus,
            FieldsDescription.CondominiumMeasurementStatus,
            DbType.Int32
        );

    private readonly TableAdapterField m_CondominiumMeasurementOrderId =
        new(
            FieldsName.CondominiumMeasurementOrderId,
            FieldsDescription.CondominiumMeasurementOrderId,
            DbType.Int32
        );

    /// <summary>
    /// Built with the constructor that takes a number (20) in place of a DbType; the property over
    /// it reads through GetString.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementOrderCardCode =
        new(FieldsName.CondominiumMeasurementOrderCardCode, FieldsDescription.CondominiumMeasurementOrderCardCode,
            20);

    /// <summary>
    /// Same number-taking constructor, here with 200, matching the invoice card name and the
    /// business place name.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementOrderCardName =
        new(FieldsName.CondominiumMeasurementOrderCardName, FieldsDescription.CondominiumMeasurementOrderCardName,
            200);

    private readonly TableAdapterField m_CondominiumMeasurementOrderDateAdd =
        new(
            FieldsName.CondominiumMeasurementOrderDateAdd,
            FieldsDescription.CondominiumMeasurementOrderDateAdd,
            DbType.DateTime
        );

    private readonly TableAdapterField m_CondominiumMeasurementOrderDocEntry =
        new(
            FieldsName.CondominiumMeasurementOrderDocEntry,
            FieldsDescription.CondominiumMeasurementOrderDocEntry,
            DbType.Int32
        );

    /// <summary>
    /// Integer status read as CondominiumMeasurementDocStatusEnum by
    /// CondominiumMeasurementOrderDocStatusEnum and tested by IsOrderOpen.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementOrderDocStatus =
        new(
            FieldsName.CondominiumMeasurementOrderDocStatus,
            FieldsDescription.CondominiumMeasurementOrderDocStatus,
            DbType.Int32
        );

    private readonly TableAdapterField m_CondominiumMeasurementOrderDocTotal =
        new(
            FieldsName.CondominiumMeasurementOrderDocTotal,
            FieldsDescription.CondominiumMeasurementOrderDocTotal,
            DbType.Decimal
        );

    private readonly TableAdapterField m_CondominiumMeasurementInvoiceId =
        new(
            FieldsName.CondominiumMeasurementInvoiceId,
            FieldsDescription.CondominiumMeasurementInvoiceId,
            DbType.Int32
        );

    /// <summary>
    /// Mirrors the order card code: number constructor with 20, read through GetString.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardCode =
        new(FieldsName.CondominiumMeasurementInvoiceCardCode, FieldsDescription.CondominiumMeasurementInvoiceCardCode,
            20);

    private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardName =
        new(FieldsName.CondominiumMeasurementInvoiceCardName, FieldsDescription.CondominiumMeasurementInvoiceCardName,
            200);

    private readonly TableAdapterField m_CondominiumMeasurementInvoiceDateAdd =
        new(
            FieldsName.CondominiumMeasurementInvoiceDateAdd,
            FieldsDescription.CondominiumMeasurementInvoiceDateAdd,
            DbType.DateTime
        );

    private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocEntry =
        new(
            FieldsName.CondominiumMeasurementInvoiceDocEntry,
            FieldsDescription.CondominiumMeasurementInvoiceDocEntry,
            DbType.Int32
        );

    /// <summary>
    /// Integer status read as CondominiumMeasurementDocStatusEnum by
    /// CondominiumMeasurementInvoiceDocStatusEnum and tested by IsInvoiceOpen.
    /// </summary>
    private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocStatus =
        new(
            FieldsName.CondominiumMeasurementInvoiceDocStatus,
            FieldsDescription.CondominiumMeasurementInvoiceDocStatus,
            DbType.Int32
        );

    private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocTotal =
        new(
            FieldsName.CondominiumMeasurementInvoiceDocTotal,
            FieldsDescription.CondominiumMeasurementInvoiceDocTotal,
            DbType.Decimal
        );

    /// <summary>
    /// Number constructor with 100; the ContractAlternateNumber property reads it through
    /// GetString.
    /// </summary>
    private readonly TableAdapterField m_ContractAlternateNumber =
        new(
            FieldsName.ContractAlternateNumber,
            FieldsDescription.ContractAlternateNumber,
            100
        );

    private readonly TableAdapterField m_ContractClassificationId =
        new(
            FieldsName.ContractClassificationId,
            FieldsDescription.ContractClassificationId,
            100
        );

    /// <summary>
    /// Number constructor with 20; the project id is exposed as a string, not an integer.
    /// </summary>
    private readonly TableAdapterField m_ContractProjectId =
        new(
            FieldsName.ContractProjectId,
            FieldsDescription.ContractProjectId,
            20
        );

    /// <summary>
    /// Number constructor with 15; exposed as a string through GetString.
    /// </summary>
    private readonly TableAdapterField m_ContractPaymentMethod =
        new(
            FieldsName.ContractPaymentMethod,
            FieldsDescription.ContractPaymentMethod,
            15
        );

    private readonly TableAdapterField m_ContractGroupNum =
        new(
            FieldsName.ContractGroupNum,
            FieldsDescription.ContractGroupNum,
            DbType.Int32
        );

    private readonly TableAdapterField m_BusinessPlaceId =
        new(
            FieldsName.BusinessPlaceId,
            FieldsDescription.BusinessPlaceId,
            DbType.Int32
        );

    /// <summary>
    /// Number constructor with 200, the same number used for both card name columns.
    /// </summary>
    private readonly TableAdapterField m_BusinessPlaceName =
        new(
            FieldsName.BusinessPlaceName,
            FieldsDescription.BusinessPlaceName,
            200
        );

    #endregion

    #region Properties

    /// <summary>
    /// Every property in this region follows this pattern: the getter calls the typed reader on its
    /// field and the setter assigns Value, so reading a property always reflects the last value set
    /// on the field.
    /// </summary>
    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }

    public int CondominiumMeasurementId
    {
        get => m_CondominiumMeasurementId.GetInt32();
        set => m_CondominiumMeasurementId.Value = value;
    }

    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public int ClassificationProvisionType
    {
        get => m_ClassificationProvisionType.GetInt32();
        set => m_ClassificationProvisionType.Value = value;
    }

    /// <summary>
    /// No storage of its own: the getter casts the integer from ClassificationProvisionType, and
    /// the setter writes (int)value back through that property. Setting either view therefore
    /// changes both. An integer that matches no enum member is still returned by the cast, since C#
    /// enum casts do not check membership.
    /// </summary>
    public ContractOne.DI.Contracts.ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
    {
        get => (ContractOne.DI.Contracts.ClassificationProvisionTypeEnum)ClassificationProvisionType;
        set => ClassificationProvisionType = (int)value;
    }

    public int MeasurementId
    {
        get => m_MeasurementId.GetInt32();
        set => m_MeasurementId.Value = value;
    }

    public int CompanyId
    {
        get => m_CompanyId.GetInt32();
        set => m_CompanyId.Value = value;
    }

    public DateTime ReferenceDateInitial
    {
        get => m_ReferenceDateInitial.GetDateTime();
        set => m_ReferenceDateInitial.Value = value;
    }

    public DateTime ReferenceDateFinal
    {
        get => m_ReferenceDateFinal.GetDateTime();
        set => m_ReferenceDateFinal.Value = value;
    }

    public DateTime CondominiumMeasurementDueDate
    {
        get => m_CondominiumMeasurementDueDate.GetDateTime();
        set => m_CondominiumMeasurementDueDate.Value = value;
    }

    public decimal CondominiumMeasurementDocTotal
    {
        get => m_CondominiumMeasurementDocTotal.GetDecimal();
        set => m_CondominiumMeasurementDocTotal.Value = value;
    }

    public int CondominiumMeasurementStatus
    {
        get => m_CondominiumMeasurementStatus.GetInt32();
        set => m_CondominiumMeasurementStatus.Value = value;
    }

    /// <summary>
    /// Same cast-over-integer pattern as ClassificationProvisionTypeEnum, reading and writing the
    /// CondominiumMeasurementStatus column.
    /// </summary>
    public CondominiumMeasurementStatusEnum CondominiumMeasurementStatusEnum
    {
        get => (CondominiumMeasurementStatusEnum)CondominiumMeasurementStatus;
        set => CondominiumMeasurementStatus = (int)value;
    }

    public int CondominiumMeasurementOrderId
    {
        get => m_CondominiumMeasurementOrderId.GetInt32();
        set => m_CondominiumMeasurementOrderId.Value = value;
    }

    /// <summary>
    /// The card code is read with GetString, the reader used for every field built with a number
    /// rather than a DbType, except ContractClassificationId.
    /// </summary>
    public string CondominiumMeasurementOrderCardCode
    {
        get => m_CondominiumMeasurementOrderCardCode.GetString();
        set => m_CondominiumMeasurementOrderCardCode.Value = value;
    }

    public string CondominiumMeasurementOrderCardName
    {
        get => m_CondominiumMeasurementOrderCardName.GetString();
        set => m_CondominiumMeasurementOrderCardName.Value = value;
    }

    public DateTime CondominiumMeasurementOrderDateAdd
    {
        get => m_CondominiumMeasurementOrderDateAdd.GetDateTime();
        set => m_CondominiumMeasurementOrderDateAdd.Value = value;
    }

    public int CondominiumMeasurementOrderDocEntry
    {
        get => m_CondominiumMeasurementOrderDocEntry.GetInt32();
        set => m_CondominiumMeasurementOrderDocEntry.Value = value;
    }

    public int CondominiumMeasurementOrderDocStatus
    {
        get => m_CondominiumMeasurementOrderDocStatus.GetInt32();
        set => m_CondominiumMeasurementOrderDocStatus.Value = value;
    }

    /// <summary>
    /// Cast view over CondominiumMeasurementOrderDocStatus; IsOrderOpen compares this value rather
    /// than the raw integer.
    /// </summary>
    public CondominiumMeasurementDocStatusEnum CondominiumMeasurementOrderDocStatusEnum
    {
        get => (CondominiumMeasurementDocStatusEnum)CondominiumMeasurementOrderDocStatus;
        set => CondominiumMeasurementOrderDocStatus = (int)value;
    }

    public decimal CondominiumMeasurementOrderDocTotal
    {
        get => m_CondominiumMeasurementOrderDocTotal.GetDecimal();
        set => m_CondominiumMeasurementOrderDocTotal.Value = value;
    }

    public int CondominiumMeasurementInvoiceId
    {
        get => m_CondominiumMeasurementInvoiceId.GetInt32();
        set => m_CondominiumMeasurementInvoiceId.Value = value;
    }

    public string CondominiumMeasurementInvoiceCardCode
    {
        get => m_CondominiumMeasurementInvoiceCardCode.GetString();
        set => m_CondominiumMeasurementInvoiceCardCode.Value = value;
    }

    public string CondominiumMeasurementInvoiceCardName
    {
        get => m_CondominiumMeasurementInvoiceCardName.GetString();
        set => m_CondominiumMeasurementInvoiceCardName.Value = value;
    }

    public DateTime CondominiumMeasurementInvoiceDateAdd
    {
        get => m_CondominiumMeasurementInvoiceDateAdd.GetDateTime();
        set => m_CondominiumMeasurementInvoiceDateAdd.Value = value;
    }

    public int CondominiumMeasurementInvoiceDocEntry
    {
        get => m_CondominiumMeasurementInvoiceDocEntry.GetInt32();
        set => m_CondominiumMeasurementInvoiceDocEntry.Value = value;
    }

    public int CondominiumMeasurementInvoiceDocStatus
    {
        get => m_CondominiumMeasurementInvoiceDocStatus.GetInt32();
        set => m_CondominiumMeasurementInvoiceDocStatus.Value = value;
    }

    /// <summary>
    /// Cast view over CondominiumMeasurementInvoiceDocStatus, using the same
    /// CondominiumMeasurementDocStatusEnum type as the order status; IsInvoiceOpen depends on it.
    /// </summary>
    public CondominiumMeasurementDocStatusEnum CondominiumMeasurementInvoiceDocStatusEnum
    {
        get => (CondominiumMeasurementDocStatusEnum)CondominiumMeasurementInvoiceDocStatus;
        set => CondominiumMeasurementInvoiceDocStatus = (int)value;
    }

    public decimal CondominiumMeasurementInvoiceDocTotal
    {
        get => m_CondominiumMeasurementInvoiceDocTotal.GetDecimal();
        set => m_CondominiumMeasurementInvoiceDocTotal.Value = value;
    }

    public string ContractAlternateNumber
    {
        get => m_ContractAlternateNumber.GetString();
        set => m_ContractAlternateNumber.Value = value;
    }

    public int ContractClassificationId
    {
        get => m_ContractClassificationId.GetInt32();
        set => m_ContractClassificationId.Value = value;
    }

    public string ContractProjectId
    {
        get => m_ContractProjectId.GetString();
        set => m_ContractProjectId.Value = value;
    }

    public string ContractPaymentMethod
    {
        get => m_ContractPaymentMethod.GetString();
        set => m_ContractPaymentMethod.Value = value;
    }

    public short ContractGroupNum
    {
        get => m_ContractGroupNum.GetInt16();
        set => m_ContractGroupNum.Value = value;
    }

    public int BusinessPlaceId
    {
        get => m_BusinessPlaceId.GetInt32();
        set => m_BusinessPlaceId.Value = value;
    }

    public string BusinessPlaceName
    {
        get => m_BusinessPlaceName.GetString();
        set => m_BusinessPlaceName.Value = value;
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Adds no steps of its own when the base calls Create; the columns of this adapter come from
    /// the readonly field initializers, which run when an instance is constructed.
    /// </summary>
    public override void Create()
    {
    }

    #endregion

    #region Implementations

    /// <summary>
    /// Returns DocTotal unchanged. With DocTotal at 1500.00 and
    /// CondominiumMeasurementInvoiceDocTotal at 900.00, this still returns 1500.00.
    /// </summary>
    public decimal GetDocumentTotal() => DocTotal;
    
    /// <summary>
    /// Returns the same DocTotal as GetDocumentTotal, so the total to allow always equals the
    /// document total for this type. In the example above both methods give 1500.00.
    /// </summary>
    public decimal GetDocTotalToAllow() => DocTotal;

    /// <summary>
    /// Compares with Enum.Equals, which is true only when the argument is the same enum type and
    /// holds the same value. If the stored integer matches no member, this and IsSprayed both
    /// return false.
    /// </summary>
    public bool IsCentralized() =>
        Contracts.ClassificationProvisionTypeEnum.Centralized.Equals(this.ClassificationProvisionTypeEnum);

    /// <summary>
    /// Tests the Sprayed member against the same ClassificationProvisionTypeEnum value; a row can
    /// be neither Centralized nor Sprayed, but never both, since one integer cannot equal two
    /// distinct members.
    /// </summary>
    public bool IsSprayed() =>
        Contracts.ClassificationProvisionTypeEnum.Sprayed.Equals(this.ClassificationProvisionTypeEnum);


    /// <summary>
    /// True only when the order status integer equals CondominiumMeasurementDocStatusEnum.Open; any
    /// other value, including one with no enum member, gives false.
    /// </summary>
    public bool IsOrderOpen() =>
        CondominiumMeasurementDocStatusEnum.Open.Equals(CondominiumMeasurementOrderDocStatusEnum);

    /// <summary>
    /// Same test as IsOrderOpen, applied to the invoice status column; the two flags are
    /// independent, so an open order with a closed invoice yields true here only if the invoice
    /// status is Open.
    /// </summary>
    public bool IsInvoiceOpen() =>
        CondominiumMeasurementDocStatusEnum.Open.Equals(CondominiumMeasurementInvoiceDocStatusEnum);

    #endregion

}

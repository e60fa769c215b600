/*
 * Describes one measurement adjustment row as a TableAdapter, with each column stored in a private
 * readonly TableAdapterField built from a FieldsName key, a FieldsDescription label and a type.
 * Each public property reads its field through the matching typed getter and writes it by
 * assigning Value. The columns cover a measurement's header data, one measurement line and its
 * contract line, the linked invoice and order documents, and several boolean and decimal values
 * that callers set. The two document status columns are kept as text and converted to and from
 * eDocStatus. The measurement status is also exposed as MeasurementStatusEnum over the same
 * integer column. Unlike MeasurementAdjustmentHist, this class passes no table name to its base
 * constructor.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Measurements;
using Obberel.DI.B1.Documents;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments
{
    /// <summary>
    /// The columns and labels are declared in FieldsName and FieldsDescription, and the matching
    /// fields and properties are declared under Fields. Adding a column means adding an entry to
    /// both structs plus a field and a property, all under the same name.
    /// </summary>
    public class MeasurementAdjustment : TableAdapter
    {
        #region Definition
        /// <summary>
        /// nameof makes each column key equal to its member name, so renaming a member here also
        /// changes the string key that its TableAdapterField and any other code using FieldsName
        /// receives.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string MeasurementSequenceNumber = nameof(MeasurementSequenceNumber);
            public static readonly string MeasurementCardCode = nameof(MeasurementCardCode);
            public static readonly string MeasurementCardName = nameof(MeasurementCardName);
            public static readonly string MeasurementContractId = nameof(MeasurementContractId);
            public static readonly string MeasurementContractCardCode = nameof(MeasurementContractCardCode);
            public static readonly string MeasurementContractCardName = nameof(MeasurementContractCardName);
            public static readonly string MeasurementDateAdd = nameof(MeasurementDateAdd);
            public static readonly string MeasurementStatusId = nameof(MeasurementStatusId);
            public static readonly string MeasurementValueProvision = nameof(MeasurementValueProvision);
            public static readonly string MeasurementDocTotal = nameof(MeasurementDocTotal);
            public static readonly string MeasurementPayTotal = nameof(MeasurementPayTotal);
            public static readonly string MeasurementDiscount = nameof(MeasurementDiscount);
            public static readonly string MeasurementLineId = nameof(MeasurementLineId);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string InvoiceDocEntry = nameof(InvoiceDocEntry);
            public static readonly string InvoiceDocNum = nameof(InvoiceDocNum);
            public static readonly string InvoiceDocStatus = nameof(InvoiceDocStatus);
            public static readonly string InvoiceDocTotal = nameof(InvoiceDocTotal);
            public static readonly string OrderDocEntry = nameof(OrderDocEntry);
            public static readonly string OrderDocNum = nameof(OrderDocNum);
            public static readonly string OrderDocStatus = nameof(OrderDocStatus);
            public static readonly string OrderDocTotal = nameof(OrderDocTotal);
            public static readonly string NeedAdjustment = nameof(NeedAdjustment);
            public static readonly string DiscInHeadIsDiff = nameof(DiscInHeadIsDiff);
            public static readonly string IsListItemOrigin = nameof(IsListItemOrigin);
            public static readonly string MeasurementLineTotal = nameof(MeasurementLineTotal);
            public static readonly string InvoiceLineTotal = nameof(InvoiceLineTotal);
            public static readonly string MeasurementDiscountPrc = nameof(MeasurementDiscountPrc);
            public static readonly string InvoiceDiscountPrc = nameof(InvoiceDiscountPrc);
            public static readonly string ConsiderDelivery = nameof(ConsiderDelivery);
            public static readonly string IsDocRefInformation = nameof(IsDocRefInformation);
        }
        /// <summary>
        /// Labels for the same columns, in the same order as FieldsName. Static readonly fields are
        /// set once when the struct is first used, so i18n() runs a single time per label and a
        /// later change of language is not reflected here. The flag and comparison columns such as
        /// NeedAdjustment or InvoiceLineTotal use their raw key as label and are not passed through
        /// i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string MeasurementSequenceNumber = "Nº da Medição".i18n();
            public static readonly string MeasurementCardCode = "Cód. Parceiro da Medição".i18n();
            public static readonly string MeasurementCardName = "Nome Parceiro da Medição".i18n();
            public static readonly string MeasurementContractId = "Contrato".i18n();
            public static readonly string MeasurementContractCardCode = "Cód. Parceiro do Contrato".i18n();
            public static readonly string MeasurementContractCardName = "Nome Parceiro do Contrato".i18n();
            public static readonly string MeasurementDateAdd = "Data de Adição".i18n();
            public static readonly string MeasurementStatusId = "Status da Medição".i18n();
            public static readonly string MeasurementValueProvision = "Valor a Provisionar".i18n();
            public static readonly string MeasurementDocTotal = "Total Medido".i18n();
            public static readonly string MeasurementPayTotal = "Total Pagamento".i18n();
            public static readonly string MeasurementDiscount = "Desconto da Medição".i18n();
            public static readonly string MeasurementLineId = "Código da Linha da Medição".i18n();
            public static readonly string ContractLineId = "Código da Linha do Contrato".i18n();
            public static readonly string InvoiceDocEntry = "Nº de Entrada da Nota".i18n();
            public static readonly string InvoiceDocNum = "Nº da Nota".i18n();
            public static readonly string InvoiceDocStatus = "Status da Nota".i18n();
            public static readonly string InvoiceDocTotal = "Total da Nota".i18n();
            public static readonly string OrderDocEntry = "Nº de Entrada do Pedido".i18n();
            public static readonly string OrderDocNum = "Nº do Pedido".i18n();
            public static readonly string OrderDocStatus = "Status do Pedido".i18n();
            public static readonly string OrderDocTotal = "Total do Pedido".i18n();
            public static readonly string NeedAdjustment = "NeedAdjustment";
            public static readonly string DiscInHeadIsDiff = "DiscInHeadIsDiff";
            public static readonly string IsListItemOrigin = "Origem Item de Lista".i18n();
            public static readonly string MeasurementLineTotal = "MeasurementLineTotal";
            public static readonly string InvoiceLineTotal = "InvoiceLineTotal";
            public static readonly string MeasurementDiscountPrc = "MeasurementDiscountPrc";
            public static readonly string InvoiceDiscountPrc = "InvoiceDiscountPrc";
            public static readonly string ConsiderDelivery = "ConsiderDelivery";
            public static readonly string IsDocRefInformation = "IsDocRefInformation";
        }
        #endregion Definition

        /// <summary>
        /// Overridden with an empty body, so calling Create on this class does nothing of its own.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Assigns nothing; the columns keep whatever initial state TableAdapterField gives them
        /// until a caller sets the properties.
        /// </summary>
        public MeasurementAdjustment()
        {

        }

        /// <summary>
        /// Copies the column values of another adjustment through the base CopyBy. Field
        /// initializers run before a constructor body, so every TableAdapterField declared below
        /// already exists when the copy happens.
        /// </summary>
        public MeasurementAdjustment(MeasurementAdjustment measurementAdjustment)
        {
            CopyBy(measurementAdjustment);
        }

        #region Fields
        /// <summary>
        /// This is the pattern for every column below: the private field holds the key, the label
        /// and the DbType, the getter converts with the matching GetInt32, GetString, GetDecimal,
        /// GetDateTime or GetBoolean call, and the setter stores the raw value in Value.
        /// </summary>
        private readonly TableAdapterField m_MeasurementId = new(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// Stored as its own Int32 column next to MeasurementId; nothing in this class derives one
        /// from the other.
        /// </summary>
        private readonly TableAdapterField m_MeasurementSequenceNumber = new(FieldsName.MeasurementSequenceNumber, FieldsDescription.MeasurementSequenceNumber, DbType.Int32);
        public int MeasurementSequenceNumber
        {
            get { return m_MeasurementSequenceNumber.GetInt32(); }
            set { m_MeasurementSequenceNumber.Value = value; }
        }

        /// <summary>
        /// Partner code and name as held on the measurement. They are kept apart from the
        /// contract's partner pair below, and nothing here checks that the two pairs match.
        /// </summary>
        private readonly TableAdapterField m_MeasurementCardCode = new(FieldsName.MeasurementCardCode, FieldsDescription.MeasurementCardCode, DbType.String);
        public string MeasurementCardCode
        {
            get { return m_MeasurementCardCode.GetString(); }
            set { m_MeasurementCardCode.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementCardName = new(FieldsName.MeasurementCardName, FieldsDescription.MeasurementCardName, DbType.String);
        public string MeasurementCardName
        {
            get { return m_MeasurementCardName.GetString(); }
            set { m_MeasurementCardName.Value = value; }
        }

        /// <summary>
        /// Contract identifier stored as a plain Int32; no link to a contract object is kept on
        /// this row.
        /// </summary>
        private readonly TableAdapterField m_MeasurementContractId = new(FieldsName.MeasurementContractId, FieldsDescription.MeasurementContractId, DbType.Int32);
        public int MeasurementContractId
        {
            get { return m_MeasurementContractId.GetInt32(); }
            set { m_MeasurementContractId.Value = value; }
        }

        /// <summary>
        /// Partner code and name taken from the contract side. They sit beside MeasurementCardCode
        /// and MeasurementCardName, so both values can be read from one row.
        /// </summary>
        private readonly TableAdapterField m_MeasurementContractCardCode = new(FieldsName.MeasurementContractCardCode, FieldsDescription.MeasurementContractCardCode, DbType.String);
        public string MeasurementContractCardCode
        {
            get { return m_MeasurementContractCardCode.GetString(); }
            set { m_MeasurementContractCardCode.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementContractCardName = new(FieldsName.MeasurementContractCardName, FieldsDescription.MeasurementContractCardName, DbType.String);
        public string MeasurementContractCardName
        {
            get { return m_MeasurementContractCardName.GetString(); }
            set { m_MeasurementContractCardName.Value = value; }
        }

        /// <summary>
        /// Typed as DateTime, so it is read back through GetDateTime rather than as text.
        /// </summary>
        private readonly TableAdapterField m_MeasurementDateAdd = new(FieldsName.MeasurementDateAdd, FieldsDescription.MeasurementDateAdd, DbType.DateTime);
        public DateTime MeasurementDateAdd
        {
            get { return m_MeasurementDateAdd.GetDateTime(); }
            set { m_MeasurementDateAdd.Value = value; }
        }

        /// <summary>
        /// Backing integer for the measurement status. MeasurementStatusEnum below reads and writes
        /// this same column.
        /// </summary>
        private readonly TableAdapterField m_MeasurementStatusId = new(FieldsName.MeasurementStatusId, FieldsDescription.MeasurementStatusId, DbType.Int32);
        public int MeasurementStatusId
        {
            get { return m_MeasurementStatusId.GetInt32(); }
            set { m_MeasurementStatusId.Value = value; }
        }

        /// <summary>
        /// Enum view over MeasurementStatusId: reading casts the stored int and writing goes
        /// through MeasurementStatusId's setter, so both properties always agree. A C# cast does
        /// not check membership, so a stored id with no matching MeasurementStatusEnum member comes
        /// back as an undefined enum value instead of raising an error.
        /// </summary>
        public MeasurementStatusEnum MeasurementStatusEnum
        {
            get { return (MeasurementStatusEnum)MeasurementStatusId; }
            set { MeasurementStatusId = (int)value; }
        }

        /// <summary>
        /// Header amounts of the measurement. Each is a separate Decimal column, and this class
        /// never derives one from another; MeasurementDocTotal, for example, is not recomputed from
        /// line totals.
        /// </summary>
        private readonly TableAdapterField m_MeasurementValueProvision = new(FieldsName.MeasurementValueProvision, FieldsDescription.MeasurementValueProvision, DbType.Decimal);
        public decimal MeasurementValueProvision
        {
            get { return m_MeasurementValueProvision.GetDecimal(); }
            set { m_MeasurementValueProvision.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementDocTotal = new(FieldsName.MeasurementDocTotal, FieldsDescription.MeasurementDocTotal, DbType.Decimal);
        public decimal MeasurementDocTotal
        {
            get { return m_MeasurementDocTotal.GetDecimal(); }
            set { m_MeasurementDocTotal.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementPayTotal = new(FieldsName.MeasurementPayTotal, FieldsDescription.MeasurementPayTotal, DbType.Decimal);
        public decimal MeasurementPayTotal
        {
            get { return m_MeasurementPayTotal.GetDecimal(); }
            set { m_MeasurementPayTotal.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementDiscount = new(FieldsName.MeasurementDiscount, FieldsDescription.MeasurementDiscount, DbType.Decimal);
        public decimal MeasurementDiscount
        {
            get { return m_MeasurementDiscount.GetDecimal(); }
            set { m_MeasurementDiscount.Value = value; }
        }

        /// <summary>
        /// Each row carries exactly one measurement line id and one contract line id, which tie the
        /// row to a single line on each side.
        /// </summary>
        private readonly TableAdapterField m_MeasurementLineId = new(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }

        private readonly TableAdapterField m_ContractLineId = new(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        /// <summary>
        /// Invoice reference held as three separate columns (entry, number and status) plus its
        /// total. Setting one of them does not update the others.
        /// </summary>
        private readonly TableAdapterField m_InvoiceDocEntry = new(FieldsName.InvoiceDocEntry, FieldsDescription.InvoiceDocEntry, DbType.Int32);
        public int InvoiceDocEntry
        {
            get { return m_InvoiceDocEntry.GetInt32(); }
            set { m_InvoiceDocEntry.Value = value; }
        }

        private readonly TableAdapterField m_InvoiceDocNum = new(FieldsName.InvoiceDocNum, FieldsDescription.InvoiceDocNum, DbType.Int32);
        public int InvoiceDocNum
        {
            get { return m_InvoiceDocNum.GetInt32(); }
            set { m_InvoiceDocNum.Value = value; }
        }

        private readonly TableAdapterField m_InvoiceDocStatus = new(FieldsName.InvoiceDocStatus, FieldsDescription.InvoiceDocStatus, 1);
        public eDocStatus InvoiceDocStatus
        {
            get { return DocStatus.ToDocStatusEnum(m_InvoiceDocStatus.GetString()); }
            set { m_InvoiceDocStatus.Value = DocStatus.ToDocStatusString(value); }
        }

        private readonly TableAdapterField m_InvoiceDocTotal = new(FieldsName.InvoiceDocTotal, FieldsDescription.InvoiceDocTotal, DbType.Decimal);
        public decimal InvoiceDocTotal
        {
            get { return m_InvoiceDocTotal.GetDecimal(); }
            set { m_InvoiceDocTotal.Value = value; }
        }

        /// <summary>
        /// Order reference, laid out the same way as the invoice columns above: entry, number,
        /// status and total.
        /// </summary>
        private readonly TableAdapterField m_OrderDocEntry = new(FieldsName.OrderDocEntry, FieldsDescription.OrderDocEntry, DbType.Int32);
        public int OrderDocEntry
        {
            get { return m_OrderDocEntry.GetInt32(); }
            set { m_OrderDocEntry.Value = value; }
        }

        private readonly TableAdapterField m_OrderDocNum = new(FieldsName.OrderDocNum, FieldsDescription.OrderDocNum, DbType.Int32);
        public int OrderDocNum
        {
            get { return m_OrderDocNum.GetInt32(); }
            set { m_OrderDocNum.Value = value; }
        }

        /// <summary>
        /// Uses the same string-backed eDocStatus conversion as InvoiceDocStatus, applied here to
        /// the order document.
        /// </summary>
        private readonly TableAdapterField m_OrderDocStatus = new(FieldsName.OrderDocStatus, FieldsDescription.OrderDocStatus, 1);
        public eDocStatus OrderDocStatus
        {
            get { return DocStatus.ToDocStatusEnum(m_OrderDocStatus.GetString()); }
            set { m_OrderDocStatus.Value = DocStatus.ToDocStatusString(value); }
        }

        private readonly TableAdapterField m_OrderDocTotal = new(FieldsName.OrderDocTotal, FieldsDescription.OrderDocTotal, DbType.Decimal);
        public decimal OrderDocTotal
        {
            get { return m_OrderDocTotal.GetDecimal(); }
            set { m_OrderDocTotal.Value = value; }
        }

        /// <summary>
        /// Boolean columns read with GetBoolean. No property in this class computes NeedAdjustment
        /// or DiscInHeadIsDiff; they hold whatever the caller or the loaded data assigns.
        /// </summary>
        private readonly TableAdapterField m_NeedAdjustment = new(FieldsName.NeedAdjustment, FieldsDescription.NeedAdjustment, DbType.Boolean);
        public bool NeedAdjustment
        {
            get { return m_NeedAdjustment.GetBoolean(); }
            set { m_NeedAdjustment.Value = value; }
        }

        private readonly TableAdapterField m_DiscInHeadIsDiff = new(FieldsName.DiscInHeadIsDiff, FieldsDescription.DiscInHeadIsDiff, DbType.Boolean);
        public bool DiscInHeadIsDiff
        {
            get { return m_DiscInHeadIsDiff.GetBoolean(); }
            set { m_DiscInHeadIsDiff.Value = value; }
        }

        /// <summary>
        /// Boolean column with a translated label, unlike the neighbouring flags, whose labels are
        /// their raw keys.
        /// </summary>
        private readonly TableAdapterField m_IsListItemOrigin = new(FieldsName.IsListItemOrigin, FieldsDescription.IsListItemOrigin, DbType.Boolean);
        public bool IsListItemOrigin
        {
            get { return m_IsListItemOrigin.GetBoolean(); }
            set { m_IsListItemOrigin.Value = value; }
        }

        /// <summary>
        /// Line totals and discount percentages come in measurement and invoice pairs stored in
        /// separate Decimal columns. This class holds both sides and leaves any comparison between
        /// them to its users.
        /// </summary>
        private readonly TableAdapterField m_MeasurementLineTotal = new(FieldsName.MeasurementLineTotal, FieldsDescription.MeasurementLineTotal, DbType.Decimal);
        public decimal MeasurementLineTotal
        {
            get { return m_MeasurementLineTotal.GetDecimal(); }
            set { m_MeasurementLineTotal.Value = value; }
        }

        private readonly TableAdapterField m_InvoiceLineTotal = new(FieldsName.InvoiceLineTotal, FieldsDescription.InvoiceLineTotal, DbType.Decimal);
        public decimal InvoiceLineTotal
        {
            get { return m_InvoiceLineTotal.GetDecimal(); }
            set { m_InvoiceLineTotal.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementDiscountPrc = new(FieldsName.MeasurementDiscountPrc, FieldsDescription.MeasurementDiscountPrc, DbType.Decimal);
        public decimal MeasurementDiscountPrc
        {
            get { return m_MeasurementDiscountPrc.GetDecimal(); }
            set { m_MeasurementDiscountPrc.Value = value; }
        }

        private readonly TableAdapterField m_InvoiceDiscountPrc = new(FieldsName.InvoiceDiscountPrc, FieldsDescription.InvoiceDiscountPrc, DbType.Decimal);
        public decimal InvoiceDiscountPrc
        {
            get { return m_InvoiceDiscountPrc.GetDecimal(); }
            set { m_InvoiceDiscountPrc.Value = value; }
        }

        /// <summary>
        /// Two more boolean flags with untranslated labels. As with the others, nothing here sets
        /// them from other columns.
        /// </summary>
        private readonly TableAdapterField m_ConsiderDelivery = new(FieldsName.ConsiderDelivery, FieldsDescription.ConsiderDelivery, DbType.Boolean);
        public bool ConsiderDelivery
        {
            get { return m_ConsiderDelivery.GetBoolean(); }
            set { m_ConsiderDelivery.Value = value; }
        }

        private readonly TableAdapterField m_IsDocRefInformation = new(FieldsName.IsDocRefInformation, FieldsDescription.IsDocRefInformation, DbType.Boolean);
        public bool IsDocRefInformation
        {
            get { return m_IsDocRefInformation.GetBoolean(); }
            set { m_IsDocRefInformation.Value = value; }
        }

        #endregion Fields
    }
}

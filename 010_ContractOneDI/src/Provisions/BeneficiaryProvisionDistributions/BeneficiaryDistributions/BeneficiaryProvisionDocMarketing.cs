/*
 * Holds one flat record that joins a beneficiary provision to its order and invoice documents, to
 * contract, branch and contact details, and to bank account data. Each value lives in a private
 * TableAdapterField. A public property reads the value through a typed getter and writes it by
 * assigning the field's Value. The int status and classification properties also have enum views,
 * and a few predicate methods test those views. The type plugs into billing code through
 * IDocumentTotalToAllow, and GetDocTotalToAllow returns the DocTotal value.
 */
namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    using ContractOne.DI.Contracts.Billings.Interfaces;
    using ContractOne.DI.Contracts;
    using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
    using Obberel.DI;
    using System;
    using System.Data;

    /// <summary>
    /// All state sits in the readonly TableAdapterField instances declared below. The properties
    /// only forward to them, so a value set through a property is read back by its getter through
    /// the same field object. An enum view and its int property also share one field.
    /// </summary>
    public class BeneficiaryProvisionDocMarketing : TableAdapter, IDocumentTotalToAllow
    {
        /// <summary>
        /// Backs DocTotal, the amount that GetDocTotalToAllow reports. It is a separate field from
        /// the provision, order and invoice totals further down, and no method in this type reads
        /// those other totals.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// These identifier fields are declared with DbType.Int32, and their properties read them
        /// back through GetInt32. Each field gets its name from FieldsName and its label from
        /// FieldsDescription. Instance initializers run in declaration order, and the first one
        /// touches both nested structs, which runs their static initializers.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// Stores the classification as a plain int. The ClassificationProvisionTypeEnum view casts
        /// it, and IsCentralized and IsSprayed compare that cast result.
        /// </summary>
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// ReferenceDateInitial and ReferenceDateFinal form a pair. Their setters accept any two
        /// DateTime values, and nothing in this type compares them with each other.
        /// </summary>
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        /// <summary>
        /// This field is declared with DbType.Date rather than DbType.DateTime, yet its property
        /// still exposes a DateTime read through GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionDueDate = new TableAdapterField(FieldsName.BeneficiaryProvisionDueDate, FieldsDescription.BeneficiaryProvisionDueDate, DbType.Date);
        private readonly TableAdapterField m_BeneficiaryProvisionDocTotal = new TableAdapterField(FieldsName.BeneficiaryProvisionDocTotal, FieldsDescription.BeneficiaryProvisionDocTotal, DbType.Decimal);
        /// <summary>
        /// Holds the provision status as an int. The BeneficiaryProvisionStatusEnum view reads and
        /// writes through the int property, so both stay in step without extra code.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionStatus = new TableAdapterField(FieldsName.BeneficiaryProvisionStatus, FieldsDescription.BeneficiaryProvisionStatus, DbType.Int32);
        /// <summary>
        /// Start of the order group: id, partner code and name, date, document entry, document
        /// status and total. The invoice group below repeats this layout one for one.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionOrderId = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderId, FieldsDescription.BeneficiaryProvisionOrderId, DbType.Int32);
        /// <summary>
        /// Text fields take a number as the third constructor argument in place of a DbType. Each
        /// of them is exposed as a string property. Card codes here and in the invoice group pass
        /// the same number, as do the card names.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionOrderCardCode = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderCardCode, FieldsDescription.BeneficiaryProvisionOrderCardCode, 20);
        private readonly TableAdapterField m_BeneficiaryProvisionOrderCardName = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderCardName, FieldsDescription.BeneficiaryProvisionOrderCardName, 200);
        private readonly TableAdapterField m_BeneficiaryProvisionOrderDateAdd = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderDateAdd, FieldsDescription.BeneficiaryProvisionOrderDateAdd, DbType.DateTime);
        private readonly TableAdapterField m_BeneficiaryProvisionOrderDocEntry = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderDocEntry, FieldsDescription.BeneficiaryProvisionOrderDocEntry, DbType.Int32);
        /// <summary>
        /// The order document status is stored as an int. IsOrderOpen tests it through
        /// BeneficiaryProvisionOrderDocStatusEnum.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionOrderDocStatus = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderDocStatus, FieldsDescription.BeneficiaryProvisionOrderDocStatus, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionOrderDocTotal = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderDocTotal, FieldsDescription.BeneficiaryProvisionOrderDocTotal, DbType.Decimal);
        /// <summary>
        /// Start of the invoice group. It has the same field kinds, DbTypes and text numbers as the
        /// order group, so changes to one group usually need the matching change in the other.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceId = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceId, FieldsDescription.BeneficiaryProvisionInvoiceId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceCardCode = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceCardCode, FieldsDescription.BeneficiaryProvisionInvoiceCardCode, 20);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceCardName = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceCardName, FieldsDescription.BeneficiaryProvisionInvoiceCardName, 200);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceDateAdd = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceDateAdd, FieldsDescription.BeneficiaryProvisionInvoiceDateAdd, DbType.DateTime);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceDocEntry = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceDocEntry, FieldsDescription.BeneficiaryProvisionInvoiceDocEntry, DbType.Int32);
        /// <summary>
        /// The invoice document status uses the same enum type as the order status. IsInvoiceOpen
        /// tests this field only.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceDocStatus = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceDocStatus, FieldsDescription.BeneficiaryProvisionInvoiceDocStatus, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceDocTotal = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceDocTotal, FieldsDescription.BeneficiaryProvisionInvoiceDocTotal, DbType.Decimal);
        /// <summary>
        /// Contract-level values copied onto the record. Alternate number, project and payment
        /// method are text fields, and classification and group number are numeric fields.
        /// </summary>
        private readonly TableAdapterField m_ContractAlternateNumber = new TableAdapterField(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        private readonly TableAdapterField m_ContractClassificationId = new TableAdapterField(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, DbType.Int32);
        private readonly TableAdapterField m_ContractProjectId = new TableAdapterField(FieldsName.ContractProjectId, FieldsDescription.ContractProjectId, 20);
        private readonly TableAdapterField m_ContractPaymentMethod = new TableAdapterField(FieldsName.ContractPaymentMethod, FieldsDescription.ContractPaymentMethod, 15);
        private readonly TableAdapterField m_ContractGroupNum = new TableAdapterField(FieldsName.ContractGroupNum, FieldsDescription.ContractGroupNum, DbType.Int32);
        /// <summary>
        /// Branch id and name, followed by contact person code and name. Each numeric code pairs
        /// with a text name field in its own column.
        /// </summary>
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_CntctPrsnCode = new TableAdapterField(FieldsName.CntctPrsnCode, FieldsDescription.CntctPrsnCode, DbType.Int32);
        private readonly TableAdapterField m_CntctPrsnName = new TableAdapterField(FieldsName.CntctPrsnName, FieldsDescription.CntctPrsnName, 100);
        /// <summary>
        /// Bank data: one numeric entry and four text fields (code, account, account name, branch).
        /// Each text field passes its own number to the constructor.
        /// </summary>
        private readonly TableAdapterField m_BankAbsEntry = new TableAdapterField(FieldsName.BankAbsEntry, FieldsDescription.BankAbsEntry, DbType.Int32);
        private readonly TableAdapterField m_BankCode = new TableAdapterField(FieldsName.BankCode, FieldsDescription.BankCode, 30);
        private readonly TableAdapterField m_BankAccount = new TableAdapterField(FieldsName.BankAccount, FieldsDescription.BankAccount, 50);
        private readonly TableAdapterField m_BankAccountName = new TableAdapterField(FieldsName.BankAccountName, FieldsDescription.BankAccountName, 50);
        private readonly TableAdapterField m_BankBranch = new TableAdapterField(FieldsName.BankBranch, FieldsDescription.BankBranch, 250);

        /// <summary>
        /// A holder for static readonly strings only. The struct has no instance state and serves
        /// just to group the names. Each string equals the name of the property it backs. Changing
        /// a string changes only the name handed to that TableAdapterField, not the C# property
        /// name.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Static readonly, not const, so callers read the value at run time instead of having
            /// it copied into their own code at compile time.
            /// </summary>
            public static readonly string DocTotal = "DocTotal";
            public static readonly string BeneficiaryProvisionId = "BeneficiaryProvisionId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string BeneficiaryProvisionDueDate = "BeneficiaryProvisionDueDate";
            public static readonly string BeneficiaryProvisionDocTotal = "BeneficiaryProvisionDocTotal";
            public static readonly string BeneficiaryProvisionStatus = "BeneficiaryProvisionStatus";
            public static readonly string BeneficiaryProvisionOrderId = "BeneficiaryProvisionOrderId";
            public static readonly string BeneficiaryProvisionOrderCardCode = "BeneficiaryProvisionOrderCardCode";
            public static readonly string BeneficiaryProvisionOrderCardName = "BeneficiaryProvisionOrderCardName";
            public static readonly string BeneficiaryProvisionOrderDateAdd = "BeneficiaryProvisionOrderDateAdd";
            public static readonly string BeneficiaryProvisionOrderDocEntry = "BeneficiaryProvisionOrderDocEntry";
            public static readonly string BeneficiaryProvisionOrderDocStatus = "BeneficiaryProvisionOrderDocStatus";
            public static readonly string BeneficiaryProvisionOrderDocTotal = "BeneficiaryProvisionOrderDocTotal";
            public static readonly string BeneficiaryProvisionInvoiceId = "BeneficiaryProvisionInvoiceId";
            public static readonly string BeneficiaryProvisionInvoiceCardCode = "BeneficiaryProvisionInvoiceCardCode";
            public static readonly string BeneficiaryProvisionInvoiceCardName = "BeneficiaryProvisionInvoiceCardName";
            public static readonly string BeneficiaryProvisionInvoiceDateAdd = "BeneficiaryProvisionInvoiceDateAdd";
            public static readonly string BeneficiaryProvisionInvoiceDocEntry = "BeneficiaryProvisionInvoiceDocEntry";
            public static readonly string BeneficiaryProvisionInvoiceDocStatus = "BeneficiaryProvisionInvoiceDocStatus";
            public static readonly string BeneficiaryProvisionInvoiceDocTotal = "BeneficiaryProvisionInvoiceDocTotal";
            public static readonly string ContractAlternateNumber = "ContractAlternateNumber";
            public static readonly string ContractClassificationId = "ContractClassificationId";
            public static readonly string ContractProjectId = "ContractProjectId";
            public static readonly string ContractPaymentMethod = "ContractPaymentMethod";
            public static readonly string ContractGroupNum = "ContractGroupNum";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string CntctPrsnCode = "CntctPrsnCode";
            public static readonly string CntctPrsnName = "CntctPrsnName";
            public static readonly string BankAbsEntry = "BankAbsEntry";
            public static readonly string BankCode = "BankCode";
            public static readonly string BankAccount = "BankAccount";
            public static readonly string BankAccountName = "BankAccountName";
            public static readonly string BankBranch = "BankBranch";
        }

        /// <summary>
        /// Each label is computed once, when this struct's static fields are first initialized.
        /// That happens by calling LanguageExtension.i18n with the text shown, and the returned
        /// value then stays fixed for the life of the process. Instance field initializers of the
        /// outer class read these labels, so the first construction triggers the calls.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DocTotal = ContractOne.Common.Localizations.LanguageExtension.i18n("Total");
            public static readonly string BeneficiaryProvisionId = ContractOne.Common.Localizations.LanguageExtension.i18n("Cód. Provisão");
            public static readonly string ContractId = ContractOne.Common.Localizations.LanguageExtension.i18n("Contrato");
            public static readonly string ClassificationProvisionType = ContractOne.Common.Localizations.LanguageExtension.i18n("Tipo de fat. (Dist.)");
            public static readonly string MeasurementId = ContractOne.Common.Localizations.LanguageExtension.i18n("Medição");
            public static readonly string CompanyId = ContractOne.Common.Localizations.LanguageExtension.i18n("Empresa");
            public static readonly string ReferenceDateInitial = ContractOne.Common.Localizations.LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = ContractOne.Common.Localizations.LanguageExtension.i18n("Referência Final");
            public static readonly string BeneficiaryProvisionDueDate = ContractOne.Common.Localizations.LanguageExtension.i18n("Vencimento");
            public static readonly string BeneficiaryProvisionDocTotal = ContractOne.Common.Localizations.LanguageExtension.i18n("Total Dist. de Medição");
            public static readonly string BeneficiaryProvisionStatus = ContractOne.Common.Localizations.LanguageExtension.i18n("Status Dist. de Medição");
            public static readonly string BeneficiaryProvisionOrderId = ContractOne.Common.Localizations.LanguageExtension.i18n("Cód. Pedido da Provisão");
            /// <summary>
            /// Order and invoice partner code fields pass identical text, so their labels match.
            /// Only FieldsName tells them apart, and the same holds for the two partner name
            /// fields.
            /// </summary>
            public static readonly string BeneficiaryProvisionOrderCardCode = ContractOne.Common.Localizations.LanguageExtension.i18n("Código Parceiro");
            public static readonly string BeneficiaryProvisionOrderCardName = ContractOne.Common.Localizations.LanguageExtension.i18n("Nome Parceiro");
            public static readonly string BeneficiaryProvisionOrderDateAdd = ContractOne.Common.Localizations.LanguageExtension.i18n("Data do Pedido");
            public static readonly string BeneficiaryProvisionOrderDocEntry = ContractOne.Common.Localizations.LanguageExtension.i18n("Pedido");
            public static readonly string BeneficiaryProvisionOrderDocStatus = ContractOne.Common.Localizations.LanguageExtension.i18n("Status Int. Pedido");
            public static readonly string BeneficiaryProvisionOrderDocTotal = ContractOne.Common.Localizations.LanguageExtension.i18n("Total do Pedido");
            public static readonly string BeneficiaryProvisionInvoiceId = ContractOne.Common.Localizations.LanguageExtension.i18n("Cód. Nota da Provisão");
            public static readonly string BeneficiaryProvisionInvoiceCardCode = ContractOne.Common.Localizations.LanguageExtension.i18n("Código Parceiro");
            public static readonly string BeneficiaryProvisionInvoiceCardName = ContractOne.Common.Localizations.LanguageExtension.i18n("Nome Parceiro");
            public static readonly string BeneficiaryProvisionInvoiceDateAdd = ContractOne.Common.Localizations.LanguageExtension.i18n("Data da Nota");
            public static readonly string BeneficiaryProvisionInvoiceDocEntry = ContractOne.Common.Localizations.LanguageExtension.i18n("Nota");
            public static readonly string BeneficiaryProvisionInvoiceDocStatus = ContractOne.Common.Localizations.LanguageExtension.i18n("Status Int. Nota");
            public static readonly string BeneficiaryProvisionInvoiceDocTotal = ContractOne.Common.Localizations.LanguageExtension.i18n("Total da Nota");
            public static readonly string ContractAlternateNumber = ContractOne.Common.Localizations.LanguageExtension.i18n("Nº Alternativo");
            public static readonly string ContractClassificationId = ContractOne.Common.Localizations.LanguageExtension.i18n("Classificação");
            public static readonly string ContractProjectId = ContractOne.Common.Localizations.LanguageExtension.i18n("Projeto");
            public static readonly string ContractPaymentMethod = ContractOne.Common.Localizations.LanguageExtension.i18n("Forma de Pagamento");
            public static readonly string ContractGroupNum = ContractOne.Common.Localizations.LanguageExtension.i18n("Cond. Pagamento");
            public static readonly string BusinessPlaceId = ContractOne.Common.Localizations.LanguageExtension.i18n("Código da Filial");
            public static readonly string BusinessPlaceName = ContractOne.Common.Localizations.LanguageExtension.i18n("Nome da Filial");
            public static readonly string CntctPrsnCode = ContractOne.Common.Localizations.LanguageExtension.i18n("Cód. Pessoa de Contato");
            public static readonly string CntctPrsnName = ContractOne.Common.Localizations.LanguageExtension.i18n("Contato");
            public static readonly string BankAbsEntry = ContractOne.Common.Localizations.LanguageExtension.i18n("Nº Interno do Banco");
            public static readonly string BankCode = ContractOne.Common.Localizations.LanguageExtension.i18n("Código do Banco");
            public static readonly string BankAccount = ContractOne.Common.Localizations.LanguageExtension.i18n("Nº da Conta");
            public static readonly string BankAccountName = ContractOne.Common.Localizations.LanguageExtension.i18n("Nome da Conta");
            public static readonly string BankBranch = ContractOne.Common.Localizations.LanguageExtension.i18n("Agência");
        }

        /// <summary>
        /// The getter converts the field's stored value with GetDecimal. The setter stores the
        /// decimal in Value, so a later get reads it back through GetDecimal.
        /// </summary>
        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public int BeneficiaryProvisionId
        {
            get { return m_BeneficiaryProvisionId.GetInt32(); }
            set { m_BeneficiaryProvisionId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Raw int form of the classification. Setting it also changes what
        /// ClassificationProvisionTypeEnum, IsCentralized and IsSprayed return.
        /// </summary>
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }
        /// <summary>
        /// Casting an int to an enum never fails in C#. A stored int with no named member comes
        /// back as that bare number, and IsCentralized and IsSprayed then both return false. The
        /// setter stores the enum's underlying int through ClassificationProvisionType.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get { return (ClassificationProvisionTypeEnum)ClassificationProvisionType; }
            set { ClassificationProvisionType = (int)value; }
        }
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        /// <summary>
        /// Read through GetDateTime and written as a DateTime.
        /// </summary>
        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }

        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }

        public DateTime BeneficiaryProvisionDueDate
        {
            get { return m_BeneficiaryProvisionDueDate.GetDateTime(); }
            set { m_BeneficiaryProvisionDueDate.Value = value; }
        }

        /// <summary>
        /// Separate from DocTotal. GetDocTotalToAllow ignores this value. For example, with
        /// DocTotal 1500.00 and this total 1200.00 the method still returns 1500.00.
        /// </summary>
        public decimal BeneficiaryProvisionDocTotal
        {
            get { return m_BeneficiaryProvisionDocTotal.GetDecimal(); }
            set { m_BeneficiaryProvisionDocTotal.Value = value; }
        }

        public int BeneficiaryProvisionStatus
        {
            get { return m_BeneficiaryProvisionStatus.GetInt32(); }
            set { m_BeneficiaryProvisionStatus.Value = value; }
        }
        /// <summary>
        /// An enum view over BeneficiaryProvisionStatus. Both properties share
        /// m_BeneficiaryProvisionStatus, so setting either one updates the other.
        /// </summary>
        public BeneficiaryProvisionStatusEnum BeneficiaryProvisionStatusEnum
        {
            get { return (BeneficiaryProvisionStatusEnum)BeneficiaryProvisionStatus; }
            set { BeneficiaryProvisionStatus = (int)value; }
        }

        /// <summary>
        /// The provision order id and the order DocEntry are two distinct int fields. Setting one
        /// does not fill the other.
        /// </summary>
        public int BeneficiaryProvisionOrderId
        {
            get { return m_BeneficiaryProvisionOrderId.GetInt32(); }
            set { m_BeneficiaryProvisionOrderId.Value = value; }
        }

        public string BeneficiaryProvisionOrderCardCode
        {
            get { return m_BeneficiaryProvisionOrderCardCode.GetString(); }
            set { m_BeneficiaryProvisionOrderCardCode.Value = value; }
        }

        public string BeneficiaryProvisionOrderCardName
        {
            get { return m_BeneficiaryProvisionOrderCardName.GetString(); }
            set { m_BeneficiaryProvisionOrderCardName.Value = value; }
        }

        public DateTime BeneficiaryProvisionOrderDateAdd
        {
            get { return m_BeneficiaryProvisionOrderDateAdd.GetDateTime(); }
            set { m_BeneficiaryProvisionOrderDateAdd.Value = value; }
        }

        public int BeneficiaryProvisionOrderDocEntry
        {
            get { return m_BeneficiaryProvisionOrderDocEntry.GetInt32(); }
            set { m_BeneficiaryProvisionOrderDocEntry.Value = value; }
        }

        public int BeneficiaryProvisionOrderDocStatus
        {
            get { return m_BeneficiaryProvisionOrderDocStatus.GetInt32(); }
            set { m_BeneficiaryProvisionOrderDocStatus.Value = value; }
        }
        /// <summary>
        /// Shares BeneficiaryProvisionDocStatusEnum with the invoice status view. IsOrderOpen
        /// compares this property with the Open member.
        /// </summary>
        public BeneficiaryProvisionDocStatusEnum BeneficiaryProvisionOrderDocStatusEnum
        {
            get { return (BeneficiaryProvisionDocStatusEnum)BeneficiaryProvisionOrderDocStatus; }
            set { BeneficiaryProvisionOrderDocStatus = (int)value; }
        }

        public decimal BeneficiaryProvisionOrderDocTotal
        {
            get { return m_BeneficiaryProvisionOrderDocTotal.GetDecimal(); }
            set { m_BeneficiaryProvisionOrderDocTotal.Value = value; }
        }

        /// <summary>
        /// The provision invoice id is kept apart from BeneficiaryProvisionInvoiceDocEntry, in the
        /// same way as the order id and DocEntry pair.
        /// </summary>
        public int BeneficiaryProvisionInvoiceId
        {
            get { return m_BeneficiaryProvisionInvoiceId.GetInt32(); }
            set { m_BeneficiaryProvisionInvoiceId.Value = value; }
        }

        public string BeneficiaryProvisionInvoiceCardCode
        {
            get { return m_BeneficiaryProvisionInvoiceCardCode.GetString(); }
            set { m_BeneficiaryProvisionInvoiceCardCode.Value = value; }
        }

        public string BeneficiaryProvisionInvoiceCardName
        {
            get { return m_BeneficiaryProvisionInvoiceCardName.GetString(); }
            set { m_BeneficiaryProvisionInvoiceCardName.Value = value; }
        }

        public DateTime BeneficiaryProvisionInvoiceDateAdd
        {
            get { return m_BeneficiaryProvisionInvoiceDateAdd.GetDateTime(); }
            set { m_BeneficiaryProvisionInvoiceDateAdd.Value = value; }
        }

        public int BeneficiaryProvisionInvoiceDocEntry
        {
            get { return m_BeneficiaryProvisionInvoiceDocEntry.GetInt32(); }
            set { m_BeneficiaryProvisionInvoiceDocEntry.Value = value; }
        }

        public int BeneficiaryProvisionInvoiceDocStatus
        {
            get { return m_BeneficiaryProvisionInvoiceDocStatus.GetInt32(); }
            set { m_BeneficiaryProvisionInvoiceDocStatus.Value = value; }
        }
        /// <summary>
        /// An enum view over the invoice document status int. Writes go through
        /// BeneficiaryProvisionInvoiceDocStatus as the underlying int, and reads cast that int
        /// back, even when it has no named member.
        /// </summary>
        public BeneficiaryProvisionDocStatusEnum BeneficiaryProvisionInvoiceDocStatusEnum
        {
            get { return (BeneficiaryProvisionDocStatusEnum)BeneficiaryProvisionInvoiceDocStatus; }
            set { BeneficiaryProvisionInvoiceDocStatus = (int)value; }
        }

        /// <summary>
        /// The invoice total stands next to the order total and the provision total. No method in
        /// this type adds or compares these three totals.
        /// </summary>
        public decimal BeneficiaryProvisionInvoiceDocTotal
        {
            get { return m_BeneficiaryProvisionInvoiceDocTotal.GetDecimal(); }
            set { m_BeneficiaryProvisionInvoiceDocTotal.Value = value; }
        }

        /// <summary>
        /// Contract text values are returned through GetString exactly as stored in the field.
        /// </summary>
        public string ContractAlternateNumber
        {
            get { return m_ContractAlternateNumber.GetString(); }
            set { m_ContractAlternateNumber.Value = value; }
        }

        public int ContractClassificationId
        {
            get { return m_ContractClassificationId.GetInt32(); }
            set { m_ContractClassificationId.Value = value; }
        }

        public string ContractProjectId
        {
            get { return m_ContractProjectId.GetString(); }
            set { m_ContractProjectId.Value = value; }
        }

        public string ContractPaymentMethod
        {
            get { return m_ContractPaymentMethod.GetString(); }
            set { m_ContractPaymentMethod.Value = value; }
        }

        public short ContractGroupNum
        {
            get { return m_ContractGroupNum.GetInt16(); }
            set { m_ContractGroupNum.Value = value; }
        }

        /// <summary>
        /// The branch id and branch name are set independently. Nothing here looks up one from the
        /// other.
        /// </summary>
        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }

        public string BusinessPlaceName
        {
            get { return m_BusinessPlaceName.GetString(); }
            set { m_BusinessPlaceName.Value = value; }
        }

        /// <summary>
        /// The contact code and contact name are separate fields, each with its own getter, and no
        /// code here ties them together.
        /// </summary>
        public int CntctPrsnCode
        {
            get { return m_CntctPrsnCode.GetInt32(); }
            set { m_CntctPrsnCode.Value = value; }
        }

        public string CntctPrsnName
        {
            get { return m_CntctPrsnName.GetString(); }
            set { m_CntctPrsnName.Value = value; }
        }

        /// <summary>
        /// The bank entry number is an int, while the code, account, account name and branch that
        /// follow are strings read through GetString.
        /// </summary>
        public int BankAbsEntry
        {
            get { return m_BankAbsEntry.GetInt32(); }
            set { m_BankAbsEntry.Value = value; }
        }

        public string BankCode
        {
            get { return m_BankCode.GetString(); }
            set { m_BankCode.Value = value; }
        }

        public string BankAccount
        {
            get { return m_BankAccount.GetString(); }
            set { m_BankAccount.Value = value; }
        }

        public string BankAccountName
        {
            get { return m_BankAccountName.GetString(); }
            set { m_BankAccountName.Value = value; }
        }

        public string BankBranch
        {
            get { return m_BankBranch.GetString(); }
            set { m_BankBranch.Value = value; }
        }

        /// <summary>
        /// Implements IDocumentTotalToAllow by returning DocTotal unchanged. Callers that go
        /// through the interface never see the provision, order or invoice totals; they get only
        /// whatever value was last stored in m_DocTotal.
        /// </summary>
        public decimal GetDocTotalToAllow()
            => DocTotal;

        /// <summary>
        /// Inside this class, the first ClassificationProvisionTypeEnum resolves to the enum type
        /// and the one in parentheses to the property. Enum.Equals boxes the argument and is true
        /// only when the type and underlying value both match, so the result is true only for a
        /// stored int equal to Centralized.
        /// </summary>
        public bool IsCentralized()
            => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// The same comparison as IsCentralized, made against the Sprayed member. For a stored int
        /// that matches neither member, both methods return false.
        /// </summary>
        public bool IsSprayed()
            => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// Looks only at the order document status. An open invoice does not make this return true,
        /// and an int that maps to no named member returns false.
        /// </summary>
        public bool IsOrderOpen()
            => BeneficiaryProvisionDocStatusEnum.Open.Equals(BeneficiaryProvisionOrderDocStatusEnum);

        /// <summary>
        /// The invoice counterpart of IsOrderOpen. It reads
        /// BeneficiaryProvisionInvoiceDocStatusEnum and compares it with the Open member of
        /// BeneficiaryProvisionDocStatusEnum.
        /// </summary>
        public bool IsInvoiceOpen()
            => BeneficiaryProvisionDocStatusEnum.Open.Equals(BeneficiaryProvisionInvoiceDocStatusEnum);

        public override void Create()
        {
        }
    }
}

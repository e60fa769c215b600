/*
 * Holds one flat row that joins a rent measurement with its contract, undertaking, product,
 * beneficiary, order and invoice columns, exposed as typed properties. Every column is a private
 * readonly TableAdapterField built from a name in FieldsName, a caption in FieldsDescription and a
 * type or an integer, so the three lists stay aligned member by member. Each getter reads its
 * field through a typed Get call and each setter assigns the field's Value, so the row's state
 * lives only in those field objects. Enum properties wrap int ones, and the interface methods at
 * the end report DocTotal as the document total.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Interfaces;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Provisions.RentMeasurements.ViewModels
{
    /// <summary>
    /// Derives from TableAdapter and answers both total interfaces from the same DocTotal column,
    /// so code that works through IDocumentTotal or IDocumentTotalToAllow sees one number from
    /// either.
    /// </summary>
    public class RentMeasurementViewModel : TableAdapter, IDocumentTotal, IDocumentTotalToAllow
    {
        /// <summary>
        /// Column names passed as the first argument of each TableAdapterField below; each string
        /// matches its member name, but the field receives the string, so changing a string changes
        /// the name the column is built with while the property keeping the old name still reads
        /// it.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// These are static readonly rather than const, so they are read at run time instead of
            /// being copied into callers at compile time, and they cannot be used as switch case
            /// labels or attribute arguments.
            /// </summary>
            public static readonly string DocTotal = "DocTotal";
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string RentMeasurementDueDate = "RentMeasurementDueDate";
            public static readonly string RentMeasurementDocTotal = "RentMeasurementDocTotal";
            public static readonly string RentMeasurementStatus = "RentMeasurementStatus";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string Weight = "Weight";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
            public static readonly string RentMeasurementBeneficiaryDateAdd = "RentMeasurementBeneficiaryDateAdd";
            public static readonly string BeneficiaryId = "BeneficiaryId";
            public static readonly string BeneficiaryCardCode = "BeneficiaryCardCode";
            public static readonly string BeneficiaryCardName = "BeneficiaryCardName";
            public static readonly string PercentageRent = "PercentageRent";
            public static readonly string RentTotal = "RentTotal";
            public static readonly string TaxSum = "TaxSum";
            public static readonly string RentMeasurementBeneficiaryStatus = "RentMeasurementBeneficiaryStatus";
            public static readonly string TaxValueRangeId = "TaxValueRangeId";
            public static readonly string RentMeasurementOrderId = "RentMeasurementOrderId";
            public static readonly string RentMeasurementOrderCardCode = "RentMeasurementOrderCardCode";
            public static readonly string RentMeasurementOrderCardName = "RentMeasurementOrderCardName";
            public static readonly string RentMeasurementOrderDateAdd = "RentMeasurementOrderDateAdd";
            public static readonly string RentMeasurementOrderDocEntry = "RentMeasurementOrderDocEntry";
            public static readonly string RentMeasurementOrderDocStatus = "RentMeasurementOrderDocStatus";
            public static readonly string RentMeasurementOrderDocTotal = "RentMeasurementOrderDocTotal";
            public static readonly string RentMeasurementInvoiceId = "RentMeasurementInvoiceId";
            public static readonly string RentMeasurementInvoiceCardCode = "RentMeasurementInvoiceCardCode";
            public static readonly string RentMeasurementInvoiceCardName = "RentMeasurementInvoiceCardName";
            public static readonly string RentMeasurementInvoiceDateAdd = "RentMeasurementInvoiceDateAdd";
            public static readonly string RentMeasurementInvoiceDocEntry = "RentMeasurementInvoiceDocEntry";
            public static readonly string RentMeasurementInvoiceDocStatus = "RentMeasurementInvoiceDocStatus";
            public static readonly string RentMeasurementInvoiceDocTotal = "RentMeasurementInvoiceDocTotal";
            public static readonly string ContractAlternateNumber = "ContractAlternateNumber";
            public static readonly string ContractClassificationId = "ContractClassificationId";
            public static readonly string ContractProjectId = "ContractProjectId";
            public static readonly string ContractPaymentMethod = "ContractPaymentMethod";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
        }

        /// <summary>
        /// Portuguese display captions passed as the second argument of each field, one per
        /// FieldsName member with matching member names; some captions, such as those for
        /// RentMeasurementId, RentMeasurementProductId and RentMeasurementBeneficiaryId, are the
        /// column name itself.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DocTotal = "Total";
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string ContractId = "Contrato";
            public static readonly string ClassificationProvisionType = "Tipo de fat. (Dist.)";
            public static readonly string MeasurementId = "Medição";
            public static readonly string CompanyId = "Empresa";
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string RentMeasurementDueDate = "Vencimento";
            public static readonly string RentMeasurementDocTotal = "Total Aluguel de Medição";
            public static readonly string RentMeasurementStatus = "Status Aluguel de Medição";
            public static readonly string UndertakingId = "Emp. Cód. Interno";
            public static readonly string UndertakingCode = "Cód. Empreendimento";
            public static readonly string UndertakingName = "Nome Empreendimento";
            public static readonly string DistributionPrct = "% Para Distribuição";
            public static readonly string DistributionValue = "Valor Para Distribuição";
            public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
            public static readonly string ProductId = "Produto Id";
            public static readonly string ProductCode = "Código Produto";
            public static readonly string ProductName = "Nome Produto";
            public static readonly string Weight = "Peso";
            public static readonly string TransferValue = "TransferVValor Repassealue";
            public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
            public static readonly string RentMeasurementBeneficiaryDateAdd = "Data de Cadastro";
            public static readonly string BeneficiaryId = "Benef. Id";
            public static readonly string BeneficiaryCardCode = "Código do Beneficiário";
            public static readonly string BeneficiaryCardName = "Nome Beneficiário";
            public static readonly string PercentageRent = "% Aluguel";
            public static readonly string RentTotal = "Total a Distribuir";
            public static readonly string TaxSum = "Total do Imposto";
            public static readonly string RentMeasurementBeneficiaryStatus = "Status";
            public static readonly string TaxValueRangeId = "Cód. Inter. Imposto";
            public static readonly string RentMeasurementOrderId = "Cód. Med. Pedido";
            /// <summary>
            /// The order partner code and name captions are the same strings as the invoice partner
            /// captions further down, so a view showing both groups gets two pairs of identical
            /// headers; only the column names tell the groups apart.
            /// </summary>
            public static readonly string RentMeasurementOrderCardCode = "Código Parceiro";
            public static readonly string RentMeasurementOrderCardName = "Nome Parceiro";
            public static readonly string RentMeasurementOrderDateAdd = "Data do Pedido";
            public static readonly string RentMeasurementOrderDocEntry = "Pedido";
            public static readonly string RentMeasurementOrderDocStatus = "Status Int. Pedido";
            public static readonly string RentMeasurementOrderDocTotal = "Total do Pedido";
            public static readonly string RentMeasurementInvoiceId = "Cód. Med. Nota";
            public static readonly string RentMeasurementInvoiceCardCode = "Código Parceiro";
            public static readonly string RentMeasurementInvoiceCardName = "Nome Parceiro";
            public static readonly string RentMeasurementInvoiceDateAdd = "Data da Nota";
            public static readonly string RentMeasurementInvoiceDocEntry = "Nota";
            public static readonly string RentMeasurementInvoiceDocStatus = "Status Int. Nota";
            public static readonly string RentMeasurementInvoiceDocTotal = "Total da Nota";
            public static readonly string ContractAlternateNumber = "Nº Alternativo";
            public static readonly string ContractClassificationId = "Classificação";
            public static readonly string ContractProjectId = "Projeto";
            public static readonly string ContractPaymentMethod = "Forma de Pagamento";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
        }

        /// <summary>
        /// Each column is a readonly field, so the reference to its TableAdapterField is fixed once
        /// built while its Value changes through the setters. C# runs field initializers before the
        /// base TableAdapter constructor, so these objects already exist if that constructor calls
        /// any override on this class.
        /// </summary>
        readonly private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// Id and status columns are built with DbType.Int32 and read back through GetInt32 in
        /// their properties.
        /// </summary>
        readonly private TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);
        readonly private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly private TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        readonly private TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        readonly private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// The two reference dates use DbType.DateTime; nothing in this class checks that the
        /// initial date falls before the final one.
        /// </summary>
        readonly private TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        readonly private TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        /// <summary>
        /// The due date is built with DbType.Date while the other date columns use DbType.DateTime;
        /// its property is still typed DateTime and read through GetDateTime.
        /// </summary>
        readonly private TableAdapterField m_RentMeasurementDueDate = new TableAdapterField(FieldsName.RentMeasurementDueDate, FieldsDescription.RentMeasurementDueDate, DbType.Date);
        readonly private TableAdapterField m_RentMeasurementDocTotal = new TableAdapterField(FieldsName.RentMeasurementDocTotal, FieldsDescription.RentMeasurementDocTotal, DbType.Decimal);
        readonly private TableAdapterField m_RentMeasurementStatus = new TableAdapterField(FieldsName.RentMeasurementStatus, FieldsDescription.RentMeasurementStatus, DbType.Int32);
        readonly private TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        /// <summary>
        /// Text columns pass an integer as the third argument in place of a DbType; the values used
        /// are 15, 20, 100 and 200, and the matching properties read them with GetString.
        /// </summary>
        readonly private TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        readonly private TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        /// <summary>
        /// Only four decimal columns, DistributionPrct, DistributionValue, RentTotal and TaxSum,
        /// pass the extra numbers 18 and 6 after DbType.Decimal; DocTotal, RentMeasurementDocTotal,
        /// Weight, TransferValue, PercentageRent and the order and invoice totals use the
        /// three-argument form.
        /// </summary>
        readonly private TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18, 6);
        readonly private TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);
        readonly private TableAdapterField m_RentMeasurementProductId = new TableAdapterField(FieldsName.RentMeasurementProductId, FieldsDescription.RentMeasurementProductId, DbType.Int32);
        readonly private TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        readonly private TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        readonly private TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, 100);
        readonly private TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal);
        readonly private TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal);
        /// <summary>
        /// Beneficiary columns: the link record id and date added, the beneficiary's id, code and
        /// name, its rent share, amounts, status and tax range id.
        /// </summary>
        readonly private TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementBeneficiaryDateAdd = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryDateAdd, FieldsDescription.RentMeasurementBeneficiaryDateAdd, DbType.DateTime);
        readonly private TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        readonly private TableAdapterField m_BeneficiaryCardCode = new TableAdapterField(FieldsName.BeneficiaryCardCode, FieldsDescription.BeneficiaryCardCode, 20);
        readonly private TableAdapterField m_BeneficiaryCardName = new TableAdapterField(FieldsName.BeneficiaryCardName, FieldsDescription.BeneficiaryCardName, 200);
        readonly private TableAdapterField m_PercentageRent = new TableAdapterField(FieldsName.PercentageRent, FieldsDescription.PercentageRent, DbType.Decimal);
        readonly private TableAdapterField m_RentTotal = new TableAdapterField(FieldsName.RentTotal, FieldsDescription.RentTotal, DbType.Decimal, 18, 6);
        readonly private TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, DbType.Decimal, 18, 6);
        readonly private TableAdapterField m_RentMeasurementBeneficiaryStatus = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryStatus, FieldsDescription.RentMeasurementBeneficiaryStatus, DbType.Int32);
        readonly private TableAdapterField m_TaxValueRangeId = new TableAdapterField(FieldsName.TaxValueRangeId, FieldsDescription.TaxValueRangeId, DbType.Int32);
        /// <summary>
        /// Order columns: link id, partner code and name, date added, DocEntry, status and total;
        /// the invoice group below has the same shape and types.
        /// </summary>
        readonly private TableAdapterField m_RentMeasurementOrderId = new TableAdapterField(FieldsName.RentMeasurementOrderId, FieldsDescription.RentMeasurementOrderId, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementOrderCardCode = new TableAdapterField(FieldsName.RentMeasurementOrderCardCode, FieldsDescription.RentMeasurementOrderCardCode, 20);
        readonly private TableAdapterField m_RentMeasurementOrderCardName = new TableAdapterField(FieldsName.RentMeasurementOrderCardName, FieldsDescription.RentMeasurementOrderCardName, 200);
        readonly private TableAdapterField m_RentMeasurementOrderDateAdd = new TableAdapterField(FieldsName.RentMeasurementOrderDateAdd, FieldsDescription.RentMeasurementOrderDateAdd, DbType.DateTime);
        readonly private TableAdapterField m_RentMeasurementOrderDocEntry = new TableAdapterField(FieldsName.RentMeasurementOrderDocEntry, FieldsDescription.RentMeasurementOrderDocEntry, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementOrderDocStatus = new TableAdapterField(FieldsName.RentMeasurementOrderDocStatus, FieldsDescription.RentMeasurementOrderDocStatus, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementOrderDocTotal = new TableAdapterField(FieldsName.RentMeasurementOrderDocTotal, FieldsDescription.RentMeasurementOrderDocTotal, DbType.Decimal);
        readonly private TableAdapterField m_RentMeasurementInvoiceId = new TableAdapterField(FieldsName.RentMeasurementInvoiceId, FieldsDescription.RentMeasurementInvoiceId, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementInvoiceCardCode = new TableAdapterField(FieldsName.RentMeasurementInvoiceCardCode, FieldsDescription.RentMeasurementInvoiceCardCode, 20);
        readonly private TableAdapterField m_RentMeasurementInvoiceCardName = new TableAdapterField(FieldsName.RentMeasurementInvoiceCardName, FieldsDescription.RentMeasurementInvoiceCardName, 200);
        readonly private TableAdapterField m_RentMeasurementInvoiceDateAdd = new TableAdapterField(FieldsName.RentMeasurementInvoiceDateAdd, FieldsDescription.RentMeasurementInvoiceDateAdd, DbType.DateTime);
        readonly private TableAdapterField m_RentMeasurementInvoiceDocEntry = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocEntry, FieldsDescription.RentMeasurementInvoiceDocEntry, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementInvoiceDocStatus = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocStatus, FieldsDescription.RentMeasurementInvoiceDocStatus, DbType.Int32);
        readonly private TableAdapterField m_RentMeasurementInvoiceDocTotal = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocTotal, FieldsDescription.RentMeasurementInvoiceDocTotal, DbType.Decimal);
        /// <summary>
        /// Contract header columns carried on every row alongside the measurement data, followed by
        /// the business place id and name.
        /// </summary>
        readonly private TableAdapterField m_ContractAlternateNumber = new TableAdapterField(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        readonly private TableAdapterField m_ContractClassificationId = new TableAdapterField(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, 100);
        readonly private TableAdapterField m_ContractProjectId = new TableAdapterField(FieldsName.ContractProjectId, FieldsDescription.ContractProjectId, 20);
        readonly private TableAdapterField m_ContractPaymentMethod = new TableAdapterField(FieldsName.ContractPaymentMethod, FieldsDescription.ContractPaymentMethod, 15);
        readonly private TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        readonly private TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);

        /// <summary>
        /// Create is overridden with an empty body, so this class adds no creation step of its own;
        /// every column it exposes comes from the field initializers above.
        /// </summary>
        public override void Create() { }

        /// <summary>
        /// DocTotal is its own column, separate from RentMeasurementDocTotal and the order and
        /// invoice totals; setting any of those leaves it unchanged, and it is the value both
        /// interface methods at the end return.
        /// </summary>
        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        /// <summary>
        /// Identifier of the rent measurement record this row describes; distinct from
        /// MeasurementId further down, which is a separate column.
        /// </summary>
        public int RentMeasurementId
        {
            get { return m_RentMeasurementId.GetInt32(); }
            set { m_RentMeasurementId.Value = value; }
        }

        /// <summary>
        /// Contract the measurement belongs to; the ContractAlternateNumber, ContractProjectId and
        /// ContractPaymentMethod columns further down hold other contract details for the same row.
        /// </summary>
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Raw int for the provision type; ClassificationProvisionTypeEnum below reads and writes
        /// through this property, so the int and the enum view always agree.
        /// </summary>
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }

        /// <summary>
        /// The getter casts the stored int to the enum without checking it; C# allows any int in
        /// such a cast, so a value with no named member comes back as an unnamed enum value instead
        /// of throwing. The setter stores (int)value through ClassificationProvisionType, so the
        /// field only ever holds the int.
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
        /// Start of the reference period; paired with ReferenceDateFinal, and both are stored as
        /// given with no ordering check in this class.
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

        public DateTime RentMeasurementDueDate
        {
            get { return m_RentMeasurementDueDate.GetDateTime(); }
            set { m_RentMeasurementDueDate.Value = value; }
        }

        public decimal RentMeasurementDocTotal
        {
            get { return m_RentMeasurementDocTotal.GetDecimal(); }
            set { m_RentMeasurementDocTotal.Value = value; }
        }

        public int RentMeasurementStatus
        {
            get { return m_RentMeasurementStatus.GetInt32(); }
            set { m_RentMeasurementStatus.Value = value; }
        }

        /// <summary>
        /// Same int-to-enum wrapping as the provision type, over RentMeasurementStatus; the enum
        /// property is named StatusEnum, not RentMeasurementStatusEnum, while the int it wraps
        /// keeps the longer name.
        /// </summary>
        public RentMeasurementStatusEnum StatusEnum
        {
            get { return (RentMeasurementStatusEnum)RentMeasurementStatus; }
            set { RentMeasurementStatus = (int)value; }
        }

        /// <summary>
        /// Undertaking id, code and name are three independent columns; nothing here looks up the
        /// code or name from the id.
        /// </summary>
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }

        public string UndertakingName
        {
            get { return m_UndertakingName.GetString(); }
            set { m_UndertakingName.Value = value; }
        }

        /// <summary>
        /// DistributionPrct and DistributionValue are stored independently; this class derives
        /// neither from the other nor from DocTotal, so any link between them has to be kept by the
        /// code that sets them.
        /// </summary>
        public decimal DistributionPrct
        {
            get { return m_DistributionPrct.GetDecimal(); }
            set { m_DistributionPrct.Value = value; }
        }

        public decimal DistributionValue
        {
            get { return m_DistributionValue.GetDecimal(); }
            set { m_DistributionValue.Value = value; }
        }

        /// <summary>
        /// Product columns: the link record id, then the product's id, code and name, followed by
        /// its Weight and TransferValue amounts.
        /// </summary>
        public int RentMeasurementProductId
        {
            get { return m_RentMeasurementProductId.GetInt32(); }
            set { m_RentMeasurementProductId.Value = value; }
        }

        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }

        public string ProductCode
        {
            get { return m_ProductCode.GetString(); }
            set { m_ProductCode.Value = value; }
        }

        public string ProductName
        {
            get { return m_ProductName.GetString(); }
            set { m_ProductName.Value = value; }
        }

        /// <summary>
        /// Weight is a plain stored decimal; nothing in this class uses it to split or scale
        /// TransferValue or any total.
        /// </summary>
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }

        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            set { m_TransferValue.Value = value; }
        }

        /// <summary>
        /// Id of the link record between this measurement and a beneficiary, separate from
        /// BeneficiaryId, which identifies the beneficiary itself.
        /// </summary>
        public int RentMeasurementBeneficiaryId
        {
            get { return m_RentMeasurementBeneficiaryId.GetInt32(); }
            set { m_RentMeasurementBeneficiaryId.Value = value; }
        }

        public DateTime RentMeasurementBeneficiaryDateAdd
        {
            get { return m_RentMeasurementBeneficiaryDateAdd.GetDateTime(); }
            set { m_RentMeasurementBeneficiaryDateAdd.Value = value; }
        }

        public int BeneficiaryId
        {
            get { return m_BeneficiaryId.GetInt32(); }
            set { m_BeneficiaryId.Value = value; }
        }

        public string BeneficiaryCardCode
        {
            get { return m_BeneficiaryCardCode.GetString(); }
            set { m_BeneficiaryCardCode.Value = value; }
        }

        public string BeneficiaryCardName
        {
            get { return m_BeneficiaryCardName.GetString(); }
            set { m_BeneficiaryCardName.Value = value; }
        }

        /// <summary>
        /// PercentageRent, RentTotal and TaxSum are separate columns; RentTotal is not computed
        /// from PercentageRent and TaxSum is not subtracted from anything in this class.
        /// </summary>
        public decimal PercentageRent
        {
            get { return m_PercentageRent.GetDecimal(); }
            set { m_PercentageRent.Value = value; }
        }

        public decimal RentTotal
        {
            get { return m_RentTotal.GetDecimal(); }
            set { m_RentTotal.Value = value; }
        }

        public decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        public int RentMeasurementBeneficiaryStatus
        {
            get { return m_RentMeasurementBeneficiaryStatus.GetInt32(); }
            set { m_RentMeasurementBeneficiaryStatus.Value = value; }
        }

        /// <summary>
        /// Enum view of the beneficiary status int, built with the same unchecked cast and
        /// write-back as the other enum properties.
        /// </summary>
        public RentMeasurementBeneficiaryStatusEnum RentMeasurementBeneficiaryStatusEnum
        {
            get { return (RentMeasurementBeneficiaryStatusEnum)RentMeasurementBeneficiaryStatus; }
            set { RentMeasurementBeneficiaryStatus = (int)value; }
        }

        public int TaxValueRangeId
        {
            get { return m_TaxValueRangeId.GetInt32(); }
            set { m_TaxValueRangeId.Value = value; }
        }

        /// <summary>
        /// Order link id; the partner code, name, date, DocEntry, status and total that follow all
        /// describe this same order.
        /// </summary>
        public int RentMeasurementOrderId
        {
            get { return m_RentMeasurementOrderId.GetInt32(); }
            set { m_RentMeasurementOrderId.Value = value; }
        }

        public string RentMeasurementOrderCardCode
        {
            get { return m_RentMeasurementOrderCardCode.GetString(); }
            set { m_RentMeasurementOrderCardCode.Value = value; }
        }

        public string RentMeasurementOrderCardName
        {
            get { return m_RentMeasurementOrderCardName.GetString(); }
            set { m_RentMeasurementOrderCardName.Value = value; }
        }

        public DateTime RentMeasurementOrderDateAdd
        {
            get { return m_RentMeasurementOrderDateAdd.GetDateTime(); }
            set { m_RentMeasurementOrderDateAdd.Value = value; }
        }

        public int RentMeasurementOrderDocEntry
        {
            get { return m_RentMeasurementOrderDocEntry.GetInt32(); }
            set { m_RentMeasurementOrderDocEntry.Value = value; }
        }

        public int RentMeasurementOrderDocStatus
        {
            get { return m_RentMeasurementOrderDocStatus.GetInt32(); }
            set { m_RentMeasurementOrderDocStatus.Value = value; }
        }

        /// <summary>
        /// Order and invoice statuses are both cast to RentMeasurementDocStatusEnum, so one set of
        /// status values serves both document kinds, while the measurement and beneficiary statuses
        /// use their own enums.
        /// </summary>
        public RentMeasurementDocStatusEnum RentMeasurementOrderDocStatusEnum
        {
            get { return (RentMeasurementDocStatusEnum)RentMeasurementOrderDocStatus; }
            set { RentMeasurementOrderDocStatus = (int)value; }
        }

        public decimal RentMeasurementOrderDocTotal
        {
            get { return m_RentMeasurementOrderDocTotal.GetDecimal(); }
            set { m_RentMeasurementOrderDocTotal.Value = value; }
        }

        /// <summary>
        /// Invoice link id; the invoice properties mirror the order ones type for type, each over
        /// its own field.
        /// </summary>
        public int RentMeasurementInvoiceId
        {
            get { return m_RentMeasurementInvoiceId.GetInt32(); }
            set { m_RentMeasurementInvoiceId.Value = value; }
        }

        public string RentMeasurementInvoiceCardCode
        {
            get { return m_RentMeasurementInvoiceCardCode.GetString(); }
            set { m_RentMeasurementInvoiceCardCode.Value = value; }
        }

        public string RentMeasurementInvoiceCardName
        {
            get { return m_RentMeasurementInvoiceCardName.GetString(); }
            set { m_RentMeasurementInvoiceCardName.Value = value; }
        }

        public DateTime RentMeasurementInvoiceDateAdd
        {
            get { return m_RentMeasurementInvoiceDateAdd.GetDateTime(); }
            set { m_RentMeasurementInvoiceDateAdd.Value = value; }
        }

        public int RentMeasurementInvoiceDocEntry
        {
            get { return m_RentMeasurementInvoiceDocEntry.GetInt32(); }
            set { m_RentMeasurementInvoiceDocEntry.Value = value; }
        }

        public int RentMeasurementInvoiceDocStatus
        {
            get { return m_RentMeasurementInvoiceDocStatus.GetInt32(); }
            set { m_RentMeasurementInvoiceDocStatus.Value = value; }
        }

        /// <summary>
        /// Enum view of the invoice status int; the same unchecked cast applies, so an unknown int
        /// comes back as an unnamed enum value.
        /// </summary>
        public RentMeasurementDocStatusEnum RentMeasurementInvoiceDocStatusEnum
        {
            get { return (RentMeasurementDocStatusEnum)RentMeasurementInvoiceDocStatus; }
            set { RentMeasurementInvoiceDocStatus = (int)value; }
        }

        public decimal RentMeasurementInvoiceDocTotal
        {
            get { return m_RentMeasurementInvoiceDocTotal.GetDecimal(); }
            set { m_RentMeasurementInvoiceDocTotal.Value = value; }
        }

        /// <summary>
        /// Alternate contract number, stored as text and read with GetString.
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

        /// <summary>
        /// Business place id and name are stored separately; nothing here keeps the name in step
        /// with the id.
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
        /// Both interface methods return DocTotal, so for this row the document total and the total
        /// to allow are the same; with DocTotal at 1500.00 each returns 1500.00 whatever
        /// RentMeasurementDocTotal or the order and invoice totals hold.
        /// </summary>
        public decimal GetDocumentTotal() => DocTotal;
        public decimal GetDocTotalToAllow() => DocTotal;
        /// <summary>
        /// ClassificationProvisionTypeEnum names both the property and its type here; because they
        /// share a name, C# binds ClassificationProvisionTypeEnum.Centralized to the enum member,
        /// and Equals then compares it with the property's value, returning true only when the
        /// stored int is Centralized's value. With that value stored, this returns true and the
        /// Sprayed check below returns false.
        /// </summary>
        public bool IsClassificationProvisionTypeCentralized() => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);
        /// <summary>
        /// Same comparison against Sprayed; an int that matches neither member makes both checks
        /// return false, so each is not simply the other's negation.
        /// </summary>
        public bool IsClassificationProvisionTypeSprayed() => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);
    }
}

/*
 * Defines a TableAdapter whose columns cover condominium measurement data at several levels:
 * header, lines, undertakings, products, owners, orders, invoices and contract details. Each
 * column is a private TableAdapterField built by its own initializer from three inputs: a column
 * name from FieldsName, a label from FieldsDescription under the same member name, and either a
 * DbType or a number. Every public property reads its field through a typed getter (GetInt32,
 * GetDecimal, GetDateTime or GetString) and writes by assigning the field's Value. The enum
 * properties have no storage of their own and cast to and from the int property next to them, so
 * both views always share one field. Two predicates at the end test the provision type through
 * that enum view.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels
{
    /// <summary>
    /// Each column is a private readonly field, so the TableAdapterField objects are fixed once the
    /// instance is built, while their contents still change through the public setters. Field
    /// initializers run in declaration order before any constructor body, so every column exists by
    /// the time code outside the class can touch the instance.
    /// </summary>
    public class CondominiumMeasurementViewModel : TableAdapter
    {
        /// <summary>
        /// The body is empty. All columns are already built by the field initializers below, so
        /// this override has nothing to set up. Any new column should be added as another
        /// initialized field, not constructed here.
        /// </summary>
        public override void Create() { }

        /// <summary>
        /// This shows the pattern every field follows: the FieldsName and FieldsDescription members
        /// share the field's name without the m_ prefix. To add or rename a column, change the
        /// field, both structs and the matching property together so the names stay aligned.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// Stored as a plain Int32 column. The ClassificationProvisionTypeEnum property and the two
        /// predicates at the end of the class read this same field through a cast.
        /// </summary>
        private readonly TableAdapterField m_ClassificationProvisionType = new(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        /// <summary>
        /// DateTime columns like this one are read back with GetDateTime. How a missing value comes
        /// back is decided by TableAdapterField, not by this class.
        /// </summary>
        private readonly TableAdapterField m_DateAdd = new(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// The initial and final reference dates are two independent DateTime columns. Nothing in
        /// this class checks that the initial date comes before the final one.
        /// </summary>
        private readonly TableAdapterField m_ReferenceDateInitial = new(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        /// <summary>
        /// Declared as DbType.Date, unlike the other date columns, which use DbType.DateTime. The
        /// property still exposes it as a DateTime through GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementDueDate = new(FieldsName.CondominiumMeasurementDueDate, FieldsDescription.CondominiumMeasurementDueDate, DbType.Date);
        /// <summary>
        /// A decimal column declared without the two trailing numbers that most other money columns
        /// pass. Whatever the shorter constructor sets for such fields applies here, as it does to
        /// the other totals built the same way.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementDocTotal = new(FieldsName.CondominiumMeasurementDocTotal, FieldsDescription.CondominiumMeasurementDocTotal, DbType.Decimal);
        /// <summary>
        /// An Int32 column that CondominiumMeasurementStatusEnum casts to and from.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementStatus = new(FieldsName.CondominiumMeasurementStatus, FieldsDescription.CondominiumMeasurementStatus, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceId = new(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        /// <summary>
        /// Passes 200 where other fields pass a DbType. Every field built this way is read back
        /// with GetString, so the number goes with text columns, and the sizes differ per column
        /// (200, 100, 50, 20, 15).
        /// </summary>
        private readonly TableAdapterField m_BusinessPlaceName = new(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        /// <summary>
        /// This block of line columns starts here. It keeps separate ids for the line itself, its
        /// origin line and the measurement line, all as Int32.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementLineId = new(FieldsName.CondominiumMeasurementLineId, FieldsDescription.CondominiumMeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_DocLineId = new(FieldsName.DocLineId, FieldsDescription.DocLineId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementDocLineId = new(FieldsName.MeasurementDocLineId, FieldsDescription.MeasurementDocLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        /// <summary>
        /// Decimal columns from here on add 18 and 6 after DbType.Decimal. The same pair is used
        /// for the unit price, measurement value, distribution, charge, fee, index and owner total
        /// columns.
        /// </summary>
        private readonly TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_MeasurementValue = new(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
        /// <summary>
        /// Stored as Int32 and viewed as CondominiumIndexTypeEnum through the property of that
        /// name.
        /// </summary>
        private readonly TableAdapterField m_CondominiumIndexTypeId = new(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        /// <summary>
        /// The undertaking columns begin here: an own id, the undertaking id, a 20-wide code, a
        /// 100-wide name, and a percentage and value pair, both decimal with 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementUndertakingId = new(FieldsName.CondominiumMeasurementUndertakingId, FieldsDescription.CondominiumMeasurementUndertakingId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingCode = new(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        private readonly TableAdapterField m_UndertakingName = new(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        private readonly TableAdapterField m_DistributionPrct = new(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionValue = new(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);
        /// <summary>
        /// The product columns follow the same shape as the undertaking block: id, code of 20 and
        /// name of 100. They are followed by the charge, fee and index decimals and a product type.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementProductId = new(FieldsName.CondominiumMeasurementProductId, FieldsDescription.CondominiumMeasurementProductId, DbType.Int32);
        private readonly TableAdapterField m_ProductId = new(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        private readonly TableAdapterField m_ProductCode = new(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        private readonly TableAdapterField m_ProductName = new(FieldsName.ProductName, FieldsDescription.ProductName, 100);
        private readonly TableAdapterField m_CommonCharges = new(FieldsName.CommonCharges, FieldsDescription.CommonCharges, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumFee = new(FieldsName.CondominiumFee, FieldsDescription.CondominiumFee, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CalculationIndex = new(FieldsName.CalculationIndex, FieldsDescription.CalculationIndex, DbType.Decimal, 18, 6);
        /// <summary>
        /// Declared as DbType.Decimal without the 18 and 6 that its neighbours in this block pass.
        /// </summary>
        private readonly TableAdapterField m_TransferValue = new(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal);
        private readonly TableAdapterField m_ProductTypeId = new(FieldsName.ProductTypeId, FieldsDescription.ProductTypeId, DbType.Int32);
        /// <summary>
        /// Declared with DbType.String and no width, unlike the other text columns here, which pass
        /// a number instead of a DbType. It is still read back through GetString.
        /// </summary>
        private readonly TableAdapterField m_ProductTypeDesc = new(FieldsName.ProductTypeDesc, FieldsDescription.ProductTypeDesc, DbType.String);
        /// <summary>
        /// The owner columns start here: an own id, the owner id, a card code of 20, a card name of
        /// 200, a participation percentage, a decimal total and an Int32 status viewed through
        /// CondominiumMeasurementOwnerStatusEnum.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOwnerId = new(FieldsName.CondominiumMeasurementOwnerId, FieldsDescription.CondominiumMeasurementOwnerId, DbType.Int32);
        private readonly TableAdapterField m_OwnerId = new(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        private readonly TableAdapterField m_OwnerCardCode = new(FieldsName.OwnerCardCode, FieldsDescription.OwnerCardCode, 20);
        private readonly TableAdapterField m_OwnerCardName = new(FieldsName.OwnerCardName, FieldsDescription.OwnerCardName, 200);
        /// <summary>
        /// Declared as DbType.Decimal without the trailing 18 and 6 used by the owner total below
        /// it.
        /// </summary>
        private readonly TableAdapterField m_PercentageParticipation = new(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal);
        private readonly TableAdapterField m_CondominiumMeasurementOwnerDocTotal = new(FieldsName.CondominiumMeasurementOwnerDocTotal, FieldsDescription.CondominiumMeasurementOwnerDocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumMeasurementOwnerStatus = new(FieldsName.CondominiumMeasurementOwnerStatus, FieldsDescription.CondominiumMeasurementOwnerStatus, DbType.Int32);
        /// <summary>
        /// The order columns from here to the order total have the same shape, member for member,
        /// as the invoice columns that follow: Int32 id, card code of 20, card name of 200,
        /// DateTime added, Int32 DocEntry, Int32 status and a plain decimal total. A change to one
        /// block usually needs the same change in the other.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderId = new(FieldsName.CondominiumMeasurementOrderId, FieldsDescription.CondominiumMeasurementOrderId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementOrderCardCode = new(FieldsName.CondominiumMeasurementOrderCardCode, FieldsDescription.CondominiumMeasurementOrderCardCode, 20);
        private readonly TableAdapterField m_CondominiumMeasurementOrderCardName = new(FieldsName.CondominiumMeasurementOrderCardName, FieldsDescription.CondominiumMeasurementOrderCardName, 200);
        private readonly TableAdapterField m_CondominiumMeasurementOrderDateAdd = new(FieldsName.CondominiumMeasurementOrderDateAdd, FieldsDescription.CondominiumMeasurementOrderDateAdd, DbType.DateTime);
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocEntry = new(FieldsName.CondominiumMeasurementOrderDocEntry, FieldsDescription.CondominiumMeasurementOrderDocEntry, DbType.Int32);
        /// <summary>
        /// The order status is an Int32 column. The property
        /// CondominiumMeasurementOrderDocStatusEnum reads it as
        /// CondominiumMeasurementDocStatusEnum, the same enum type used for the invoice status.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocStatus = new(FieldsName.CondominiumMeasurementOrderDocStatus, FieldsDescription.CondominiumMeasurementOrderDocStatus, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocTotal = new(FieldsName.CondominiumMeasurementOrderDocTotal, FieldsDescription.CondominiumMeasurementOrderDocTotal, DbType.Decimal);
        /// <summary>
        /// The invoice block mirrors the order block above it. Keep the two in step when adding or
        /// resizing a column.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceId = new(FieldsName.CondominiumMeasurementInvoiceId, FieldsDescription.CondominiumMeasurementInvoiceId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardCode = new(FieldsName.CondominiumMeasurementInvoiceCardCode, FieldsDescription.CondominiumMeasurementInvoiceCardCode, 20);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardName = new(FieldsName.CondominiumMeasurementInvoiceCardName, FieldsDescription.CondominiumMeasurementInvoiceCardName, 200);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDateAdd = new(FieldsName.CondominiumMeasurementInvoiceDateAdd, FieldsDescription.CondominiumMeasurementInvoiceDateAdd, DbType.DateTime);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocEntry = new(FieldsName.CondominiumMeasurementInvoiceDocEntry, FieldsDescription.CondominiumMeasurementInvoiceDocEntry, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocStatus = new(FieldsName.CondominiumMeasurementInvoiceDocStatus, FieldsDescription.CondominiumMeasurementInvoiceDocStatus, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocTotal = new(FieldsName.CondominiumMeasurementInvoiceDocTotal, FieldsDescription.CondominiumMeasurementInvoiceDocTotal, DbType.Decimal);
        /// <summary>
        /// The contract-level columns close the list. They are all built with a number in place of
        /// a DbType: 100 for the alternate number and classification, 20 for the project and 15 for
        /// the payment method.
        /// </summary>
        private readonly TableAdapterField m_ContractAlternateNumber = new(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        private readonly TableAdapterField m_ContractClassificationId = new(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, 100);
        private readonly TableAdapterField m_ContractProjectId = new(FieldsName.ContractProjectId, FieldsDescription.ContractProjectId, 20);
        private readonly TableAdapterField m_ContractPaymentMethod = new(FieldsName.ContractPaymentMethod, FieldsDescription.ContractPaymentMethod, 15);

        /// <summary>
        /// Column names held as strings equal to their member names, so each field's name can be
        /// found by its identifier. Because they are static readonly rather than const, they are
        /// set when the struct's static members initialize and cannot serve where C# needs a
        /// compile-time constant, such as switch case labels or attribute arguments.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Each entry in this struct must be unique. Duplicate labels in FieldsDescription are
            /// harmless, but two fields sharing a name here would make them indistinguishable by
            /// name.
            /// </summary>
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string CondominiumMeasurementDueDate = "CondominiumMeasurementDueDate";
            public static readonly string CondominiumMeasurementDocTotal = "CondominiumMeasurementDocTotal";
            public static readonly string CondominiumMeasurementStatus = "CondominiumMeasurementStatus";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string CondominiumMeasurementLineId = "CondominiumMeasurementLineId";
            public static readonly string DocLineId = "DocLineId";
            public static readonly string MeasurementDocLineId = "MeasurementDocLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string CondominiumMeasurementUndertakingId = "CondominiumMeasurementUndertakingId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string CondominiumMeasurementProductId = "CondominiumMeasurementProductId";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string CommonCharges = "CommonCharges";
            public static readonly string CondominiumFee = "CondominiumFee";
            public static readonly string CalculationIndex = "CalculationIndex";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string ProductTypeId = "ProductTypeId";
            public static readonly string ProductTypeDesc = "ProductTypeDesc";
            public static readonly string CondominiumMeasurementOwnerId = "CondominiumMeasurementOwnerId";
            public static readonly string OwnerId = "OwnerId";
            public static readonly string OwnerCardCode = "OwnerCardCode";
            public static readonly string OwnerCardName = "OwnerCardName";
            public static readonly string PercentageParticipation = "PercentageParticipation";
            public static readonly string CondominiumMeasurementOwnerDocTotal = "CondominiumMeasurementOwnerDocTotal";
            public static readonly string CondominiumMeasurementOwnerStatus = "CondominiumMeasurementOwnerStatus";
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
        }

        /// <summary>
        /// Display labels for the columns, each passed through i18n, which is statically imported
        /// from LanguageExtension. Since these are static readonly, each i18n call runs once, when
        /// the struct's statics first initialize. The label then stays whatever i18n returned at
        /// that moment, for the life of the process.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Labels are looked up by the same member name as in FieldsName. A label missing here
            /// breaks the matching field initializer at compile time, not at run time.
            /// </summary>
            public static readonly string CondominiumMeasurementId = i18n("Med. de Cond.");
            public static readonly string ContractId = i18n("Contrato");
            public static readonly string ClassificationProvisionType = i18n("Tipo de fat. (Dist.)");
            public static readonly string MeasurementId = i18n("Medição");
            public static readonly string DateAdd = i18n("Data de Cadastro");
            public static readonly string CompanyId = i18n("Empresa");
            public static readonly string ReferenceDateInitial = i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = i18n("Referência Final");
            public static readonly string CondominiumMeasurementDueDate = i18n("Vencimento");
            public static readonly string CondominiumMeasurementDocTotal = i18n("Total Dist. de Medição");
            public static readonly string CondominiumMeasurementStatus = i18n("Status Dist. de Medição");
            public static readonly string BusinessPlaceId = i18n("Código da Filial");
            public static readonly string BusinessPlaceName = i18n("Nome da Filial");
            public static readonly string CondominiumMeasurementLineId = i18n("Linha Med. de Cond.");
            public static readonly string DocLineId = i18n("Linha de Origem");
            public static readonly string MeasurementDocLineId = i18n("Linha Medição");
            public static readonly string ItemCode = i18n("Código Item");
            public static readonly string ItemName = i18n("Nome Item");
            public static readonly string PriceUnit = i18n("Preço Unitário");
            public static readonly string MeasurementValue = i18n("Valor da Medição");
            public static readonly string CondominiumIndexTypeId = i18n("Índice de Cál. do Condomínio");
            public static readonly string CondominiumMeasurementUndertakingId = i18n("Med. de Cond. Emp.");
            public static readonly string UndertakingId = i18n("Emp. Cód. Interno");
            public static readonly string UndertakingCode = i18n("Cód. Empreendimento");
            public static readonly string UndertakingName = i18n("Nome Empreendimento");
            public static readonly string DistributionPrct = i18n("% Para Distribuição");
            public static readonly string DistributionValue = i18n("Valor Para Distribuição");
            public static readonly string CondominiumMeasurementProductId = i18n("Med. de Cond. Prod.");
            public static readonly string ProductId = i18n("Produto Id");
            public static readonly string ProductCode = i18n("Código Produto");
            public static readonly string ProductName = i18n("Nome Produto");
            public static readonly string CommonCharges = i18n("Encargos Comuns");
            public static readonly string CondominiumFee = i18n("Taxa de Condomínio");
            public static readonly string CalculationIndex = i18n("Índice de Cálculo");
            public static readonly string TransferValue = i18n("Valor Repasse");
            public static readonly string ProductTypeId = i18n("Cód. Tipo de Prod.");
            public static readonly string ProductTypeDesc = i18n("Tipo de Produto");
            public static readonly string CondominiumMeasurementOwnerId = i18n("Med. de Cond. Prop.");
            public static readonly string OwnerId = i18n("Prop. Id");
            public static readonly string OwnerCardCode = i18n("Código do proprietário");
            public static readonly string OwnerCardName = i18n("Nome Proprietário");
            public static readonly string PercentageParticipation = i18n("% Participação");
            public static readonly string CondominiumMeasurementOwnerDocTotal = i18n("Total a Distribuir");
            /// <summary>
            /// This label is a bare status word, while the header status above it carries a longer
            /// label. The two are still told apart by their column names.
            /// </summary>
            public static readonly string CondominiumMeasurementOwnerStatus = i18n("Status");
            public static readonly string CondominiumMeasurementOrderId = i18n("Cód. Med. Pedido");
            /// <summary>
            /// The order card code and card name share their label text with the invoice card code
            /// and card name further down. Anything that must tell these columns apart has to use
            /// FieldsName, not the labels.
            /// </summary>
            public static readonly string CondominiumMeasurementOrderCardCode = i18n("Código Parceiro");
            public static readonly string CondominiumMeasurementOrderCardName = i18n("Nome Parceiro");
            public static readonly string CondominiumMeasurementOrderDateAdd = i18n("Data do Pedido");
            public static readonly string CondominiumMeasurementOrderDocEntry = i18n("Pedido");
            public static readonly string CondominiumMeasurementOrderDocStatus = i18n("Status Int. Pedido");
            public static readonly string CondominiumMeasurementOrderDocTotal = i18n("Total do Pedido");
            public static readonly string CondominiumMeasurementInvoiceId = i18n("Cód. Med. Nota");
            /// <summary>
            /// Same label text as the order card code. The columns differ only in their FieldsName
            /// entries.
            /// </summary>
            public static readonly string CondominiumMeasurementInvoiceCardCode = i18n("Código Parceiro");
            public static readonly string CondominiumMeasurementInvoiceCardName = i18n("Nome Parceiro");
            public static readonly string CondominiumMeasurementInvoiceDateAdd = i18n("Data da Nota");
            public static readonly string CondominiumMeasurementInvoiceDocEntry = i18n("Nota");
            public static readonly string CondominiumMeasurementInvoiceDocStatus = i18n("Status Int. Nota");
            public static readonly string CondominiumMeasurementInvoiceDocTotal = i18n("Total da Nota");
            public static readonly string ContractAlternateNumber = i18n("Nº Alternativo");
            public static readonly string ContractClassificationId = i18n("Classificação");
            public static readonly string ContractProjectId = i18n("Projeto");
            public static readonly string ContractPaymentMethod = i18n("Forma de Pagamento");
        }

        // Value get
        public int CondominiumMeasurementId { get => m_CondominiumMeasurementId.GetInt32(); set => m_CondominiumMeasurementId.Value = value; }
        /// <summary>
        /// Each int property reads its field with GetInt32 and writes the int straight into Value.
        /// The property does no range or zero check, so any int, including 0 or a negative id, is
        /// stored as given.
        /// </summary>
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ClassificationProvisionType { get => m_ClassificationProvisionType.GetInt32(); set => m_ClassificationProvisionType.Value = value; }
        /// <summary>
        /// A view over ClassificationProvisionType with no storage of its own: the getter casts the
        /// stored int, and the setter writes the enum's int back. Casting a number that matches no
        /// member does not throw in C#; it yields an undefined enum value, which the predicates at
        /// the end treat as neither case.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)ClassificationProvisionType; set => ClassificationProvisionType = (int)value; }
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }
        /// <summary>
        /// Reads through GetDateTime. Setting the value stores the full DateTime, time part
        /// included.
        /// </summary>
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public int CompanyId { get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value; }
        public DateTime ReferenceDateInitial { get => m_ReferenceDateInitial.GetDateTime(); set => m_ReferenceDateInitial.Value = value; }
        public DateTime ReferenceDateFinal { get => m_ReferenceDateFinal.GetDateTime(); set => m_ReferenceDateFinal.Value = value; }
        /// <summary>
        /// Exposed as DateTime even though the column was declared as DbType.Date. Any time part
        /// set here is held in Value as given, and this class does not strip it.
        /// </summary>
        public DateTime CondominiumMeasurementDueDate { get => m_CondominiumMeasurementDueDate.GetDateTime(); set => m_CondominiumMeasurementDueDate.Value = value; }
        /// <summary>
        /// Decimal properties read through GetDecimal and store the decimal as given. This class
        /// applies no rounding to the 18 and 6 declared on some fields.
        /// </summary>
        public decimal CondominiumMeasurementDocTotal { get => m_CondominiumMeasurementDocTotal.GetDecimal(); set => m_CondominiumMeasurementDocTotal.Value = value; }
        public int CondominiumMeasurementStatus { get => m_CondominiumMeasurementStatus.GetInt32(); set => m_CondominiumMeasurementStatus.Value = value; }
        /// <summary>
        /// Shares its field with CondominiumMeasurementStatus. Setting either one changes what the
        /// other returns, for example setting the enum member whose value is 2 makes the int
        /// property return 2.
        /// </summary>
        public CondominiumMeasurementStatusEnum CondominiumMeasurementStatusEnum { get => (CondominiumMeasurementStatusEnum)CondominiumMeasurementStatus; set => CondominiumMeasurementStatus = (int)value; }
        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }
        /// <summary>
        /// Text properties read through GetString and store the string as given. This class does
        /// not trim a string longer than the declared width or turn null into empty.
        /// </summary>
        public string BusinessPlaceName { get => m_BusinessPlaceName.GetString(); set => m_BusinessPlaceName.Value = value; }
        public int CondominiumMeasurementLineId { get => m_CondominiumMeasurementLineId.GetInt32(); set => m_CondominiumMeasurementLineId.Value = value; }
        public int DocLineId { get => m_DocLineId.GetInt32(); set => m_DocLineId.Value = value; }
        public int MeasurementDocLineId { get => m_MeasurementDocLineId.GetInt32(); set => m_MeasurementDocLineId.Value = value; }
        public string ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        public string ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        public decimal PriceUnit { get => m_PriceUnit.GetDecimal(); set => m_PriceUnit.Value = value; }
        public decimal MeasurementValue { get => m_MeasurementValue.GetDecimal(); set => m_MeasurementValue.Value = value; }
        public int CondominiumIndexTypeId { get => m_CondominiumIndexTypeId.GetInt32(); set => m_CondominiumIndexTypeId.Value = value; }
        /// <summary>
        /// Written with block-bodied accessors, but it works the same way as the other enum views:
        /// the value lives in CondominiumIndexTypeId.
        /// </summary>
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get
            {
                // The cast succeeds for any stored int, whether or not it names a member of
                // CondominiumIndexTypeEnum.
                return (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
            }
            set
            {
                // Goes through the CondominiumIndexTypeId setter, not straight to the field. Any
                // logic later added to that setter also runs here.
                CondominiumIndexTypeId = (int)value;
            }
        }
        public int CondominiumMeasurementUndertakingId { get => m_CondominiumMeasurementUndertakingId.GetInt32(); set => m_CondominiumMeasurementUndertakingId.Value = value; }
        public int UndertakingId { get => m_UndertakingId.GetInt32(); set => m_UndertakingId.Value = value; }
        public string UndertakingCode { get => m_UndertakingCode.GetString(); set => m_UndertakingCode.Value = value; }
        public string UndertakingName { get => m_UndertakingName.GetString(); set => m_UndertakingName.Value = value; }
        /// <summary>
        /// The percentage and the value are separate columns. This class never derives one from the
        /// other, so code that sets one must set the other itself.
        /// </summary>
        public decimal DistributionPrct { get => m_DistributionPrct.GetDecimal(); set => m_DistributionPrct.Value = value; }
        public decimal DistributionValue { get => m_DistributionValue.GetDecimal(); set => m_DistributionValue.Value = value; }
        public int CondominiumMeasurementProductId { get => m_CondominiumMeasurementProductId.GetInt32(); set => m_CondominiumMeasurementProductId.Value = value; }
        public int ProductId { get => m_ProductId.GetInt32(); set => m_ProductId.Value = value; }
        public string ProductCode { get => m_ProductCode.GetString(); set => m_ProductCode.Value = value; }
        public string ProductName { get => m_ProductName.GetString(); set => m_ProductName.Value = value; }
        public decimal CommonCharges { get => m_CommonCharges.GetDecimal(); set => m_CommonCharges.Value = value; }
        public decimal CondominiumFee { get => m_CondominiumFee.GetDecimal(); set => m_CondominiumFee.Value = value; }
        public decimal CalculationIndex { get => m_CalculationIndex.GetDecimal(); set => m_CalculationIndex.Value = value; }
        public decimal TransferValue { get => m_TransferValue.GetDecimal(); set => m_TransferValue.Value = value; }
        public int ProductTypeId { get => m_ProductTypeId.GetInt32(); set => m_ProductTypeId.Value = value; }
        public string ProductTypeDesc { get => m_ProductTypeDesc.GetString(); set => m_ProductTypeDesc.Value = value; }
        public int CondominiumMeasurementOwnerId { get => m_CondominiumMeasurementOwnerId.GetInt32(); set => m_CondominiumMeasurementOwnerId.Value = value; }
        public int OwnerId { get => m_OwnerId.GetInt32(); set => m_OwnerId.Value = value; }
        public string OwnerCardCode { get => m_OwnerCardCode.GetString(); set => m_OwnerCardCode.Value = value; }
        public string OwnerCardName { get => m_OwnerCardName.GetString(); set => m_OwnerCardName.Value = value; }
        /// <summary>
        /// Read as a decimal from a field declared without the 18 and 6 that the owner total beside
        /// it uses.
        /// </summary>
        public decimal PercentageParticipation { get => m_PercentageParticipation.GetDecimal(); set => m_PercentageParticipation.Value = value; }
        public decimal CondominiumMeasurementOwnerDocTotal { get => m_CondominiumMeasurementOwnerDocTotal.GetDecimal(); set => m_CondominiumMeasurementOwnerDocTotal.Value = value; }
        public int CondominiumMeasurementOwnerStatus { get => m_CondominiumMeasurementOwnerStatus.GetInt32(); set => m_CondominiumMeasurementOwnerStatus.Value = value; }
        /// <summary>
        /// Casts CondominiumMeasurementOwnerStatus to and from
        /// CondominiumMeasurementOwnerStatusEnum, so the two properties always agree.
        /// </summary>
        public CondominiumMeasurementOwnerStatusEnum CondominiumMeasurementOwnerStatusEnum { get => (CondominiumMeasurementOwnerStatusEnum)CondominiumMeasurementOwnerStatus; set => CondominiumMeasurementOwnerStatus = (int)value; }
        public int CondominiumMeasurementOrderId { get => m_CondominiumMeasurementOrderId.GetInt32(); set => m_CondominiumMeasurementOrderId.Value = value; }
        public string CondominiumMeasurementOrderCardCode { get => m_CondominiumMeasurementOrderCardCode.GetString(); set => m_CondominiumMeasurementOrderCardCode.Value = value; }
        public string CondominiumMeasurementOrderCardName { get => m_CondominiumMeasurementOrderCardName.GetString(); set => m_CondominiumMeasurementOrderCardName.Value = value; }
        public DateTime CondominiumMeasurementOrderDateAdd { get => m_CondominiumMeasurementOrderDateAdd.GetDateTime(); set => m_CondominiumMeasurementOrderDateAdd.Value = value; }
        public int CondominiumMeasurementOrderDocEntry { get => m_CondominiumMeasurementOrderDocEntry.GetInt32(); set => m_CondominiumMeasurementOrderDocEntry.Value = value; }
        public int CondominiumMeasurementOrderDocStatus { get => m_CondominiumMeasurementOrderDocStatus.GetInt32(); set => m_CondominiumMeasurementOrderDocStatus.Value = value; }
        /// <summary>
        /// Uses CondominiumMeasurementDocStatusEnum, the same enum type as the invoice status
        /// below. A status value set on the order means the same member as that value set on the
        /// invoice.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum CondominiumMeasurementOrderDocStatusEnum
        {
            get
            {
                // The cast does not check that the stored int names a defined member.
                return (CondominiumMeasurementDocStatusEnum)CondominiumMeasurementOrderDocStatus;
            }
            set
            {
                // Writes through the int property, so the order status field is changed in exactly
                // one place.
                CondominiumMeasurementOrderDocStatus = (int)value;
            }
        }
        public decimal CondominiumMeasurementOrderDocTotal { get => m_CondominiumMeasurementOrderDocTotal.GetDecimal(); set => m_CondominiumMeasurementOrderDocTotal.Value = value; }
        public int CondominiumMeasurementInvoiceId { get => m_CondominiumMeasurementInvoiceId.GetInt32(); set => m_CondominiumMeasurementInvoiceId.Value = value; }
        public string CondominiumMeasurementInvoiceCardCode { get => m_CondominiumMeasurementInvoiceCardCode.GetString(); set => m_CondominiumMeasurementInvoiceCardCode.Value = value; }
        public string CondominiumMeasurementInvoiceCardName { get => m_CondominiumMeasurementInvoiceCardName.GetString(); set => m_CondominiumMeasurementInvoiceCardName.Value = value; }
        public DateTime CondominiumMeasurementInvoiceDateAdd { get => m_CondominiumMeasurementInvoiceDateAdd.GetDateTime(); set => m_CondominiumMeasurementInvoiceDateAdd.Value = value; }
        public int CondominiumMeasurementInvoiceDocEntry { get => m_CondominiumMeasurementInvoiceDocEntry.GetInt32(); set => m_CondominiumMeasurementInvoiceDocEntry.Value = value; }
        public int CondominiumMeasurementInvoiceDocStatus { get => m_CondominiumMeasurementInvoiceDocStatus.GetInt32(); set => m_CondominiumMeasurementInvoiceDocStatus.Value = value; }
        /// <summary>
        /// Mirrors the order status view above, over the invoice status field instead.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum CondominiumMeasurementInvoiceDocStatusEnum
        {
            get
            {
                // Same unchecked cast as the order status getter.
                return (CondominiumMeasurementDocStatusEnum)CondominiumMeasurementInvoiceDocStatus;
            }
            set
            {
                // Routes through the CondominiumMeasurementInvoiceDocStatus setter, as the order
                // status view does for its own field.
                CondominiumMeasurementInvoiceDocStatus = (int)value;
            }
        }
        public decimal CondominiumMeasurementInvoiceDocTotal { get => m_CondominiumMeasurementInvoiceDocTotal.GetDecimal(); set => m_CondominiumMeasurementInvoiceDocTotal.Value = value; }
        /// <summary>
        /// The contract-level text properties read through GetString. The payment method is kept as
        /// text in its own column, not as an enum view.
        /// </summary>
        public string ContractAlternateNumber { get => m_ContractAlternateNumber.GetString(); set => m_ContractAlternateNumber.Value = value; }
        public int ContractClassificationId { get => m_ContractClassificationId.GetInt32(); set => m_ContractClassificationId.Value = value; }
        public string ContractProjectId { get => m_ContractProjectId.GetString(); set => m_ContractProjectId.Value = value; }
        public string ContractPaymentMethod { get => m_ContractPaymentMethod.GetString(); set => m_ContractPaymentMethod.Value = value; }

        /// <summary>
        /// Returns true only when the stored provision type casts to the Centralized member. The
        /// enum type is written with its full namespace so the name is not confused with the
        /// property of the same name declared in this class. Enum Equals compares type and value,
        /// so a stored number matching no member returns false here.
        /// </summary>
        public bool IsClassificationProvisionTypeCentralized() => ContractOne.DI.Contracts.ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);
        /// <summary>
        /// Works the same way for the Sprayed member. A stored value that is neither member makes
        /// both predicates return false, so callers should not treat "not centralized" as meaning
        /// sprayed.
        /// </summary>
        public bool IsClassificationProvisionTypeSprayed() => ContractOne.DI.Contracts.ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);
    }
}

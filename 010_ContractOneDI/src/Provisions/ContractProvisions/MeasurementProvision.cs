/*
 * Holds one contract measurement provision row as a set of typed column fields on top of
 * TableAdapter, along with status predicates and a check to run before provisioning. Each column
 * is a TableAdapterField built from a key in FieldsName and a translated label in
 * FieldsDescription, and a public property converts between that field's Value and a C# type.
 * Three status codes are stored as integers and read through enum-typed wrappers: the measurement,
 * the invoice and the purchase order. The Is... predicates compare those wrappers against single
 * enum members. ValitBeforeProvision reads Serial and Model and throws if either is unset.
 */
using ContractOne.DI.Measurements;
using Obberel.Framework;
using System;
using System.Data;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Provisions.ContractProvisions
{
    /// <summary>
    /// Tabela de aprovisionamento de medições do contrato
    /// </summary>
    public class MeasurementProvision : TableAdapter
    {
        /// <summary>
        /// Column keys for the row. Each entry is passed as the first argument of the matching
        /// TableAdapterField below and has a same-named label in FieldsDescription, so adding a
        /// column means adding an entry to both structs plus a field and a property.
        /// </summary>
        public struct FieldsName
        {
            // Chave primária
            public static readonly string Id = "Id";

            // Identificação do contrato e parceiro
            public static readonly string ContractId = "ContractId";
            /// <summary>
            /// CompanyId is an Int32 column while CardCode and CardName use DbType.String, and the
            /// property types further down follow these DbType choices.
            /// </summary>
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";

            // Informações do documento de medição
            public static readonly string SequenceNumber = "SequenceNumber";
            /// <summary>
            /// PurchaseOrderId is an Int32 column, and its status is kept in the separate
            /// StatusPurchaseOrderId and StatusPurchaseOrderIdDesc columns that follow.
            /// </summary>
            public static readonly string PurchaseOrderId = "PurchaseOrderId";

            // Status do Pedido de Compra
            public static readonly string StatusPurchaseOrderId = "StatusPurchaseOrderId";
            /// <summary>
            /// Each Desc column is stored as its own string and is not computed from its Id, so
            /// code that changes a status code must also set the matching Desc if the two should
            /// stay in step.
            /// </summary>
            public static readonly string StatusPurchaseOrderIdDesc = "StatusPurchaseOrderIdDesc";

            // Provisão e nota fiscal
            public static readonly string DocEntry = "DocEntry";

            // Status da Nota Fiscal
            public static readonly string StatusInvoiceId = "StatusInvoiceId";
            public static readonly string StatusInvoiceIdDesc = "StatusInvoiceIdDesc";

            // Status da Medição
            public static readonly string StatusId = "StatusId";
            public static readonly string StatusIdDesc = "StatusIdDesc";

            // Valores e datas
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DueDate = "DueDate";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string TaxTotal = "TaxTotal";
            public static readonly string ValueProvision = "ValueProvision";
            public static readonly string Currency = "Currency";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";

            // Campos de controle para posterior elaboração de nota
            public static readonly string Serial = "Serial";
            public static readonly string SeriesStr = "SeriesStr";
            public static readonly string Model = "Model";
            public static readonly string ModelDesc = "ModelDesc";
            public static readonly string U_ChaveAcesso = "U_ChaveAcesso";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string ProjectId = "ProjectId";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PaymentMethod = "PaymentMethod";
        }

        /// <summary>
        /// Display labels for the columns. Each initializer calls i18n() once, when the struct's
        /// static fields are first initialized, so the labels keep the translation in effect at
        /// that moment and do not pick up a later language change.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Id is labelled as the measurement itself, while SequenceNumber gets its own number
            /// label; the two are separate Int32 columns.
            /// </summary>
            public static readonly string Id = "Medição".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string CardCode = "Código do Parceiro".i18n();
            public static readonly string CardName = "Parceiro de Negócios".i18n();

            public static readonly string SequenceNumber = "Nº da Medição".i18n();
            public static readonly string PurchaseOrderId = "Nº Pedido de Compra".i18n();

            public static readonly string StatusPurchaseOrderId = "Cód. Status Pedido".i18n();
            public static readonly string StatusPurchaseOrderIdDesc = "Status Pedido".i18n();

            public static readonly string DocEntry = "Nº da Provisão".i18n();

            public static readonly string StatusInvoiceId = "Cód. Status Provisão".i18n();
            public static readonly string StatusInvoiceIdDesc = "Status Provisão".i18n();

            public static readonly string StatusId = "Cód. Status".i18n();
            public static readonly string StatusIdDesc = "Status".i18n();

            public static readonly string DateAdd = "Data de Lançamento".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string DocTotal = "Total Medido".i18n();
            public static readonly string DiscTotal = "Desconto".i18n();
            public static readonly string TaxTotal = "Impostos".i18n();
            public static readonly string ValueProvision = "Valor a Provisionar".i18n();
            public static readonly string Currency = "Moeda".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();

            public static readonly string Serial = "Serial do Documento".i18n();
            public static readonly string SeriesStr = "Série".i18n();
            public static readonly string Model = "Nº Modelo".i18n();
            public static readonly string ModelDesc = "Nome do Modelo".i18n();
            public static readonly string U_ChaveAcesso = "Chave de Acesso".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string ProjectId = "Projeto".i18n();
            public static readonly string GroupNum = "Cond. Pagamento".i18n();
            public static readonly string PaymentMethod = "Forma de Pagamento".i18n();
        }

        public override void Create() { }

        /// <summary>
        /// Pattern used for every column: a readonly TableAdapterField built from the FieldsName
        /// key, the FieldsDescription label and a type argument, and a property whose getter reads
        /// through a typed accessor and whose setter assigns Value directly.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }

        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        public int CompanyId { get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value; }

        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, DbType.String);
        public string CardCode { get => m_CardCode.GetString(); set => m_CardCode.Value = value; }

        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, DbType.String);
        public string CardName { get => m_CardName.GetString(); set => m_CardName.Value = value; }

        private readonly TableAdapterField m_SequenceNumber = new TableAdapterField(FieldsName.SequenceNumber, FieldsDescription.SequenceNumber, DbType.Int32);
        public int SequenceNumber { get => m_SequenceNumber.GetInt32(); set => m_SequenceNumber.Value = value; }

        private readonly TableAdapterField m_PurchaseOrderId = new TableAdapterField(FieldsName.PurchaseOrderId, FieldsDescription.PurchaseOrderId, DbType.Int32);
        public int PurchaseOrderId { get => m_PurchaseOrderId.GetInt32(); set => m_PurchaseOrderId.Value = value; }

        private readonly TableAdapterField m_StatusPurchaseOrderId = new TableAdapterField(FieldsName.StatusPurchaseOrderId, FieldsDescription.StatusPurchaseOrderId, DbType.Int32);
        public int StatusPurchaseOrderId { get => m_StatusPurchaseOrderId.GetInt32(); set => m_StatusPurchaseOrderId.Value = value; }
        /// <summary>
        /// Reads the stored integer through a plain enum cast, which does no range check: a value
        /// with no matching member yields an unnamed enum value, and every Is...Order predicate
        /// then returns false. The type is MeasurementStatusInvoiceEnum, shared with the invoice
        /// status, so order and invoice states use the same members.
        /// </summary>
        public MeasurementStatusInvoiceEnum StatusPurchaseOrderEnum { get => (MeasurementStatusInvoiceEnum)StatusPurchaseOrderId; set => StatusPurchaseOrderId = value.To<int>(); }

        private readonly TableAdapterField m_StatusPurchaseOrderIdDesc = new TableAdapterField(FieldsName.StatusPurchaseOrderIdDesc, FieldsDescription.StatusPurchaseOrderIdDesc, DbType.String);
        public string StatusPurchaseOrderIdDesc { get => m_StatusPurchaseOrderIdDesc.GetString(); set => m_StatusPurchaseOrderIdDesc.Value = value; }

        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// DocEntry is labelled as the provision number, and no method in this class assigns it, so
        /// it carries whatever the caller or the loaded row supplies.
        /// </summary>
        public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }

        private readonly TableAdapterField m_StatusInvoiceId = new TableAdapterField(FieldsName.StatusInvoiceId, FieldsDescription.StatusInvoiceId, DbType.Int32);
        public int StatusInvoiceId { get => m_StatusInvoiceId.GetInt32(); set => m_StatusInvoiceId.Value = value; }
        /// <summary>
        /// Same cast-and-convert wrapper as StatusPurchaseOrderEnum, here over StatusInvoiceId.
        /// Setting the enum writes only the Id and leaves StatusInvoiceIdDesc unchanged.
        /// </summary>
        public MeasurementStatusInvoiceEnum StatusInvoiceEnum { get => (MeasurementStatusInvoiceEnum)StatusInvoiceId; set => StatusInvoiceId = value.To<int>(); }

        private readonly TableAdapterField m_StatusInvoiceIdDesc = new TableAdapterField(FieldsName.StatusInvoiceIdDesc, FieldsDescription.StatusInvoiceIdDesc, DbType.String);
        public string StatusInvoiceIdDesc { get => m_StatusInvoiceIdDesc.GetString(); set => m_StatusInvoiceIdDesc.Value = value; }

        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        public int StatusId { get => m_StatusId.GetInt32(); set => m_StatusId.Value = value; }
        /// <summary>
        /// Measurement status uses its own MeasurementStatusEnum. The three IsMeasurement
        /// predicates each compare it to one member, so a status outside those three makes all of
        /// them false.
        /// </summary>
        public MeasurementStatusEnum StatusEnum { get => (MeasurementStatusEnum)StatusId; set => StatusId = value.To<int>(); }

        private readonly TableAdapterField m_StatusIdDesc = new TableAdapterField(FieldsName.StatusIdDesc, FieldsDescription.StatusIdDesc, DbType.String);
        public string StatusIdDesc { get => m_StatusIdDesc.GetString(); set => m_StatusIdDesc.Value = value; }

        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }

        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        public DateTime DueDate { get => m_DueDate.GetDateTime(); set => m_DueDate.Value = value; }

        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// DocTotal, DiscTotal, TaxTotal and ValueProvision are four independent Decimal columns.
        /// The class does not derive ValueProvision from the others, so any relation between them
        /// has to be kept by whoever fills the row.
        /// </summary>
        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }

        private readonly TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, DbType.Decimal);
        public decimal DiscTotal { get => m_DiscTotal.GetDecimal(); set => m_DiscTotal.Value = value; }

        private readonly TableAdapterField m_TaxTotal = new TableAdapterField(FieldsName.TaxTotal, FieldsDescription.TaxTotal, DbType.Decimal);
        public decimal TaxTotal { get => m_TaxTotal.GetDecimal(); set => m_TaxTotal.Value = value; }

        private readonly TableAdapterField m_ValueProvision = new TableAdapterField(FieldsName.ValueProvision, FieldsDescription.ValueProvision, DbType.Decimal);
        public decimal ValueProvision { get => m_ValueProvision.GetDecimal(); set => m_ValueProvision.Value = value; }

        private readonly TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, FieldsDescription.Currency, DbType.String);
        public string Currency { get => m_Currency.GetString(); set => m_Currency.Value = value; }

        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        /// <summary>
        /// ReferenceDateInitial and ReferenceDateFinal are stored independently, and nothing here
        /// keeps the initial date at or before the final one.
        /// </summary>
        public DateTime ReferenceDateInitial { get => m_ReferenceDateInitial.GetDateTime(); set => m_ReferenceDateInitial.Value = value; }

        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        public DateTime ReferenceDateFinal { get => m_ReferenceDateFinal.GetDateTime(); set => m_ReferenceDateFinal.Value = value; }

        private readonly TableAdapterField m_Serial = new TableAdapterField(FieldsName.Serial, FieldsDescription.Serial, DbType.Int32);
        /// <summary>
        /// Serial is an Int32 column, and ValitBeforeProvision treats a value of 0 as not informed.
        /// </summary>
        public int Serial { get => m_Serial.GetInt32(); set => m_Serial.Value = value; }

        /// <summary>
        /// From here on, several string columns are built with an integer argument instead of a
        /// DbType, yet their properties still read through GetString.
        /// </summary>
        private readonly TableAdapterField m_SeriesStr = new TableAdapterField(FieldsName.SeriesStr, FieldsDescription.SeriesStr, 10);
        public string SeriesStr { get => m_SeriesStr.GetString(); set => m_SeriesStr.Value = value; }

        private readonly TableAdapterField m_Model = new TableAdapterField(FieldsName.Model, FieldsDescription.Model, 6);
        /// <summary>
        /// Model is a string column, and ValitBeforeProvision rejects it when it is null or empty.
        /// </summary>
        public string Model { get => m_Model.GetString(); set => m_Model.Value = value; }

        private readonly TableAdapterField m_ModelDesc = new TableAdapterField(FieldsName.ModelDesc, FieldsDescription.ModelDesc, 20);
        public string ModelDesc { get => m_ModelDesc.GetString(); set => m_ModelDesc.Value = value; }

        private readonly TableAdapterField m_U_ChaveAcesso = new TableAdapterField(FieldsName.U_ChaveAcesso, FieldsDescription.U_ChaveAcesso, 50);
        public string U_ChaveAcesso { get => m_U_ChaveAcesso.GetString(); set => m_U_ChaveAcesso.Value = value; }

        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        /// <summary>
        /// BusinessPlaceId is an Int32 column while ProjectId and GroupNum are strings, so the
        /// payment-condition value in GroupNum is handled as text here.
        /// </summary>
        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }

        private readonly TableAdapterField m_ProjectId = new TableAdapterField(FieldsName.ProjectId, FieldsDescription.ProjectId, 20);
        public string ProjectId { get => m_ProjectId.GetString(); set => m_ProjectId.Value = value; }

        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, 20);
        public string GroupNum { get => m_GroupNum.GetString(); set => m_GroupNum.Value = value; }

        private readonly TableAdapterField m_PaymentMethod = new TableAdapterField(FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, 15);
        public string PaymentMethod { get => m_PaymentMethod.GetString(); set => m_PaymentMethod.Value = value; }

        /// <summary>
        /// Each predicate calls Equals on a constant member with StatusEnum as the argument. Both
        /// sides are the same enum type, so this is a value comparison: if StatusId holds the
        /// integer value of Approved, only IsMeasurementApproved returns true.
        /// </summary>
        public bool IsMeasurementPendingApproval() => MeasurementStatusEnum.PendingApproved.Equals(StatusEnum);
        public bool IsMeasurementApproved() => MeasurementStatusEnum.Approved.Equals(StatusEnum);
        public bool IsMeasurementPaymentProvisioned() => MeasurementStatusEnum.PaymentProvisioned.Equals(StatusEnum);

        /// <summary>
        /// True for Pending or Disapproved, and false for Approved or any unlisted value.
        /// IsInvoicePending is evaluated first, and IsInvoiceDisapproved runs only when it returns
        /// false.
        /// </summary>
        public bool IsInvoicePendingOrDisapproved() => IsInvoicePending() || IsInvoiceDisapproved();
        public bool IsInvoicePending() => MeasurementStatusInvoiceEnum.Pending.Equals(StatusInvoiceEnum);
        public bool IsInvoiceApproved() => MeasurementStatusInvoiceEnum.Approved.Equals(StatusInvoiceEnum);
        public bool IsInvoiceDisapproved() => MeasurementStatusInvoiceEnum.Disapproved.Equals(StatusInvoiceEnum);

        /// <summary>
        /// Mirrors the invoice group over StatusPurchaseOrderEnum, comparing against
        /// MeasurementStatusInvoiceEnum members because the order status shares that enum type.
        /// </summary>
        public bool IsOrderPendingOrDisapproved() => IsOrderPending() || IsOrderDisapproved();
        public bool IsOrderPending() => MeasurementStatusInvoiceEnum.Pending.Equals(StatusPurchaseOrderEnum);
        public bool IsOrderApproved() => MeasurementStatusInvoiceEnum.Approved.Equals(StatusPurchaseOrderEnum);
        public bool IsOrderDisapproved() => MeasurementStatusInvoiceEnum.Disapproved.Equals(StatusPurchaseOrderEnum);

        /// <summary>
        /// Precondition check to call before provisioning. It reads only Serial and Model, returns
        /// normally when both are set, throws a plain Exception with a translated message
        /// otherwise, and changes no state.
        /// </summary>
        public void ValitBeforeProvision()
        {
            // Serial is checked first, so a row missing both values reports only the serial
            // message. A negative Serial passes, since only 0 is rejected.
            if (Serial == 0)
                throw new Exception("Serial do documento não informado.".i18n());

            // IsNullOrEmpty rejects null and "" but lets a whitespace-only Model through.
            if (string.IsNullOrEmpty(Model))
                throw new Exception("Nº do modelo não informado.".i18n());
        }
    }
}

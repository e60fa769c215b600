/*
 * Maps a purchase order header to a database table through the TableAdapter base. Each column
 * lives in a TableAdapterField and is exposed as a typed property, and a list of PurchaseOrderLine
 * items sits beside the header. The constructor wires four event handlers that tie the header and
 * its lines together. Before an add the user and machine are stamped; after an add or update every
 * line is given the header's Id and saved; after a select the lines are reloaded by that Id. An
 * add also sends all lines to the quotation approval service and then calls GetByKey, while the
 * methods at the end read approval flows and pre-invoice status fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// Lines is a plain list rather than a TableAdapterField, so it is written to the database
    /// through the save handler's SaveLines call and read back through the select handler.
    /// </summary>
    public class PurchaseOrder : TableAdapter
    {
        #region << Struct Definition >>

        /// <summary>
        /// The real table name is whatever Prefix.DefaultTableName returns for "PurchaseOrder",
        /// computed once when the static field is first initialised.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("PurchaseOrder");

        }

        /// <summary>
        /// These are the column names each TableAdapterField below is built with, so changing one
        /// changes the column that property reads and writes.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string TypeId = "TypeId";
            public static readonly string SupplierId = "SupplierId";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PeyMethodCode = "PeyMethodCode";
            public static readonly string Incoterms = "Incoterms";
            public static readonly string FreightValue = "FreightValue";
            public static readonly string Carrier = "Carrier";
            public static readonly string BeforeDiscount = "BeforeDiscount";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DiscSum = "DiscSum";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string ObjTypeId = "ObjTypeId";
            public static readonly string StatusId = "StatusId";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string Comments = "Comments";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string DocTotalApproved = "DocTotalApproved";
            public static readonly string DocEntryFreight = "DocEntryFreight";
            public static readonly string PreInvoiceStatusId = "PreInvoiceStatusId";
            public static readonly string PreInvoiceFreightStatusId = "PreInvoiceFreightStatusId";
        }

        /// <summary>
        /// Labels paired one to one with FieldsName and passed as each field's description. Every
        /// label except the Id one goes through i18n(), so "Nº" is shown untranslated. Being static
        /// readonly, they are resolved once per type rather than per instance.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string TypeId = "Tipo de Documento".i18n();
            public static readonly string SupplierId = "Código do Fornecedor".i18n();
            public static readonly string QuotationId = "Nº da Cotação".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string CardCode = "Nº do Fornecedor".i18n();
            public static readonly string CardName = "Fornecedor".i18n();
            public static readonly string GroupNum = "Condição de Pagamento".i18n();
            public static readonly string PeyMethodCode = "Forma de Pagamento".i18n();
            public static readonly string Incoterms = "Tipo frete".i18n();
            public static readonly string FreightValue = "Valor do Frete".i18n();
            public static readonly string Carrier = "Cod. Transp.".i18n();
            public static readonly string BeforeDiscount = "Total do Produto".i18n();
            public static readonly string DiscPrcnt = "% Desconto".i18n();
            public static readonly string DiscSum = "Desconto Total".i18n();
            public static readonly string DocTotal = "Total do Pedido".i18n();
            public static readonly string DocEntry = "Nº Interno".i18n();
            public static readonly string ObjTypeId = "Código do Objeto".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string MachineName = "Computador".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string DocTotalApproved = "Total Aprovado".i18n();
            public static readonly string DocEntryFreight = "Nº Pedido de Frete".i18n(); 
            public static readonly string PreInvoiceStatusId = "Status do Pedido".i18n();
            public static readonly string PreInvoiceFreightStatusId = "Status do Pedido de Frete".i18n();
        }

        #endregion << Struct Definition >>

        #region << Constructor >>

        /// <summary>
        /// The list is created before the handlers are attached, so the save handler, which
        /// iterates Lines, meets an empty list instead of null on an order with no items.
        /// </summary>
        public PurchaseOrder() : base(Definition.TableName, false)
        {
            Lines = new List<PurchaseOrderLine>();
            this.OnBeforeAdd += PurchaseOrder_OnBeforeAdd;
            this.OnAfterAdd += PurchaseOrder_OnAfterAdd;
            // Updates reach the save handler directly, while adds reach it through
            // PurchaseOrder_OnAfterAdd, so approval always follows the save on an add.
            this.OnAfterUpdate += PurchaseOrder_OnAfterSave;
            this.OnAfterSelect += PurchaseOrder_OnAfterSelect;
        }
        
        /// <summary>
        /// Registered only for OnBeforeAdd, so user and machine are stamped on insert; an update
        /// keeps whatever values were loaded or assigned.
        /// </summary>
        private void PurchaseOrder_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            MachineName = System.Environment.MachineName;
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Replaces Lines wholesale with every PurchaseOrderLine whose PurchaseOrderId equals this
        /// Id, so any unsaved in-memory lines are discarded on each select.
        /// </summary>
        private void PurchaseOrder_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            this.Lines = DBContractOne.GetAll<PurchaseOrderLine>(
                    new KeyValuePair<string, object>(PurchaseOrderLine.FieldsName.PurchaseOrderId, this.Id)
                );
        }
        
        /// <summary>
        /// Order matters here: lines are stamped and saved first, so SendAllLinesToApproval, given
        /// this Id, works with lines already stored under the order.
        /// </summary>
        private void PurchaseOrder_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            this.PurchaseOrder_OnAfterSave(sender, e);
            
            // The service is the one built for quotations, and the current connection user name is
            // passed with the order Id.
            ApprovalService approvalService = ApprovalServiceFactory.CreateApprovalForQuotation();
            approvalService.SendAllLinesToApproval(Id, Connection.Instance.ConnectionParameter.UserName);
            // GetByKey is called last, after both the lines and the approval request exist.
            GetByKey();
        }
        
        /// <summary>
        /// Shared by the after-add and after-update paths. Lines built before the header had its
        /// final Id still carry the old value. For example, lines holding 0 are rewritten to the
        /// header's 57 before SaveLines stores them. A caller that sets Lines to null makes the
        /// ForEach throw.
        /// </summary>
        private void PurchaseOrder_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.PurchaseOrderId = this.Id);
            this.SaveLines(Lines);
        }

        #endregion << Constructor >>
        
        #region << Constructor de Cópias >>

        /// <summary>
        /// Runs the default constructor first, so Lines exists and all four handlers are attached
        /// before CopyBy is applied with the source order.
        /// </summary>
        public PurchaseOrder(PurchaseOrder pPurchaiseOrder) : this()
        {
            this.CopyBy(pPurchaiseOrder);
        }

        #endregion << Constructor de Cópias >>

        #region << Properties >>

        /// <summary>
        /// Número do Pedido.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Key that joins the header to its lines in both handlers and that
        /// GetFirstApprovalFlowPendingOrNull matches against the approval flow DocId.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Tipo de Documento (Pedido de Frete ou Pedido de Mercadoria).
        /// </summary>
        private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        /// <summary>
        /// Raw integer column; TypeEnum below is a typed view over this same field.
        /// </summary>
        public int TypeId
        {
            get { return m_TypeId.GetInt32(); }
            set { m_TypeId.Value = value; }
        }
        
        /// <summary>
        /// Tipo do documento
        /// </summary>
        public QuotationDestinationDocTypeEnum TypeEnum
        {
            // The cast does no check, so an integer with no matching
            // QuotationDestinationDocTypeEnum member comes back as an undefined enum value instead
            // of failing.
            get { return (QuotationDestinationDocTypeEnum)this.TypeId; }
            // Writes through TypeId, so TypeEnum and TypeId always reflect the same stored value.
            set { this.TypeId = value.To<int>(); }
        }

        /// <summary>
        /// Código Fornecedor.
        /// </summary>
        private readonly TableAdapterField m_SupplierId = new TableAdapterField(FieldsName.SupplierId, FieldsDescription.SupplierId, DbType.Int32);
        public int SupplierId
        {
            get { return m_SupplierId.GetInt32(); }
            set { m_SupplierId.Value = value; }
        }

        /// <summary>
        /// Número da Cotação.
        /// </summary>
        private readonly TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        /// <summary>
        /// Stored for reference only here; approval flows are looked up by this order's Id, not by
        /// QuotationId.
        /// </summary>
        public int QuotationId
        {
            get { return m_QuotationId.GetInt32(); }
            set { m_QuotationId.Value = value; }
        }
        
        /// <summary>
        /// Número do Projeto
        /// </summary>
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }

        /// <summary>
        /// Código do Fornecedor.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        /// <summary>
        /// Razão Social
        /// </summary>
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        /// <summary>
        /// Código da filial
        /// </summary>
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }
        
        /// <summary>
        /// Código do Condição de pagamento.
        /// </summary>
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int16);
        /// <summary>
        /// Held as Int16, so it is read with GetInt16 and only short values can be assigned through
        /// this property.
        /// </summary>
        public short GroupNum
        {
            get { return m_GroupNum.GetInt16(); }
            set { m_GroupNum.Value = value; }
        }

        /// <summary>
        /// Código do Forma de pagamento.
        /// </summary>
        private readonly TableAdapterField m_PeyMethodCode = new TableAdapterField(FieldsName.PeyMethodCode, FieldsDescription.PeyMethodCode, 20);
        public string PeyMethodCode
        {
            get { return m_PeyMethodCode.GetString(); }
            set { m_PeyMethodCode.Value = value; }
        }

        /// <summary>
        /// Incoterms (Tipo de Frete)
        /// </summary>
        private readonly TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, FieldsDescription.Incoterms, DbType.Int32);
        public int Incoterms
        {
            get { return m_Incoterms.GetInt32(); }
            set { m_Incoterms.Value = value; }
        }

        /// <summary>
        /// Valor Frete
        /// </summary>
        private readonly TableAdapterField m_FreightValue = new TableAdapterField(FieldsName.FreightValue, FieldsDescription.FreightValue, DbType.Decimal, 18, 6);
        public decimal FreightValue
        {
            get { return m_FreightValue.GetDecimal(); }
            set { m_FreightValue.Value = value; }
        }

        /// <summary>
        /// Código do Transportadora
        /// </summary>
        private readonly TableAdapterField m_Carrier = new TableAdapterField(FieldsName.Carrier, FieldsDescription.Carrier, 20);
        public string Carrier
        {
            get { return m_Carrier.GetString(); }
            set { m_Carrier.Value = value; }
        }

        /// <summary>
        /// Total do Produto.
        /// </summary>
        private readonly TableAdapterField m_BeforeDiscount = new TableAdapterField(FieldsName.BeforeDiscount, FieldsDescription.BeforeDiscount, DbType.Decimal);
        /// <summary>
        /// BeforeDiscount, DiscPrcnt, DiscSum and DocTotal are each stored as given; this class
        /// derives none of them from the others.
        /// </summary>
        public decimal BeforeDiscount
        {
            get { return m_BeforeDiscount.GetDecimal(); }
            set { m_BeforeDiscount.Value = value; }
        }

        /// <summary>
        /// % de Desconto no Cabeçalho.
        /// </summary>
        private readonly TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
        public decimal DiscPrcnt
        {
            get { return m_DiscPrcnt.GetDecimal(); }
            set { m_DiscPrcnt.Value = value; }
        }

        /// <summary>
        /// Total de Desconto no Cabeçalho.
        /// </summary>
        private readonly TableAdapterField m_DiscSum = new TableAdapterField(FieldsName.DiscSum, FieldsDescription.DiscSum, DbType.Decimal);
        public decimal DiscSum
        {
            get { return m_DiscSum.GetDecimal(); }
            set { m_DiscSum.Value = value; }
        }

        /// <summary>
        /// Total do Pedido.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        /// <summary>
        /// Código da Empresa.
        /// </summary>
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        /// <summary>
        /// Chave única que representa o pedido de Compra na Empresa.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// Distinct from Id: none of the handlers or methods in this class read DocEntry.
        /// </summary>
        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        /// <summary>
        /// Código do Objeto
        /// </summary>
        private readonly TableAdapterField m_ObjTypeId = new TableAdapterField(FieldsName.ObjTypeId, FieldsDescription.ObjTypeId, DbType.Int32);
        public int ObjTypeId
        {
            get { return m_ObjTypeId.GetInt32(); }
            set { m_ObjTypeId.Value = value; }
        }
        
        /// <summary>
        /// Status do Documento
        /// </summary>
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        /// <summary>
        /// Raw status column; StatusEnum reads and writes this same field.
        /// </summary>
        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        /// <summary>
        /// StatusEnum do documento
        /// </summary>
        public QuotationStatusEnum StatusEnum
        {
            // Same unchecked cast as TypeEnum: an unknown integer becomes an undefined
            // QuotationStatusEnum value.
            get { return (QuotationStatusEnum)this.StatusId; }
            set { this.StatusId = value.To<int>(); }
        }

        /// <summary>
        /// Usuário do SAP.
        /// </summary>
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        /// <summary>
        /// Filled automatically only by the before-add handler, from the shared connection's user
        /// name at insert time.
        /// </summary>
        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        /// <summary>
        /// Máquina do Usuário.
        /// </summary>
        private readonly TableAdapterField m_MachineName = new TableAdapterField(FieldsName.MachineName, FieldsDescription.MachineName, 200);
        public string MachineName
        {
            get { return m_MachineName.GetString(); }
            set { m_MachineName.Value = value; }
        }
        
        /// <summary>
        /// Observações.
        /// </summary>
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 400);
        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }
        
        /// <summary>
        /// Total Aprovado.
        /// </summary>
        private readonly TableAdapterField m_DocTotalApproved = new TableAdapterField(FieldsName.DocTotalApproved, FieldsDescription.DocTotalApproved, DbType.Decimal);
        /// <summary>
        /// Kept separate from DocTotal; nothing in this class copies one into the other.
        /// </summary>
        public decimal DocTotalApproved
        {
            get { return m_DocTotalApproved.GetDecimal(); }
            set { m_DocTotalApproved.Value = value; }
        }


        /// <summary>
        /// Chave única que representa o pedido de Frete na Empresa.
        /// </summary>
        private readonly TableAdapterField m_DocEntryFreight = new TableAdapterField(FieldsName.DocEntryFreight, FieldsDescription.DocEntryFreight, DbType.Int32);
        public int DocEntryFreight
        {
            get { return m_DocEntryFreight.GetInt32(); }
            set { m_DocEntryFreight.Value = value; }
        }

        /// <summary>
        /// Status da Pré-Fatura
        /// </summary>
        private readonly TableAdapterField m_PreInvoiceStatusId = new TableAdapterField(FieldsName.PreInvoiceStatusId, FieldsDescription.PreInvoiceStatusId, DbType.Int32);
        public int PreInvoiceStatusId
        {
            get { return m_PreInvoiceStatusId.GetInt32(); }
            set { m_PreInvoiceStatusId.Value = value; }
        }

        /// <summary>
        /// Status da Pré-Fatura
        /// </summary> 
        public PreInvoiceStatusEnum PreInvoiceStatusEnum
        {
            // Plain casts in both directions, so any integer round-trips through this property
            // without a range check.
            get { return (PreInvoiceStatusEnum)this.PreInvoiceStatusId; }
            set { this.PreInvoiceStatusId = (int)value; }
        }

        /// <summary>
        /// Status da Pré-Fatura Frete
        /// </summary>
        private readonly TableAdapterField m_PreInvoiceFreightStatusId = new TableAdapterField(FieldsName.PreInvoiceFreightStatusId, FieldsDescription.PreInvoiceFreightStatusId, DbType.Int32);
        public int PreInvoiceFreightStatusId
        {
            get { return m_PreInvoiceFreightStatusId.GetInt32(); }
            set { m_PreInvoiceFreightStatusId.Value = value; }
        }

        /// <summary>
        /// Status da Pré-Fatura Frete
        /// </summary> 
        public PreInvoiceStatusEnum PreInvoiceFreightStatusIdEnum
        {
            // Same pattern over the freight status column; IsPreInvoiceFreightPendingOrDisapproved
            // reads through this property.
            get { return (PreInvoiceStatusEnum)this.PreInvoiceFreightStatusId; }
            set { this.PreInvoiceFreightStatusId = (int)value; }
        }
        
        /// <summary>
        /// Lista de Itens do Pedido.
        /// </summary>
        public List<PurchaseOrderLine> Lines { get; set; }

        #endregion << Properties >>

        #region << Methods >>

        /// <summary>
        /// Returns the earliest pending step of this order's approval chain, or null when none is
        /// pending. Suppose the flows are SeqId 1 approved and SeqId 2 and 3 pending. The filters
        /// keep 2 and 3, the ascending sort puts 2 first, and Top 1 returns it.
        /// </summary>
        public ApprovalFlow GetFirstApprovalFlowPendingOrNull()
        {
            // One fresh ApprovalFlow instance supplies the columns for the query and also runs
            // FillCollection.
            var approvalFlow = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(approvalFlow, false);
            
            // Top 1 depends on the OrderBy below to pick the lowest SeqId rather than an arbitrary
            // pending row.
            query.Top = 1;
            // Only flows whose place is ApprovalPlaceEnum.Quotation are considered; DocId and
            // status narrow them further to this order's pending steps.
            query.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], ApprovalPlaceEnum.Quotation.To<int>()));
            query.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId], Id));
            query.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending.To<int>()));
            query.OrderBy.Add(new OrderBy(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SeqId]), eOrder.Asc));
            // FirstOrDefault turns an empty result into null, which callers must check before use.
            return approvalFlow.FillCollection<ApprovalFlow>(query)
                .FirstOrDefault();
        }

        public bool IsPreInvoicePendingOrDisapproved()
        {
            // True only for Pending or Disapproved; any other value, including an integer with no
            // enum member, gives false. Equals on the boxed enum compares both type and value.
            return PreInvoiceStatusEnum.Pending.Equals(PreInvoiceStatusEnum) ||
                   PreInvoiceStatusEnum.Disapproved.Equals(PreInvoiceStatusEnum);
        }

        public bool IsPreInvoiceFreightPendingOrDisapproved()
        {
            // Same test applied to the freight status column, so the goods and freight pre-invoice
            // states are checked independently of each other.
            return PreInvoiceStatusEnum.Pending.Equals(PreInvoiceFreightStatusIdEnum) ||
                   PreInvoiceStatusEnum.Disapproved.Equals(PreInvoiceFreightStatusIdEnum);
        }

        #endregion << Methods >>

    }
}

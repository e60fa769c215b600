/*
 * Builds an SAP Business One purchase invoice through the DI API and posts it, and maps
 * PurchaseInvoice to the OPCH table for direct reads. FillDocumentMarketing creates a new
 * Documents object in the _document field and copies header and line values from the request into
 * it. SetApprovalTemplate can then write remarks onto that object's approval requests, and Add
 * posts it and returns the new DocEntry and object type. These three calls share _document, so
 * they must run in that order on the same instance, and each fill replaces the previous document.
 * GetNextDocNum works apart from them and reads the highest DocNum straight from OPCH.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System;
using System.Linq;

namespace ContractOne.Infra.PurchaseInvoices
{
    public class PurchaseInvoiceRepository : BaseRepository<PurchaseInvoice>, IPurchaseInvoiceRepository
    {
        private readonly IBusinessPlaceRepository _businessPlaceRepository;
        private readonly IScriptApprovalRepository _scriptApprovalRepository;
        private readonly IDocumentTempRepository _docTempRepository;
        private readonly IApprovalSboRepository _approvalsSboRepository;
        private readonly SboCompany _sboCompany;
        /// <summary>
        /// Null until FillDocumentMarketing runs. SetApprovalTemplate and Add both read it, so
        /// calling either one first fails with a NullReferenceException.
        /// </summary>
        private Documents _document;

        public PurchaseInvoiceRepository(IConnectionControl connectionControl,
            IBusinessPlaceRepository businessPlaceRepository, IScriptApprovalRepository scriptApprovalRepository,
            IDocumentTempRepository docTempRepository, IApprovalSboRepository approvalsSboRepository,
            SboCompany sboCompany) : base(connectionControl)
        {
            _businessPlaceRepository = businessPlaceRepository;
            _scriptApprovalRepository = scriptApprovalRepository;
            _docTempRepository = docTempRepository;
            _approvalsSboRepository = approvalsSboRepository;
            _sboCompany = sboCompany;
        }

        /// <summary>
        /// Na medida de possível, evitar utilizar este metodo.
        /// É possivel trabalhar valores padrão em tabelas de usuario utilizando campos de atualização padrão.
        /// </summary>
        /// <returns></returns>
        public int GetNextDocNum()
        {
            var stringQuery = $"SELECT MAX([DocNum]) as max FROM [OPCH]".ToSQLAnsi();

            // The alias "max" in the query must match the property of Max for the value to bind.
            // The result is the first row's value plus one, so a highest DocNum of 120 gives 121.
            return Get(db => db.Query<Max>(stringQuery).FirstOrDefault().max + 1);
        }

        public void FillDocumentMarketing(PurchaseInvoice invoiceRequest)
        {
            // The scope is completed only if every step below runs without an exception, and the
            // business place lookup is one of those steps.
            using (var scope = ConnectionControl.StartTrans())
            {
                // Each call builds a new DI document object, so any values set on an earlier one
                // are dropped.
                _document = _sboCompany.GetBusinessObject(ObjectType.oPurchaseInvoices) as Documents;

                // The business place is read only when BPLId is set. The record is needed for its
                // default warehouse.
                var bplRecord = invoiceRequest.BPLId > 0
                    ? _businessPlaceRepository.GetBusinessPlace(invoiceRequest.BPLId.Value)
                    : null;

                // A null BPLId compares false here, as it does in the lookup above, so the branch
                // field is left at its DI default. U_ContractId and U_ProcessId below follow the
                // same rule: a null or 0 value leaves the user field unset.
                if (invoiceRequest.BPLId > 0)
                    _document.BPL_IDAssignedToInvoice = invoiceRequest.BPLId.Value;
                if (invoiceRequest.U_ContractId > 0)
                    _document.UserFields.Fields.Item("U_ContractId").Value = invoiceRequest.U_ContractId;
                if (invoiceRequest.U_ProcessId > 0)
                    _document.UserFields.Fields.Item("U_ProcessId").Value = invoiceRequest.U_ProcessId;

                _document.CardCode = invoiceRequest.CardCode;
                _document.CardName = invoiceRequest.CardName;
                // The document date and tax date always come from the current clock and never from
                // the request.
                _document.DocDate = DateTime.Now;
                _document.TaxDate = DateTime.Now;
                // ObjType has to be a numeric string, because int.Parse throws on any other text,
                // and it is parsed again for the check below.
                _document.DocObjectCode = (BoObjectTypes)int.Parse(invoiceRequest.ObjType);
                // If the request has no due date, the due date is set to one month after now.
                _document.DocDueDate = invoiceRequest.DocDueDate ?? DateTime.Now.AddMonths(1);
                _document.Project = invoiceRequest.Project;
                _document.Comments = invoiceRequest.Comments;
                _document.DocType = BoDocumentTypes.dDocument_Items;
                // OwnerCode must be set, because .Value throws InvalidOperationException when it
                // is null.
                _document.DocumentsOwner = invoiceRequest.OwnerCode.Value;
                _document.PaymentMethod = invoiceRequest.PeyMethod;

                // A null or 0 GroupNum leaves the payment terms at the DI default.
                if (invoiceRequest.GroupNum.HasValue && invoiceRequest.GroupNum != 0)
                {
                    _document.PaymentGroupCode = invoiceRequest.GroupNum.Value;
                }
                _document.Comments = invoiceRequest.Comments;

                // The contact, reference number, currency, DocNum, sequence and series are copied
                // only when ObjType parses to 18. For any other type those fields keep their DI
                // defaults, even when the request carries values for them.
                if (int.Parse(invoiceRequest.ObjType).Equals(18))
                {
                    if (invoiceRequest.CntctCode.HasValue)
                        _document.ContactPersonCode = invoiceRequest.CntctCode.Value;

                    _document.NumAtCard = invoiceRequest.NumAtCard;
                    _document.DocCurrency = invoiceRequest.CurSource;
                    if (invoiceRequest.DocNum.HasValue)
                        _document.DocNum = invoiceRequest.DocNum.Value;

                    if (invoiceRequest.SeqCode.HasValue)
                        _document.SequenceSerial = invoiceRequest.SeqCode.Value;

                    if (invoiceRequest.Series.HasValue)
                        _document.Series = invoiceRequest.Series.Value;
                }

                // The DI Lines collection already holds one empty line, so the first request line
                // fills that line and each later line calls Add first. For example, three request
                // lines lead to two Add calls.
                bool isFirst = true;
                foreach (var docLine in invoiceRequest.Lines)
                {
                    if (!isFirst)
                        _document.Lines.Add();

                    _document.Lines.ItemDescription = docLine.U_LineItemDesc;
                    _document.Lines.ItemCode = docLine.ItemCode;
                    _document.Lines.Quantity = docLine.Quantity.To<double>();
                    _document.Lines.FreeText = docLine.FreeTxt;
                    _document.Lines.ProjectCode = docLine.ProjectCode;
                    // Price must be set on every line, because .Value throws when it is null.
                    _document.Lines.UnitPrice = decimal.ToDouble(docLine.Price.Value);

                    // The warehouse is chosen in this order: the line's own WhsCode, then the
                    // business place default warehouse, and otherwise it is left unset.
                    if (!string.IsNullOrEmpty(docLine.WhsCode))
                        _document.Lines.WarehouseCode = docLine.WhsCode;
                    else if (bplRecord != null)
                        _document.Lines.WarehouseCode = bplRecord.DflWhs;

                    _document.Lines.MeasureUnit = docLine.unitMsr;
                    _document.Lines.FreeText = docLine.FreeTxt;
                    _document.Lines.RequiredDate = DateTime.Now;
                    // The costing codes come from the invoice header, so every line gets the same
                    // distribution codes.
                    _document.Lines.CostingCode = invoiceRequest.U_OcrCode;
                    _document.Lines.CostingCode2 = invoiceRequest.U_OcrCode2;
                    _document.Lines.CostingCode3 = invoiceRequest.U_OcrCode3;
                    _document.Lines.CostingCode4 = invoiceRequest.U_OcrCode4;
                    _document.Lines.CostingCode5 = invoiceRequest.U_OcrCode5;

                    // A Usage of 0 is treated as not given and leaves the DI usage unset.
                    if (!(docLine.Usage == 0))
                        _document.Lines.Usage = docLine.Usage.ToString();

                    if (!string.IsNullOrEmpty(docLine.AcctCode))
                        _document.Lines.AccountCode = docLine.AcctCode;

                    isFirst = false;
                }
                scope.Complete();
            }
        }

        public void SetApprovalTemplate(string comments)
        {
            // Remarks are written only when loading the approval templates returns 0 and a
            // template ID above 0 applies. Otherwise nothing changes.
            if (_document.GetApprovalTemplates() == 0 &&
                _document.Document_ApprovalRequests.ApprovalTemplatesID > 0)
            {
                // definir qual linha do template de aprovação deve ser preenchida:
                for (var i = 1; i <= _document.Document_ApprovalRequests.Count; i++)
                {
                    // The loop counts from 1 to Count, and the DI rows are zero-based, so i - 1
                    // visits rows 0 to Count-1. Every approval request row gets the same comments.
                    _document.Document_ApprovalRequests.SetCurrentLine(i - 1);
                    _document.Document_ApprovalRequests.Remarks = comments;
                }
            }
        }

        public ResultDocument Add()
        {
            using (var scope = ConnectionControl.StartTrans())
            {
                // Any nonzero result becomes an exception with the company's last error text. The
                // scope is then left uncompleted.
                if (_document.Add() != 0)
                    throw new Exception(_sboCompany.GetSboLastError());

                // The key and object type are read right after Add so that they belong to the
                // document just posted.
                object key = _sboCompany.GetKey();
                object objType = _sboCompany.GetNewObjectType();

                scope.Complete();

                return new ResultDocument
                {
                    DocEntry = key.To<int>(),
                    ObjTypeId = objType.ToString()
                };
            }
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = "OPCH";

            // This mapping sets only the table name. No primary key or identity is declared here.
            fluentMappingBuilder.Entity<PurchaseInvoice>().HasTableName(tableName);
        }
    }

    public class Max
    {
        public int max { get; set; }
    }
}

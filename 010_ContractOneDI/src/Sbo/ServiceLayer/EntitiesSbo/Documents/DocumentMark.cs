/*
 * Document shape exchanged with the Service Layer. It carries header fields, lines, a tax
 * extension and approval requests, plus user fields and an optional ExpandoObject form of the
 * document. FillDocExpandoWithAppRequests copies the typed approval request list onto that
 * expando, so the expando must be set beforehand for the call to have any effect.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.Json.Serialization;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents
{
    public class DocumentMark
    {
        /// <summary>
        /// Starts all three lists empty, so a new instance has no null lines, approval requests or
        /// user fields until a caller replaces them.
        /// </summary>
        public DocumentMark()
        {
            DocumentLines = new List<DocumentMarkLine>();
            Document_ApprovalRequests = new List<DocumentApprovalRequest>();
            UserFields = new List<UserFieldD>();
        }

        public int DocEntry { get; set; }

        public string CardCode { get; set; }

        public string CardName { get; set; }

        public DateTime DocDate { get; set; }

        public DateTime DocDueDate { get; set; }

        public DateTime TaxDate { get; set; }

        public string Project { get; set; }

        public string DocType { get; set; }

        public string Confirmed { get; set; }

        public string Pick { get; set; }

        public string Comments { get; set; }

        public string OpeningRemarks { get; set; }

        public string ClosingRemarks { get; set; }

        public string DocCurrency { get; set; }

        public int SalesPersonCode { get; set; }

        public string PaymentMethod { get; set; }

        public int PaymentGroupCode { get; set; }

        public int BPL_IDAssignedToInvoice { get; set; }

        public string ShipToCode { get; set; }

        public double DiscountPercent { get; set; }

        public int Series { get; set; }

        public int U_ContractId { get; set; }

        public int U_MeasureId { get; set; }

        public int U_DocumentSboType { get; set; }

        public int U_InstallmentId { get; set; }

        public int U_InstallmentSequence { get; set; }

        public List<DocumentMarkLine> DocumentLines { get; set; }

        public TaxExtension TaxExtension { get; set; }

        public List<DocumentApprovalRequest> Document_ApprovalRequests { get; set; }

        /// <summary>
        /// UserFields and DocumentMarkExpando are public fields, not properties, unlike every other
        /// member here.
        /// </summary>
        public List<UserFieldD> UserFields;
        public ExpandoObject DocumentMarkExpando;
        public void FillDocExpandoWithAppRequests()
        {
            // With no expando set, the method returns without change; otherwise the current list
            // replaces any Document_ApprovalRequests entry the expando held.
            if (DocumentMarkExpando is null) return;

            ((IDictionary<string, object>)DocumentMarkExpando)["Document_ApprovalRequests"] = Document_ApprovalRequests;
        }
    }
}

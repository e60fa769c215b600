/*
 * Declares how a measurement provision becomes a purchase invoice through the SAP Business One DI
 * API. The invoice can be created from a measurement, from a set of purchase order ids, or from a
 * fetched purchase order. Setters for lines, tax, dates, comments and the access key follow, then
 * an add step that returns an IApprovationSboReturn.
 */
using System.Collections.Generic;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.ApprovationSbo;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IMeasurementProvisionInvoiceService
    {
        /// <summary>
        /// Three creation paths exist. CreateInvoice works from the measurement alone,
        /// CreateInvoiceGroup from several purchase order ids, and the other CreateInvoice overload
        /// from a Documents such as the one GetOrder returns.
        /// </summary>
        SAPbobsCOM.Documents CreateInvoice(IProvisionParam provisionParam, Measurement measurement, MeasurementProvision msrProvision);
        SAPbobsCOM.Documents CreateInvoiceGroup(IProvisionParam provisionParam, IEnumerable<int> PurchaseOrderIdIds, MeasurementProvision msrProvision, Measurement measurement);
        SAPbobsCOM.Documents GetOrder(int docEntry);
        SAPbobsCOM.Documents CreateInvoice(SAPbobsCOM.Documents purchaseOrder, IProvisionParam provisionParam, Measurement measurement, MeasurementProvision msrProvision);
        void CreateLines(SAPbobsCOM.Documents invoice, SAPbobsCOM.Documents purchaseOrder, Measurement measurement, int bplId, string companyDb, bool useTaxDeterminationSAP);

        void SetTaxLineForSbo(SAPbobsCOM.Document_Lines line, MeasurementLine measurementLine);

        void SetTaxInfo(SAPbobsCOM.Document_Lines pLine, eDocumentObjectType objType, string dbName, string cardCode, int bplId);
        void SetDocDateAndTaxDate(SAPbobsCOM.Documents invoice, IProvisionParam provisionParam, SAPbobsCOM.Documents purchaseOrder);
        string GetComments(SAPbobsCOM.Documents doc);
        void SetAccessKey(SAPbobsCOM.Documents document, string chaveAcesso);
        IApprovationSboReturn AddDocument(Measurement measurement, SAPbobsCOM.Documents document);
        MeasurementLine GetMeasurementLine(SAPbobsCOM.Document_Lines line, Measurement measurement, int msrLineId);
    }
}

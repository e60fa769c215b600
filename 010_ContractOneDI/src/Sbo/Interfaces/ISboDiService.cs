/*
 * Declares the service over SAP DI documents: creating, loading, adding, updating and cancelling
 * Documents, user-field helpers, and type tagging with DocumentSboTypeEnum. It mirrors
 * ISboDiRepository, except that Add returns an int here. CancelDocument, CancelInvoice,
 * InvoiceWasReturned and the FillDocumentField overloads appear only here.
 */
using Obberel.DI.B1.Documents;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface ISboDiService
    {
        TT CreateDocument<TT>(BoObjectTypes boObjectTypes);
        SAPbobsCOM.Documents CreateDocument(BoObjectTypes boObjectTypes);
        SAPbobsCOM.Documents CreateDocument(BoObjectTypes boObjectTypes, string documentXml);
        /// <summary>
        /// An argument statically typed object binds to this overload even when its runtime value
        /// is a Documents.
        /// </summary>
        bool GetByKey(object documentSbo, int docEntry);
        bool GetByKey(SAPbobsCOM.Documents documentSbo, int docEntry);
        TT GetByKey<TT>(BoObjectTypes boObjectTypes, int docEntry, string msgError = "");
        SAPbobsCOM.Documents GetByKey(BoObjectTypes boObjectTypes, int docEntry);
        /// <summary>
        /// msgError defaults to a Portuguese message when omitted.
        /// </summary>
        int Add(SAPbobsCOM.Documents document, string msgError = "Erro ao adicionar documento no SAP.");
        void Update(SAPbobsCOM.Documents documentSbo, string msgError = "Erro ao atualizar documento no SAP.");
        void CancelDocument(BoObjectTypes objType, int docEntry);
        void CancelInvoice(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry, bool cancelOnDocDate);
        bool InvoiceWasReturned(SAPbobsCOM.Documents document, eDocumentObjectType eDocObjType);
        /// <summary>
        /// Three overloads: append to a StringBuilder, return an IMarketingDocumentUserField, or
        /// write into SAP Fields.
        /// </summary>
        void FillDocumentField(System.Text.StringBuilder stringBuilder, ContractOne.DI.UserFieldsDoc.UserFieldD  field);
        ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentUserField FillDocumentField(UserFieldsDoc.UserFieldD field);
        void FillDocumentField(UserFieldsDoc.UserFieldD field, Fields fields);
        void SetType(SAPbobsCOM.Documents document, DocumentSboTypeEnum docType);
    }
}

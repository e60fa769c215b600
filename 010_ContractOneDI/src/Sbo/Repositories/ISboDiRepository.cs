/*
 * Declares the repository over an SAP DI Company that ISboDiService mirrors: BoObjectTypes
 * classification, last-error text and new-object key. It covers creating, loading, adding,
 * updating, closing, cancelling and cancellation of documents and plain objects, with user-field
 * writes and type tagging. Company is read-only here, unlike in ISboRepository.
 */
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface ISboDiRepository
    {
        Company Company { get; }
        string GetDocSboDescription(BoObjectTypes objectTypes);
        eDocumentObjectType GetDocumentObjType(BoObjectTypes objectTypes);
        bool IsPurchaseRequest(BoObjectTypes boObjectTypes);
        bool IsPurchaseQuotations(BoObjectTypes boObjectTypes);
        bool IsPurchaseOrder(BoObjectTypes boObjectTypes);
        bool IsSalesOrder(BoObjectTypes boObjectTypes);
        bool IsSalesQuotation(BoObjectTypes boObjectTypes);
        bool IsDocumentSale(BoObjectTypes boObjectTypes);
        bool IsDocumentPurchase(BoObjectTypes boObjectTypes);
        bool IsClosed(Documents document);
        string GetLastError(string aditionalMessage = "");
        /// <summary>
        /// Add returns nothing here, whereas ISboDiService.Add returns an int; GetNewObjectKey is
        /// this interface's int-returning member.
        /// </summary>
        int GetNewObjectKey();

        TT CreateDocument<TT>(BoObjectTypes boObjectTypes);
        Documents CreateDocument(BoObjectTypes boObjectTypes);
        /// <summary>
        /// Only this repository offers creation from a document XML string; ISboRepository has no
        /// such overload.
        /// </summary>
        Documents CreateDocument(BoObjectTypes boObjectTypes, String documentXml);
        /// <summary>
        /// Overload choice is static: a Documents-typed argument binds to the next overload, an
        /// object-typed one to this one.
        /// </summary>
        bool GetByKey(object documentSbo, int docEntry);
        bool GetByKey(Documents documentSbo, int docEntry);
        TT GetByKey<TT>(BoObjectTypes boObjectTypes, int docEntry, string msgError = "");
        Documents GetByKey(BoObjectTypes boObjectTypes, int docEntry);
        void Add(object documentSbo, string msgError = "Erro ao adicionar registro no SAP.");
        void Add(Documents documentSbo, string msgError = "Erro ao adicionar documento no SAP.");
        void Update(object documentSbo, string msgError = "Erro ao atualizar registro no SAP.");
        void Update(Documents documentSbo, string msgError = "Erro ao atualizar documento no SAP.");
        void Close(Documents documentSbo, string msgError = "Erro ao fechar documento no SAP.");
        void Cancel(Documents documentSbo, string msgError = "Erro ao cancelar documento no SAP.");
        void Cancel(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Erro ao cancelar documento no SAP.");
        /// <summary>
        /// Both overloads take either a loaded Documents or an object type with a doc entry.
        /// cancelOnDocDate defaults to false and follows msgError, so name it when passing only the
        /// flag.
        /// </summary>
        void AddCancellation(Documents documentSbo, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false);
        void AddCancellation(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false);
        void SetType(Documents document, DocumentSboTypeEnum docType);

        void SetUserFieldValue(Documents documentSbo, ICollection<KeyValuePair<string, object>> userFields);
    }
}

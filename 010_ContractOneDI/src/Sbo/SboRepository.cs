/*
 * Wraps the SAP Business One DI API company object so callers can create, load, add, update, close
 * and cancel business objects, turning each nonzero DI result code into an exception. Every
 * failure message ends with the company's last error code and description, built by GetLastError.
 * The BoObjectTypes helpers map a document type to a display label, to the Obberel document kind,
 * or to a sales or purchase category. The lookup-by-type methods throw when no record matches, so
 * Cancel and AddCancellation by key never act on a missing document.
 */
using ContractOne.Common.Localizations;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo
{
    public class SboRepository : Interfaces.ISboRepository
    {
        public Company Company { get; set; }

        /// <summary>
        /// Takes the shared company from SboCompany.SboCompanyFromUi and sets its XML options
        /// there, so the change also reaches other code that holds the same company object.
        /// </summary>
        public SboRepository()
        {
            Company = SboCompany.SboCompanyFromUi;
            // These two DI API settings make XML exports come back as strings in export/import
            // mode instead of being written to files.
            Company.XMLAsString = true;
            Company.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
        }

        /// <summary>
        /// Returns an empty string for any type outside the nine listed, so a not-found message
        /// built from it, as in GetByKey(BoObjectTypes, int), has a blank label.
        /// </summary>
        public string GetDocSboDescription(BoObjectTypes objectTypes)
        {
            switch (objectTypes)
            {
                case BoObjectTypes.oQuotations:
                    return "Cotação de Venda".i18n();

                case BoObjectTypes.oOrders:
                    return "Pedido de venda".i18n();
                case BoObjectTypes.oPurchaseQuotations:
                    return " Oferta de Compra".i18n();
                case BoObjectTypes.oPurchaseOrders:
                    return " Pedido de Compra".i18n();
                case BoObjectTypes.oPurchaseRequest:
                    return " Solicitação de Compra".i18n();
                case BoObjectTypes.oDrafts:
                    return "Esboço".i18n();
                case BoObjectTypes.oInvoices:
                    return "Nota Fiscal de Saída".i18n();
                case BoObjectTypes.oPurchaseInvoices:
                    return "Nota Fiscal de Entrada".i18n();
                case BoObjectTypes.oDeliveryNotes:
                    return "Entrega".i18n();
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only five types get a specific kind; every other type, including invoices, deliveries
        /// and drafts, falls back to doStandardObj.
        /// </summary>
        public Obberel.DI.B1.Documents.eDocumentObjectType GetDocumentObjType(BoObjectTypes objectTypes)
        {
            switch (objectTypes)
            {
                case BoObjectTypes.oQuotations:
                    return Obberel.DI.B1.Documents.eDocumentObjectType.doQuotation;
                case BoObjectTypes.oOrders:
                    return Obberel.DI.B1.Documents.eDocumentObjectType.doOrder;
                case BoObjectTypes.oPurchaseQuotations:
                    return Obberel.DI.B1.Documents.eDocumentObjectType.doPurchaseQuotation;
                case BoObjectTypes.oPurchaseOrders:
                    return Obberel.DI.B1.Documents.eDocumentObjectType.doPurchaseOrder;
                case BoObjectTypes.oPurchaseRequest:
                    return Obberel.DI.B1.Documents.eDocumentObjectType.doPurchaseRequest;
                default:
                    break;
            }

            return Obberel.DI.B1.Documents.eDocumentObjectType.doStandardObj;
        }

        public bool IsPurchaseRequest(BoObjectTypes boObjectTypes) => boObjectTypes == BoObjectTypes.oPurchaseRequest;

        public bool IsPurchaseQuotations(BoObjectTypes boObjectTypes) => boObjectTypes == BoObjectTypes.oPurchaseQuotations;

        public bool IsPurchaseOrder(BoObjectTypes boObjectTypes) => boObjectTypes == BoObjectTypes.oPurchaseOrders;

        public bool IsSalesOrder(BoObjectTypes boObjectTypes) => boObjectTypes == BoObjectTypes.oOrders;

        public bool IsSalesQuotation(BoObjectTypes boObjectTypes) => boObjectTypes == BoObjectTypes.oQuotations;

        /// <summary>
        /// Sales means only orders and quotations; invoices and deliveries count as neither sales
        /// nor purchase.
        /// </summary>
        public bool IsDocumentSale(BoObjectTypes boObjectTypes) => IsSalesOrder(boObjectTypes) || IsSalesQuotation(boObjectTypes);


        public bool IsDocumentPurchase(BoObjectTypes boObjectTypes) => IsPurchaseRequest(boObjectTypes) || IsPurchaseQuotations(boObjectTypes) || IsPurchaseOrder(boObjectTypes);

        public bool IsClosed(Documents document) => BoStatus.bos_Close.Equals(document.DocumentStatus);

        /// <summary>
        /// Example: with aditionalMessage "Falha" the result is "Falha", a newline, then
        /// "[code]-[description]"; with an empty or null message, only the bracketed part is
        /// returned.
        /// </summary>
        public string GetLastError(string aditionalMessage = "")
        {
            string messagePrefix = string.IsNullOrEmpty(aditionalMessage) ? string.Empty : aditionalMessage + "\n";

            return $"{messagePrefix}[{Company.GetLastErrorCode()}]-[{Company.GetLastErrorDescription()}]";
        }

        public int GetNewObjectKey()
        {
            return Company.GetNewObjectKey().To<int>();
        }

        /// <summary>
        /// A direct cast, so an object that is not a TT throws InvalidCastException instead of
        /// returning null.
        /// </summary>
        public TT CreateDocument<TT>(BoObjectTypes boObjectTypes)
        {
            return (TT)(Company.GetBusinessObject(boObjectTypes));
        }

        /// <summary>
        /// Uses 'as', so a business object that is not Documents comes back as null.
        /// </summary>
        public Documents CreateDocument(BoObjectTypes boObjectTypes)
        {
            return Company.GetBusinessObject(boObjectTypes) as Documents;
        }

        /// <summary>
        /// Resolved at runtime against the object's own GetByKey, which lets non-Documents objects
        /// be loaded; the result must be convertible to bool.
        /// </summary>
        public bool GetByKey(dynamic documentSbo, int docEntry)
        {
            return documentSbo.GetByKey(docEntry);
        }

        public bool GetByKey(Documents documentSbo, int docEntry)
        {
            return documentSbo.GetByKey(docEntry);
        }

        /// <summary>
        /// Because TT is unconstrained, the GetByKey call below can only bind to the dynamic
        /// overload, so the lookup is late-bound. A caller's msgError is thrown as given; only the
        /// default is formatted with docEntry and passed through i18n.
        /// </summary>
        public TT GetByKey<TT>(BoObjectTypes boObjectTypes, int docEntry, string msgError = "")
        {
            TT returnValue = CreateDocument<TT>(boObjectTypes);

            if (string.IsNullOrEmpty(msgError))
                msgError = "Não foi possível localizar registro Nº[{0}] no SAP.".i18n(docEntry);

            if (!GetByKey(returnValue, docEntry))
                throw new Exception(msgError);

            return returnValue;
        }

        /// <summary>
        /// The message names the document kind from GetDocSboDescription, for example the order
        /// label with docEntry 42.
        /// </summary>
        public Documents GetByKey(BoObjectTypes boObjectTypes, int docEntry)
        {
            Documents returnValue = CreateDocument(boObjectTypes);
            var docSboDescription = GetDocSboDescription(boObjectTypes);

            if (!GetByKey(returnValue, docEntry))
                throw new Exception("Não foi possível localizar [{0}] Nº[{1}] no SAP.".i18n(docSboDescription, docEntry));

            return returnValue;
        }

        /// <summary>
        /// Only the default message is passed through i18n; caller text is used unchanged, and both
        /// get the DI error code and description appended by GetLastError.
        /// </summary>
        public void Add(dynamic documentSbo, string msgError = "Erro ao adicionar registro no SAP.")
        {
            if (msgError == "Erro ao adicionar registro no SAP.")
                msgError = msgError.i18n();

            // The DI API returns 0 on success; any other code is a failure.
            if (documentSbo.Add() != 0)
                throw new Exception(GetLastError(msgError));
        }

        public void Add(Documents documentSbo, string msgError = "Erro ao adicionar documento no SAP.")
        {
            if (msgError == "Erro ao adicionar documento no SAP.")
                msgError = msgError.i18n();

            if (documentSbo.Add() != 0)
                throw new Exception(GetLastError(msgError));
        }

        public void Update(dynamic documentSbo, string msgError = "Erro ao atualizar registro no SAP.")
        {
            if (msgError == "Erro ao atualizar registro no SAP.")
                msgError = msgError.i18n();

            if (documentSbo.Update() != 0)
                throw new Exception(GetLastError(msgError));
        }

        public void Update(Documents documentSbo, string msgError = "Erro ao atualizar documento no SAP.")
        {
            if (msgError == "Erro ao atualizar documento no SAP.")
                msgError = msgError.i18n();

            if (documentSbo.Update() != 0)
                throw new Exception(GetLastError(msgError));
        }

        /// <summary>
        /// Here the default message is localized only after a failure, which gives the same result
        /// as Add and Update.
        /// </summary>
        public void Cancel(Documents documentSbo, string msgError = "Erro ao cancelar documento no SAP.")
        {
            if (documentSbo.Cancel() != 0)
            {
                if (msgError == "Erro ao cancelar documento no SAP.")
                {
                    msgError = msgError.i18n();
                }
                throw new Exception(GetLastError(msgError));
            }
        }

        /// <summary>
        /// Returns quietly when the document is already cancelled or closed, so repeated calls do
        /// not raise errors; a missing docEntry still throws from GetByKey.
        /// </summary>
        public void Cancel(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Erro ao cancelar documento no SAP.")
        {
            Documents sboOrder = GetByKey(boObjectTypes, docEntry);

            if (BoYesNoEnum.tYES.Equals(sboOrder.Cancelled) || BoStatus.bos_Close.Equals(sboOrder.DocumentStatus))
                return;

            Cancel(sboOrder, msgError);
        }

        /// <summary>
        /// Builds a separate cancellation document from the source instead of cancelling it in
        /// place. With cancelOnDocDate it copies the source TaxDate and leaves DocDate to the API;
        /// otherwise DocDate is set to the database server's date.
        /// </summary>
        public void AddCancellation(Documents documentSbo, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false)
        {
            Documents cancellationDocument = documentSbo.CreateCancellationDocument();
            if (cancellationDocument == null)
            {
                if (msgError == "Não foi possível criar documento de cancelamento.")
                {
                    msgError = msgError.i18n();
                }
                // A null result means the API could not build the cancellation document, so the
                // last DI error is reported.
                throw new Exception(GetLastError(msgError));
            }

            if (cancelOnDocDate)
                cancellationDocument.TaxDate = documentSbo.TaxDate;
            else
                cancellationDocument.DocDate = GetServerDate();

            if (cancellationDocument.Add() != 0)
            {
                if (msgError == "Não foi possível criar documento de cancelamento.")
                {
                    msgError = msgError.i18n();
                }
                throw new Exception(GetLastError(msgError));
            }
        }

        /// <summary>
        /// Unlike Cancel by key, this skips only documents already cancelled; a closed document
        /// still gets a cancellation document.
        /// </summary>
        public void AddCancellation(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false)
        {
            Documents sboOrder = GetByKey(boObjectTypes, docEntry);

            if (BoYesNoEnum.tYES.Equals(sboOrder.Cancelled))
                return;

            AddCancellation(sboOrder, msgError, cancelOnDocDate);
        }

        public void SetType(Documents document, DocumentSboTypeEnum docType)
        {
            // The enum is stored as its integer value in the user field named with the "U_"
            // prefix.
            document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.DocumentSboType).Value = (int)docType;
        }

        /// <summary>
        /// Keys are given without the "U_" prefix and it is added here, so key "Contract" writes
        /// field "U_Contract"; a key already carrying the prefix would address "U_U_...".
        /// </summary>
        public void SetUserFieldValue(Documents documentSbo, ICollection<KeyValuePair<string, dynamic>> userFields)
        {
            foreach (var item in userFields)
                documentSbo.UserFields.Fields.Item("U_" + item.Key).Value = item.Value;
        }

        public void Close(Documents documentSbo, string msgError = "Erro ao fechar documento no SAP.")
        {
            if (msgError == "Erro ao fechar documento no SAP.")
                msgError = msgError.i18n();

            if (documentSbo.Close() != 0)
                throw new Exception(GetLastError(msgError));
        }

        /// <summary>
        /// Reads the date from the database server, not the local machine clock.
        /// </summary>
        public DateTime GetServerDate() 
        {
            return Obberel.DI.DataBaseAdapter.GetServerDate();
        }


    }
}

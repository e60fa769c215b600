/*
 * Wraps the SAP Business One DI API company object to create, load, add, update, cancel and close
 * marketing documents. Each nonzero DI return code becomes an exception built from the company's
 * last error. The company is fetched lazily on the first read of Company and reused afterwards, so
 * all operations here share one connection and its last-error state. Lookups create a business
 * object and then call GetByKey on it. The type-and-entry overloads of Cancel and AddCancellation
 * chain a lookup, a status check and the action.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.Documents;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.Infra.Sbo;
using Company = SAPbobsCOM.Company;

public class SboDiRepository : ISboDiRepository
{
    /// <summary>
    /// Used only to fetch the server date for cancellation documents.
    /// </summary>
    private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
    /// <summary>
    /// Stays null until Company is first read, then holds the cached instance.
    /// </summary>
    private Company _company;

    public SboDiRepository(IDataBaseHelperRepository dataBaseHelperRepository)
    {
        _dataBaseHelperRepository = dataBaseHelperRepository;
    }

    public Company Company
    {
        get
        {
            // Configured once, so XML is exchanged as strings in import/export mode; the XML
            // overload of CreateDocument relies on this when it passes XML text to
            // Browser.ReadXml.
            if (_company == null)
            {
                _company = SboCompany.SboCompanyFromUi;
                _company.XMLAsString = true;
                _company.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
            }

            return _company;
        }
    }

    /// <summary>
    /// Portuguese display names used in lookup error messages. Any type not listed, such as credit
    /// notes, yields an empty string, which leaves the brackets in the GetByKey message empty.
    /// </summary>
    public string GetDocSboDescription(BoObjectTypes objectTypes)
    {
        switch (objectTypes)
        {
            case BoObjectTypes.oQuotations:    return "Cotação de Venda";
            case BoObjectTypes.oOrders:        return "Pedido de venda";
            case BoObjectTypes.oPurchaseQuotations:      return "Oferta de Compra";
            case BoObjectTypes.oPurchaseOrders:    return "Pedido de Compra";
            case BoObjectTypes.oPurchaseRequest: return "Solicitação de Compra";
            case BoObjectTypes.oDrafts: return "Esboço";
            case BoObjectTypes.oInvoices:    return "Nota Fiscal de Saída";
            case BoObjectTypes.oPurchaseInvoices:    return "Nota Fiscal de Entrada";
            case BoObjectTypes.oDeliveryNotes:    return "Entrega";
        }

        return string.Empty;
    }

    /// <summary>
    /// Only the five sales and purchase types map; anything else, including drafts and invoices,
    /// falls through to 0.
    /// </summary>
    public eDocumentObjectType GetDocumentObjType(BoObjectTypes objectTypes) =>
        objectTypes switch
        {
            BoObjectTypes.oQuotations                 => eDocumentObjectType.dot_Quotation,
            BoObjectTypes.oOrders                     => eDocumentObjectType.dot_Order,
            BoObjectTypes.oPurchaseQuotations         => eDocumentObjectType.dot_PurchaseQuotation,
            BoObjectTypes.oPurchaseOrders             => eDocumentObjectType.dot_PurchaseOrder,
            BoObjectTypes.oPurchaseRequest            => eDocumentObjectType.dot_PurchaseRequest,
            _                                         => 0
        };

    public bool IsPurchaseRequest(BoObjectTypes boObjectTypes)            => boObjectTypes == BoObjectTypes.oPurchaseRequest;
    public bool IsPurchaseQuotations(BoObjectTypes boObjectTypes)         => boObjectTypes == BoObjectTypes.oPurchaseQuotations;
    public bool IsPurchaseOrder(BoObjectTypes boObjectTypes)              => boObjectTypes == BoObjectTypes.oPurchaseOrders;

    public bool IsSalesOrder(BoObjectTypes boObjectTypes)                 => boObjectTypes == BoObjectTypes.oOrders;

    public bool IsSalesQuotation(BoObjectTypes boObjectTypes)             => boObjectTypes == BoObjectTypes.oQuotations;
    /// <summary>
    /// Only orders and quotations count as sales; invoices and deliveries return false.
    /// </summary>
    public bool IsDocumentSale(BoObjectTypes boObjectTypes)               => IsSalesOrder(boObjectTypes) || IsSalesQuotation(boObjectTypes);
    public bool IsDocumentPurchase(BoObjectTypes boObjectTypes)           => IsPurchaseRequest(boObjectTypes) || IsPurchaseQuotations(boObjectTypes) || IsPurchaseOrder(boObjectTypes);

    public bool IsClosed(Documents document) => BoStatus.bost_Close.Equals(document.DocumentStatus);



    /// <summary>
    /// With "Falha" the result is "Falha\n[code]-[description]"; with an empty or null message it
    /// is just "[code]-[description]". It reads the error of the last DI call on the shared
    /// company, so call it right after the failing call.
    /// </summary>
    public string GetLastError(string aditionalMessage = "")
    {
        string message = string.IsNullOrEmpty(aditionalMessage) ? string.Empty : aditionalMessage + "\n";

        return $"{message}[{Company.GetLastErrorCode()}]-[{Company.GetLastErrorDescription()}]";
    }

    public int GetNewObjectKey()
    {
        // The DI key is a string and is converted to int here, so read it right after a successful
        // Add on the same company.
        return Company.GetNewObjectKey().To<int>();
    }

    /// <summary>
    /// Throws InvalidCastException when TT does not match the COM object returned for the type.
    /// </summary>
    public TT CreateDocument<TT>(BoObjectTypes boObjectTypes)
    {
         return (TT)Company.GetBusinessObject(boObjectTypes);
    }

    public Documents CreateDocument(BoObjectTypes boObjectTypes)
    {
        // Returns null instead of throwing if the object is not a Documents.
        return Company.GetBusinessObject(boObjectTypes) as Documents;
    }

    public Documents CreateDocument(BoObjectTypes boObjectTypes, string documentXml)
    {
        Documents documentSbo = CreateDocument(boObjectTypes);
        // Fills the new object from the XML string, reading the object at index 0.
        documentSbo.Browser.ReadXml(documentXml, 0);

        return documentSbo;
    }

    /// <summary>
    /// Resolved at runtime against whatever GetByKey the object exposes, which lets it serve
    /// business objects that are not Documents.
    /// </summary>
    public bool GetByKey(dynamic documentSbo, int docEntry)
    {
        return documentSbo.GetByKey(docEntry);
    }

    public bool GetByKey(Documents documentSbo, int docEntry)
    {
        return documentSbo.GetByKey(docEntry);
    }

    public TT GetByKey<TT>(BoObjectTypes boObjectTypes, int docEntry, string msgError = "")
    {
        var documentSbo = CreateDocument<TT>(boObjectTypes);

        if (string.IsNullOrEmpty(msgError))
            msgError = "Não foi possível localizar registro Nº[{0}] no SAP.".i18n(docEntry);

        // The cast to object routes the call to the dynamic overload, since an unconstrained TT
        // cannot bind to the Documents one.
        if (!GetByKey((object)documentSbo, docEntry))
            throw new Exception(msgError);

        return documentSbo;
    }

    public Documents GetByKey(BoObjectTypes boObjectTypes, int docEntry)
    {
        var documentSbo = CreateDocument(boObjectTypes);
        var DocumentDescription = GetDocSboDescription(boObjectTypes);


        // A missing record throws, so callers never receive an object that failed to load.
        if (!GetByKey(documentSbo, docEntry))
            throw new Exception($"Não foi possível localizar [{DocumentDescription}] Nº[{docEntry}] no SAP.");

        return documentSbo;
    }

    public void Add(dynamic documentSbo, string msgError = "Erro ao adicionar registro no SAP.")
    {
        // Only a message equal to that exact text is localized; any other is used as given.
        if (msgError == "Erro ao adicionar documento no SAP.")
            msgError = msgError.i18n();

        // DI returns 0 on success; any other code throws with the last error appended.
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
        if (msgError == "Erro ao atualizar documento no SAP.")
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

    public void Cancel(Documents documentSbo, string msgError = "Erro ao cancelar documento no SAP.")
    {
        if (msgError == "Erro ao cancelar documento no SAP.")
            msgError = msgError.i18n();

        if (documentSbo.Cancel() != 0)
            throw new Exception(GetLastError(msgError));
    }

    public void Cancel(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Erro ao cancelar documento no SAP.")
    {
        var documentSbo = GetByKey(boObjectTypes, docEntry);

        // Already cancelled or closed documents are left untouched, so repeated calls do not
        // throw.
        if (documentSbo.Cancelled == BoYesNoEnum.tYES ||
            documentSbo.DocumentStatus == BoStatus.bost_Close)
            return;

        Cancel(documentSbo, msgError);
    }

    /// <summary>
    /// Creates and adds a separate cancellation document instead of cancelling the source in place.
    /// </summary>
    public void AddCancellation(Documents documentSbo, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false)
    {
       var documentCancel = documentSbo.CreateCancellationDocument();

        // A null result means the DI could not build the cancellation, so the last error is
        // reported.
        if (documentCancel == null)
            throw new Exception(GetLastError(msgError));

        // By default the cancellation is dated with the server date; cancelOnDocDate reuses the
        // original document's date instead.
        if (cancelOnDocDate)
            documentCancel.DocDate = documentSbo.DocDate;
        else
            documentCancel.DocDate = _dataBaseHelperRepository.GetServerDate();

        if (documentCancel.Add() != 0)
            throw new Exception(GetLastError(msgError));
    }

    public void AddCancellation(BoObjectTypes boObjectTypes, int docEntry, string msgError = "Não foi possível criar documento de cancelamento.", bool cancelOnDocDate = false)
    {
        var documentSbo = GetByKey(boObjectTypes, docEntry);

        // Unlike Cancel, only an already cancelled document is skipped here; a closed one still
        // proceeds.
        if (documentSbo.Cancelled == BoYesNoEnum.tYES)
            return;

        AddCancellation(documentSbo, msgError, cancelOnDocDate);
    }

    /// <summary>
    /// User fields are reached dynamically, and the stored value is the enum's integer.
    /// </summary>
    public void SetType(Documents document, DocumentSboTypeEnum docType)
    {
        ((dynamic)document).UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.DocumentSboType).Value = (int)docType;
    }

    public void SetUserFieldValue(Documents documentSbo, ICollection<KeyValuePair<string, object>> userFields)
    {
        // Each key gets the "U_" prefix, so "Contract" writes field "U_Contract"; an empty
        // collection changes nothing.
        foreach (var allocation in userFields)
            ((dynamic)documentSbo).UserFields.Fields.Item("U_" + allocation.Key).Value = allocation.Value;
    }

    public void Close(Documents documentSbo, string msgError = "Erro ao fechar documento no SAP.")
    {
        // Unlike Add and Update, this message is not passed through i18n.
        if (documentSbo.Close() != 0)
            throw new Exception(GetLastError(msgError));
    }
}

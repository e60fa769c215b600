/*
 * Wraps SAP Business One DI document work behind one service. Creating, loading, updating and
 * cancelling documents are passed straight to the injected ISboDiRepository. Add reads the new key
 * from the repository right after adding. CancelInvoice uses InvoiceWasReturned, which asks
 * ILineSboRepository whether a return exists. The three FillDocumentField overloads turn a
 * UserFieldD into an XML element, a marketing-document user-field object, or a value written into
 * a DI Fields collection.
 */
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UserFieldsDoc;
using Obberel.Framework;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using MarketingDocumentUserField =
    ContractOne.Common.Sbo.MarketingDocuments.MarketingDocumentUserField;

namespace ContractOne.DI.Sbo;

public class SboDiService : ISboDiService
{
    private readonly ISboDiRepository _sboDiRepository;
    private readonly ILineSboRepository _lineSboRepository;

    public SboDiService(ISboDiRepository sboDiRepository,
        ILineSboRepository lineSboRepository)
    {
        _sboDiRepository = sboDiRepository;
        _lineSboRepository = lineSboRepository;
    }

    public T CreateDocument<T>(BoObjectTypes boObjectTypes)
    {
        return _sboDiRepository.CreateDocument<T>(boObjectTypes);
    }

    public Documents CreateDocument(BoObjectTypes boObjectTypes)
    {
        return _sboDiRepository.CreateDocument(boObjectTypes);
    }

    public Documents CreateDocument(BoObjectTypes boObjectTypes, string documentXml)
    {
        return _sboDiRepository.CreateDocument(boObjectTypes, documentXml);
    }

    public bool GetByKey(object documentSbo, int docEntry)
    {
        // The cast to dynamic makes the repository's GetByKey overload be chosen at run time from
        // the actual type of documentSbo, not from its static type object.
        return _sboDiRepository.GetByKey((dynamic)documentSbo, docEntry);
    }

    public bool GetByKey(Documents documentSbo, int docEntry)
    {
        return _sboDiRepository.GetByKey(documentSbo, docEntry);
    }

    public T GetByKey<T>(BoObjectTypes boObjectTypes, int docEntry, string msgError = "")
    {
        return _sboDiRepository.GetByKey<T>(boObjectTypes, docEntry, msgError);
    }

    public Documents GetByKey(BoObjectTypes boObjectTypes, int docEntry)
    {
        return _sboDiRepository.GetByKey(boObjectTypes, docEntry);
    }

    public int Add(Documents document, string msgError = "Erro ao adicionar documento no SAP.")
    {
        // GetNewObjectKey is read right after Add, so the returned key is whatever the repository
        // reports once this add is done; keep the two calls adjacent.
        _sboDiRepository.Add(document, msgError);
        return _sboDiRepository.GetNewObjectKey();
    }

    public void Update(Documents documentSbo, string msgError = "Erro ao atualizar documento no SAP.")
    {
        _sboDiRepository.Update(documentSbo, msgError);
    }

    public void CancelDocument(BoObjectTypes objType, int docEntry)
    {
        _sboDiRepository.Cancel(objType, docEntry, "Erro ao cancelar documento no SAP.");
    }

    public void CancelInvoice(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry,
        bool cancelOnDocDate)
    {
        // Returns without doing anything when the invoice is already cancelled or has a closed
        // return. An open return makes InvoiceWasReturned throw, which aborts the cancellation.
        var invoice = _sboDiRepository.GetByKey(objType, docEntry);

        if (invoice.Cancelled == BoYesNoEnum.tYES ||
            InvoiceWasReturned(invoice, eDocObjType))
            return;
        _sboDiRepository.AddCancellation(invoice, "Não foi possível criar documento de cancelamento.", cancelOnDocDate);
    }

    public bool InvoiceWasReturned(Documents document, eDocumentObjectType eDocObjType)
    {
        // Outcomes: a return on a closed document gives true; a return on an open document throws;
        // no return gives false, whatever the status.
        var existsDevolution = _lineSboRepository.ExistDevolution(document);
        var invoiceIsClosed = document.DocumentStatus == BoStatus.bost_Close;

        if (existsDevolution && invoiceIsClosed == false)
            throw new Exception(
                $"Existe devolução para o Documento [{DocumentObjectType.GetName(eDocObjType)}] Nº [{document.DocEntry}], porém a mesma não está fechada.");
        return invoiceIsClosed && existsDevolution;
    }

    public void FillDocumentField(System.Text.StringBuilder stringBuilder, UserFieldD field)
    {
        // Only these five DbType values write anything; any other type leaves the builder
        // unchanged. The element name comes from Prefix.UserFieldName in every case.
        switch (field.Type)
        {
            case DbType.DateTime:
                // Dates are written as eight digits, year then month then day, with no separators.
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", Prefix.UserFieldName(field.FieldName),
                    field.Value.To<DateTime>());
                break;
            case DbType.Decimal:
                // Decimals go through ConvertToDecimalXml, so the XML text does not follow the
                // current culture's ToString format.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", Prefix.UserFieldName(field.FieldName),
                    field.Value.To<decimal>().ConvertToDecimalXml());
                break;
            case DbType.Int32:
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", Prefix.UserFieldName(field.FieldName),
                    field.Value.To<int>());
                break;
            case DbType.Boolean:
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", Prefix.UserFieldName(field.FieldName),
                    field.Value.To<bool>());
                break;
            case DbType.String:
                // String values go through EncodeXml so characters such as < or & cannot break the
                // element. The other types are written without encoding.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", Prefix.UserFieldName(field.FieldName),
                    field.Value.To<string>().EncodeXml());
                break;
        }
    }

    public IMarketingDocumentUserField FillDocumentField(UserFieldD field)
    {
        // Copies type, name and value as they are; unlike the other overloads, the name is not
        // passed through Prefix.UserFieldName and the value is not converted.
        IMarketingDocumentUserField marketingDocumentUserField = new MarketingDocumentUserField();
        
        marketingDocumentUserField.FieldType = field.Type;
        marketingDocumentUserField.FieldName = field.FieldName;
        marketingDocumentUserField.FieldValue = field.Value;

        return marketingDocumentUserField;
    }

    public void FillDocumentField(UserFieldD field, Fields fields)
    {
        // Same five-type dispatch as the XML overload. Values are converted to the typed .NET
        // value and assigned directly, with no XML formatting or encoding. Other types leave the
        // field untouched.
        switch (field.Type)
        {
            case DbType.DateTime:
                fields.Item(Prefix.UserFieldName(field.FieldName)).Value = field.Value.To<DateTime>();
                break;
            case DbType.Decimal:
                fields.Item(Prefix.UserFieldName(field.FieldName)).Value = field.Value.To<decimal>();
                break;
            case DbType.Int32:
                fields.Item(Prefix.UserFieldName(field.FieldName)).Value = field.Value.To<int>();
                break;
            case DbType.Boolean:
                fields.Item(Prefix.UserFieldName(field.FieldName)).Value = field.Value.To<bool>();
                break;
            case DbType.String:
                fields.Item(Prefix.UserFieldName(field.FieldName)).Value = field.Value.To<string>();
                break;
        }
    }

    public void SetType(Documents document, DocumentSboTypeEnum docType)
    {
        _sboDiRepository.SetType(document, docType);
    }
}

/*
 * Declares generic access to SAPbobsCOM documents: adding, updating, cancelling and reading them,
 * filtering lines or documents with LINQ expressions, creating document objects and updating user
 * fields through a query.
 */
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using System.Linq.Expressions;

namespace ContractOne.Domain.Sbo;

public interface ISboRepository
{
    int Add(object marketingDocument);

    object Update(object marketingDocument);

    /// <summary>
    /// If no message is given, the default error text in the signature is used; callers can pass
    /// their own text.
    /// </summary>
    void Cancel(int boObjectTypes, int docEntry, string msgError = "Erro ao cancelar documento no SAP.");

    DocumentPurchase GetByKey(int objectType, int docentry);

    /// <summary>
    /// Filters is optional and defaults to null; GetAllDocuments declares the same default.
    /// </summary>
    List<DocumentPurchaseLine> GetLines(Expression<Func<DocumentPurchaseLine, bool>> Filters = null);

    List<DocumentPurchase> GetAllDocuments(Expression<Func<DocumentPurchase, bool>> Filters = null);

    void SetType(DocumentPurchase salesOrder, DocumentSboTypeEnum deliveryRelease);

    int GetNewObjectKey(SboCompany sboCompany);

    /// <summary>
    /// This generic overload lets the caller choose the returned type; the non-generic
    /// CreateDocument below returns SAPbobsCOM.Documents.
    /// </summary>
    TT CreateDocument<TT>(SAPbobsCOM.BoObjectTypes boObjectTypes, SboCompany sboCompany);

    void Add(object documentSbo, MessageSystem messageError = MessageSystem.AddMessageError);

    void UpdateArchive(object oAttachments, MessageSystem messageError = MessageSystem.UpdateMessageError);

    SAPbobsCOM.Documents CreateDocument(SAPbobsCOM.BoObjectTypes boObjectTypes, SboCompany sboCompany);
    void UpdateDocSboUserField(string query, SboCompany sboCompany);
    SAPbobsCOM.Documents GetByKeyDocuments(SAPbobsCOM.BoObjectTypes boObjectTypes, int docEntry, SboCompany sboCompany);
}

/*
 * Declares the service that connects contracts with SAPbobsCOM documents. It covers reading
 * documents by type and entry, writing a contract id onto them, and closing whole documents or
 * selected lines by item code. It also reads delivery lines and sales orders.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Sbo;

public interface IContractSboService
{
    string GetDocumentTableName(ObjectType boObjectTypes);

    /// <summary>
    /// This overload takes a domain DocumentPurchase; the overload further down takes an object
    /// type, a docEntry and a SboCompany.
    /// </summary>
    void SetContractIdInDocSbo(DocumentPurchase documentSbo, int contractId);

    DocumentPurchase GetDocumentSbo(BoObjectTypesEnum boObjectTypes, int docId);

    bool IsDocumentClosed(DocumentPurchase businessObject);

    List<DocumentPurchaseLine> GetSboDeliveryLines(int salesOrderId);

    void CloseLinesSbo(DocumentPurchase businessObject, IEnumerable<string> itemsCode);

    void UpdateDocSbo(DocumentPurchase businessObject);

    void CloseLinesWithNotStockControl(DocumentPurchase businessObject, IEnumerable<string> listItemCode);

    List<DocumentPurchase> GetSalesOrder(Contract contract);

    List<ContractLineDelivery> GetDeliveriesWithOpenOrders(int id);

    /// <summary>
    /// There are two overloads for closing a document: one takes the domain DocumentPurchase with
    /// an explicit docEntry, the other takes a SAPbobsCOM Documents object.
    /// </summary>
    void CloseDocSbo(DocumentPurchase businessObject, int docEntry);

    void CloseDocSbo(SAPbobsCOM.Documents document);

    void SetContractIdInDocSbo(ObjectType boObjectTypes, int contractId, int docEntrySbo, SboCompany sboCompany);
    SAPbobsCOM.Documents GetDocument(ObjectType objType, int docEntry);

}

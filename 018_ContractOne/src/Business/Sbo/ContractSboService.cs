/*
 * Handles purchase and sales document operations against Business One for contracts, mostly by
 * forwarding to the document, contract, additive and company repositories. It can stamp a contract
 * id on a document either through the repository or with a direct UPDATE on the header table
 * chosen by GetDocumentTableName. It also closes document lines by item code and picks which sales
 * order builders a contract needs, based on its quotation, its deliveries and its undelivered
 * additive lines. Closing lines changes the document in memory only; saving it is a separate call
 * such as UpdateDocSbo.
 */
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Services.Sbo;
using SAPbobsCOM;

namespace ContractOne.Business.Sbo
{
    public class ContractSboService : IContractSboService
    {
        private readonly IDocumentPurchaseRepository _docPurchaseRepository;
        private readonly IContractSboRepository _contractSboRepository;
        private readonly IContractAdditiveRepository _contractAdditiveRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly ISboRepository _sboRepository;

        public ContractSboService(IDocumentPurchaseRepository docPurchaseboRepository,
            IContractSboRepository contractSboRepository,
            IContractAdditiveRepository contractAdditiveRepository,
            ICompanySourceRepository companySourceRepository,
            ISboRepository sboRepository)
        {
            _docPurchaseRepository = docPurchaseboRepository;
            _contractSboRepository = contractSboRepository;
            _contractAdditiveRepository = contractAdditiveRepository;
            _companySourceRepository = companySourceRepository;
            _sboRepository = sboRepository;
        }

        /// <summary>
        /// Maps each supported object type to the header table name used in the UPDATE below; any
        /// other type throws, so SetContractIdInDocSbo runs no SQL for an unmapped type.
        /// </summary>
        public string GetDocumentTableName(ObjectType boObjectTypes)
        {
            switch (boObjectTypes)
            {
                case ObjectType.oOrders:
                    return "ORDR";
                case ObjectType.oQuotations:
                    return "OQUT";
                case ObjectType.oPurchaseOrders:
                    return "OPOR";
                case ObjectType.oPurchaseQuotations:
                    return "OPQT";
                case ObjectType.oPurchaseRequest:
                    return "OPRQ";
                case ObjectType.oPurchaseDownPayments:
                    return "ODPO";
                default:
                    throw new Exception("Tabela ");
            }
        }

        /// <summary>
        /// This overload sets the id on the loaded document and saves it through the repository,
        /// while the overload below writes the U_ContractId field directly with SQL.
        /// </summary>
        public void SetContractIdInDocSbo(DocumentPurchase documentSbo, int contractId)
        {
            documentSbo.ContractId = contractId;
            _docPurchaseRepository.Update(documentSbo);
        }

        public void SetContractIdInDocSbo(ObjectType boObjectTypes, int contractId, int docEntrySbo, SboCompany sboCompany)
        {
            var tableDocSbo = GetDocumentTableName(boObjectTypes);
            // Example: oPurchaseOrders, contract 12 and DocEntry 340 give UPDATE [OPOR] SET
            // [U_ContractId] = 12 WHERE [DocEntry] = 340 before ToSQLAnsi is applied; both values
            // are ints, so only digits enter the text.
            var sql = $"UPDATE [{tableDocSbo}] SET [U_ContractId] = {contractId} WHERE [DocEntry] = {docEntrySbo}"
                .ToSQLAnsi();
            _sboRepository.UpdateDocSboUserField(sql, sboCompany);
        }

        public DocumentPurchase GetDocumentSbo(BoObjectTypesEnum boObjectTypes, int docId)
        {
            return _docPurchaseRepository.GetByKey(docId, (int)boObjectTypes, false);
        }

        public bool IsDocumentClosed(DocumentPurchase businessObject)
        {
            return _docPurchaseRepository.IsClosed(businessObject);
        }

        public List<DocumentPurchaseLine> GetSboDeliveryLines(int salesOrderId)
        {
            return _contractSboRepository.GetSboDeliveryLines(salesOrderId);
        }

        public void CloseLinesSbo(DocumentPurchase businessObject, IEnumerable<string> listItemCode)
        {
            // A line is closed only when its ItemCode is in the list and its status is "O"; lines
            // with any other status stay as they are, and an empty list changes nothing.
            for (var i = 0; i < businessObject.Lines.Count; i++)
            {
                if (listItemCode.Any(itemCode => itemCode == businessObject.Lines.ElementAt(i).ItemCode)
                && businessObject.Lines.ElementAt(i).LineStatus == "O")
                {
                    businessObject.Lines.ElementAt(i).LineStatus = "C";
                }
            }
        }

        public void UpdateDocSbo(DocumentPurchase documentSbo)
        {
            _docPurchaseRepository.Update(documentSbo);
        }

        public void CloseLinesWithNotStockControl(DocumentPurchase businessObject, IEnumerable<string> listItemCode)
        {
            // Only the item codes that the repository returns from GeItensWithNotStockControl for
            // the given list are passed on, so lines for other items in listItemCode stay open.
            var listItemCodeWithStock = GeItensWithNotStockControl(listItemCode.ToList()).Select(c => c.ItemCode);
            CloseLinesSbo(businessObject, listItemCodeWithStock);
        }

        public List<Item> GeItensWithNotStockControl(List<string> listItemCode)
        {
            return _docPurchaseRepository.GeItensWithNotStockControl(listItemCode);
        }

        /// <summary>
        /// The contract's state picks the builders: a quotation with no delivery calls the
        /// quotation builder. Each undelivered additive group calls the additive-quotation builder
        /// when that additive has a quotation, and additives without one are pooled for a single
        /// call. A contract with neither a quotation nor a delivery calls the contract builder.
        /// </summary>
        public List<DocumentPurchase> GetSalesOrder(Domain.Contracts.Contract contract)
        {
            var listDoc = new List<DocumentPurchase>();
            // ToList evaluates the grouping once, since it is both counted and looped over below.
            var gourpedAdditiveNotDelivery = GetContractLineNotDeliveryGroupedAdditive(contract).ToList();
            var listAdditiveInContract = new List<ContractAdditive>();
            if (contract.HasSalesQuotationAtached() && !contract.HasDeliveryInTheContract())
            {
                listDoc.Add(FillSalesOrderByQuotation(contract));
            }
            if (HasAdditiveInContractToDelivery(gourpedAdditiveNotDelivery))
            {
                foreach (var lineGroupedAdditive in gourpedAdditiveNotDelivery)
                {
                    // Each group key is a ContractAdditiveId, and the additive is loaded with all
                    // its lines so its own quotation can be checked.
                    var additive = _contractAdditiveRepository.GetByKeyAllLines(lineGroupedAdditive.Key);
                    if (additive.HasSalesQuotationAtached())
                    {
                        listDoc.Add(FillSalesOrderByQuotationOfAdditive(additive, contract.Lines.ToList()));
                    }
                    else
                    {
                        listAdditiveInContract.Add(additive);
                    }
                }
                // Pooled additives are built only when the contract has a delivery or a quotation;
                // for a contract with neither they are not used, and the contract-level branch
                // below runs instead.
                if (contract.HasDeliveryInTheContract() || contract.HasSalesQuotationAtached())
                {
                    if (listAdditiveInContract.Count > 0)
                    {
                        listDoc.Add(FillSalesOrderByAdditive(contract, listAdditiveInContract));
                    }
                }

            }
            if(!contract.HasSalesQuotationAtached()&&!contract.HasDeliveryInTheContract())
            {
                listDoc.Add(FillSalesOrderByContract(contract));
            }
            return listDoc;
        }

        private DocumentPurchase FillSalesOrderByContract(Domain.Contracts.Contract contract)
        {
            throw new Exception("Not Implemented yet");
        }

        private DocumentPurchase FillSalesOrderByQuotationOfAdditive(ContractAdditive additive, List<ContractLine> contractLines)
        {
            throw new Exception("Not Implemented yet");
        }

        private DocumentPurchase FillSalesOrderByAdditive(Domain.Contracts.Contract contract, List<ContractAdditive> additiveList)
        {
            throw new Exception("Not Implemented yet");
        }

        private DocumentPurchase FillSalesOrderByQuotation(Domain.Contracts.Contract contract)
        {
            throw new Exception("Not Implemented yet");
        }

        public int GetBusinessPlaceIdFromCompanySource(int companyId)
        {
            return _companySourceRepository.GetByKey(companyId).BusinessPlaceId.Value;
        }

        private bool HasAdditiveInContractToDelivery(IEnumerable<IGrouping<int, ContractLine>> gourpedAdditive)
        {
            return gourpedAdditive.Count() > 0;
        }

        private IEnumerable<IGrouping<int, ContractLine>> GetContractLineNotDeliveryGroupedAdditive(Domain.Contracts.Contract contract)
        {
            // Keeps only lines sourced from an additive and not yet delivered, grouped by
            // ContractAdditiveId; the result is a lazy query, evaluated when it is enumerated.
            var grouped = contract.Lines.Where(c => c.IsSourceAdditive() && !c.Delivered)
                .GroupBy(c => c.ContractAdditiveId);
            return grouped;
        }

        public List<ContractLineDelivery> GetDeliveriesWithOpenOrders(int contractId)
        {
            return _contractSboRepository.GetDeliveriesWithOpenOrders(contractId);
        }

        /// <summary>
        /// Two overloads close a document: one takes the domain DocumentPurchase with an explicit
        /// DocEntry, the other a DI API Documents object.
        /// </summary>
        public void CloseDocSbo(DocumentPurchase documentSbo, int docEntry)
        {
            _docPurchaseRepository.Close(documentSbo, docEntry);
        }

        public void CloseDocSbo(Documents document)
        {
            _docPurchaseRepository.Close(document);
        }

        public Documents GetDocument(ObjectType objType, int docEntry)
        {
            return _docPurchaseRepository.GetDocument(objType, docEntry);
        }
    }
}

/*
 * Links contract records in the add-on's own tables with SAP Business One documents, using the DI
 * API and a query builder. It lists open documents that no active contract or service additive
 * holds yet, reloading their ids in batches of at most 2000. It builds sales orders for the
 * undelivered, stock-controlled lines of a contract, its quotation or its additives. It writes
 * contract ids and other user fields back into documents and closes lines. Two static fields are
 * shared by all calls: the repository, and the object type last given to GetDocumentsOfMarketing,
 * which later document queries read.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.UserTables;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Company = SAPbobsCOM.Company;
using Document = Obberel.DI.B1.Documents.Document;
using UserFieldsName = ContractOne.DI.Sbo.QueryUserService.UserFieldsName;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Every member is static, so all callers share the repository and the stored object type
    /// below.
    /// </summary>
    public class ContractSboService
    {
        /// <summary>
        /// One repository instance serves every call. It creates DI documents and recordsets, loads
        /// them by key, updates and closes them, and tells purchase requests apart from other
        /// types.
        /// </summary>
        private static ISboRepository _sboRepository = new SboRepository();
        /// <summary>
        /// Values of an item's InvntItem flag; Y marks an item kept in stock. The Y constant is
        /// also the value the CreditAnalysisIsOK user field is compared against in the document
        /// queries.
        /// </summary>
        public const string ITEM_CONTROLA_ESTOQUE = "Y";
        public const string ITEM_NAO_CONTROLA_ESTOQUE = "N";
        public const string ITEM_SERVICE = "1";
        public const string ITEM_MATERIAL = "2";

        public const string QUOTATION_APROVED = "Y";
        /// <summary>
        /// Status code used in DocStatus and LineStatus filters for open documents and open lines.
        /// </summary>
        public const string OPEN = "O";
        
        //Valor de registros da query máximo
        public const int QTD_MAX_OF_PARAMETERS = 2000;

        /// <summary>
        /// Object type last passed to GetDocumentsOfMarketing. GetDocuments and
        /// GetDocumentsWithoutContract read it to decide whether to skip the CardCode filter, so
        /// GetQueryForDocumentsChoose works with whatever an earlier call stored. Until something
        /// is stored, it holds the enum's default value.
        /// </summary>
        private static BoObjectTypes _boObjectTypes;

        /// <summary>
        /// Returns the UI session's company object after switching its XML handling to strings in
        /// export/import mode. UpdateDocSboByXml relies on this when it passes an XML string to
        /// Browser.ReadXml. The settings stay on that shared object after the call.
        /// </summary>
        public static Company GetSboCompany()
        {
            var sboCompany = SboCompany.SboCompanyFromUi;
            sboCompany.XMLAsString = true;
            sboCompany.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;

            return sboCompany;
        }

        /// <summary>
        /// Lists open documents of the contract's business partner that no active contract or
        /// service additive holds. It fetches all candidates, removes attached DocEntry values in
        /// memory, then reloads the remaining ids in batches of QTD_MAX_OF_PARAMETERS so no IN
        /// clause carries more than 2000 values. Example: 4500 free ids give two loop calls of 2000
        /// each and a final call with the last 500.
        /// </summary>
        public static List<Document> GetQueryForDocumentsChoose(Contract contract, Document document, BoObjectTypes boObjectTypes)
        {
            // DocEntry values of this type already held by contracts or service additives that are
            // neither cancelled nor disapproved.
            var listQuotationsIdAtachedOnContract = GetListDocumentsIdAtachedInContract(boObjectTypes);
            // First pass with no id list: every open, credit-approved document of the partner,
            // read only to learn its DocEntry.
            var quotations = GetDocuments(document, contract.CardCode);
            // All(x != id) keeps a document only when no attached id equals it; an empty attached
            // list keeps every document.
            var filteredQuotationsId = quotations.Where(c => listQuotationsIdAtachedOnContract.All(x => x != c.DocEntry)).Select(c => c.DocEntry);
            var myList = new List<Document>();
            var idsList = new List<int>();

            foreach (var id in filteredQuotationsId)
            {
                idsList.Add(id);

                // A full batch is queried and then cleared, so the next id starts a new batch.
                if (idsList.Count == QTD_MAX_OF_PARAMETERS)
                {
                    var somelist = GetDocuments(document, contract.CardCode, idsList);
                    myList.AddRange(somelist);
                    idsList.Clear();
                }
            }

            // Queries the remainder. If the count of free ids was an exact multiple of 2000, or
            // none were free, idsList is empty here and GetDocuments turns it into an IN filter on
            // DocEntry 0.
            var listResult = GetDocuments(document, contract.CardCode, idsList);
            myList.AddRange(listResult);
            return myList;
        }

        /// <summary>
        /// Same batching as GetQueryForDocumentsChoose, but for purchase requests read as
        /// DocumentRequest rows. Candidates are limited to the branch of the contract's company
        /// rather than to the business partner.
        /// </summary>
        public static List<DocumentRequest> GetQueryForPurchaseRequestChoose(Contract contract, Document document, BoObjectTypes boObjectTypes)
        {
            var listQuotationsIdAtachedOnContract = GetListDocumentsIdAtachedInContract(boObjectTypes);
            var purchaseRequests = GetDocumentsRequest(document, contract.CompanyId);
            var filteredQuotationsId = purchaseRequests.Where(c => listQuotationsIdAtachedOnContract.All(x => x != c.DocEntry)).Select(c => c.DocEntry);
            var myList = new List<DocumentRequest>();
            var idsList = new List<int>();

            foreach (var id in filteredQuotationsId)
            {
                idsList.Add(id);

                // Only a full batch of 2000 is queried inside the loop; a smaller remainder waits
                // for the call after it.
                if (idsList.Count != QTD_MAX_OF_PARAMETERS)
                    continue;

                var some = GetDocumentsRequest(document, contract.CompanyId, idsList);
                myList.AddRange(some);
                idsList.Clear();
            }

            // Queries the ids left over after the last full batch.
            var listResult = GetDocumentsRequest(document, contract.CompanyId, idsList);
            myList.AddRange(listResult);
            return myList;
        }

        /// <summary>
        /// Returns open documents of the given type that no contract links to. The type is stored
        /// in _boObjectTypes first, because GetDocumentsWithoutContract reads it to skip the
        /// CardCode filter for purchase requests. Only the five listed types select a document
        /// adapter.
        /// </summary>
        public static List<Document> GetDocumentsOfMarketing(Contract contract, BoObjectTypes boObjectTypes)
        {
            Document document = null;
            // Must run before GetDocumentsWithoutContract, which reads this field.
            _boObjectTypes = boObjectTypes;
            switch (boObjectTypes)
            {
                case BoObjectTypes.oOrders:
                    document = GetDocument(eDocumentObjectType.oOrders);
                    break;
                case BoObjectTypes.oQuotations:
                    document = GetDocument(eDocumentObjectType.oQuotations);
                    break;
                case BoObjectTypes.oPurchaseOrders:
                    document = GetDocument(eDocumentObjectType.oPurchaseOrders);
                    break;
                case BoObjectTypes.oPurchaseQuotations:
                    document = GetDocument(eDocumentObjectType.oPurchaseQuotations);
                    break;
                case BoObjectTypes.oPurchaseRequest:
                    document = GetDocument(eDocumentObjectType.oPurchaseRequest);
                    break;
            }
            // CompanyId chooses the branch filter and CardCode the partner filter.
            return GetDocumentsWithoutContract(document, contract.CompanyId, contract.CardCode);
        }

        /// <summary>
        /// Maps a DI object type to the SAP header table used by the direct SQL updates below; for
        /// example, oQuotations gives OQUT. Any unlisted type throws, so SetContractIdInDocSbo and
        /// SetUserFieldInDocSbo fail before building SQL.
        /// </summary>
        public static string GetDocumentTableName(BoObjectTypes boObjectTypes)
        {
            switch (boObjectTypes)
            {
                case BoObjectTypes.oOrders:
                    return "ORDR";
                case BoObjectTypes.oQuotations:
                    return "OQUT";
                case BoObjectTypes.oPurchaseOrders:
                    return "OPOR";
                case BoObjectTypes.oPurchaseQuotations:
                    return "OPQT";
                case BoObjectTypes.oPurchaseRequest:
                    return "OPRQ";
                case BoObjectTypes.oInvoices:
                    return "OINV";
                default:
                    throw new Exception("Tabela ");
            }
        }

        /// <summary>
        /// Always queries purchase-request documents. boObjectTypes only decides which contracts
        /// and additives count as already holding a document.
        /// </summary>
        public static List<DocumentRequest> GetRequests(Contract contract, BoObjectTypes boObjectTypes)
        {
            var document = GetDocument(eDocumentObjectType.oPurchaseRequest);
            return GetQueryForPurchaseRequestChoose(contract, document, boObjectTypes);
        }

        /// <summary>
        /// Each call returns a new document adapter bound to the connection's company database.
        /// </summary>
        private static Document GetDocument(eDocumentObjectType eDocumentObjectType)
        {
            return new Document(Connection.Instance.ConnectionParameter.CompanyDb, eDocumentObjectType);
        }

        /// <summary>
        /// Returns the items in listItemCode whose InvntItem flag is N, meaning not kept in stock.
        /// Codes missing from the item table are simply not returned.
        /// </summary>
        public static List<Obberel.DI.B1.Itens.Item> GeItensWithNotStockControl(List<string> listItemCode)
        {
            var item = GetItem();
            var query = new TableQuery(item, true, "T1");

            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode], eCondition.In, listItemCode.ToArray()));
            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.InvntItem], eCondition.Equal, "N"));

            var result = item.FillCollection<Obberel.DI.B1.Itens.Item>(query);

            return result;
        }

        /// <summary>
        /// Counterpart with InvntItem equal to Y. Every sales order builder uses it to keep only
        /// stock-controlled lines and returns null when it comes back empty.
        /// </summary>
        public static List<Obberel.DI.B1.Itens.Item> GeItensWithStockControl(List<string> listItemCode)
        {
            var item = GetItem();
            var query = new TableQuery(item, true, "T1");

            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode], eCondition.In, listItemCode.ToArray()));
            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.InvntItem], eCondition.Equal, ITEM_CONTROLA_ESTOQUE));

            var result = item.FillCollection<Obberel.DI.B1.Itens.Item>(query);

            return result;
        }

        private static Obberel.DI.B1.Itens.Item GetItem()
        {
            return new Obberel.DI.B1.Itens.Item(Connection.Instance.ConnectionParameter.CompanyDb);
        }

        /// <summary>
        /// Builds the sales orders still due for a contract. With a quotation attached and no
        /// delivery yet, one order is built from the quotation. Each additive with its own
        /// quotation gets its own order. Additives without one get one combined order, but only
        /// when the contract has a delivery or quotation. With neither, one order is built from the
        /// contract lines, which already include additives without a quotation. Example: no
        /// quotation, no delivery, additive A with a quotation and B without gives an order for A
        /// plus a contract order holding B's lines.
        /// </summary>
        public static List<Documents> GetSalesOrder(Contract contract)
        {
            var salesOrders = new List<Documents>();
            // Undelivered lines that came from additives, grouped by additive id; each key is one
            // additive to process.
            var gourpedAdditive = GetContractLineNotDeliveryGroupedAdditive(contract).ToList();
            var additivesWithoutQuotation = new List<ContractAdditive>();

            if (contract.HasSalesQuotationAtached() && !contract.HasDeliveryInTheContract())
                salesOrders.Add(FillSalesOrderByQuotation(contract));

            if (HasAdditiveInContractToDelivery(gourpedAdditive))
            {
                foreach (var item in gourpedAdditive)
                {
                    // Loads the additive for the group key to learn whether it carries its own
                    // quotation.
                    var additive = DBContractOne.GetByKey<ContractAdditive>(item.Key, "Aditivo");
                    if (additive.HasSalesQuotationAtached())
                        salesOrders.Add(FillSalesOrderByQuotationOfAdditive(additive, contract.Lines.ToList()));
                    else
                        additivesWithoutQuotation.Add(additive);
                }

                // This runs only when the contract order at the end is skipped; the two conditions
                // are complementary, so these lines are never ordered twice.
                if ((contract.HasDeliveryInTheContract() || contract.HasSalesQuotationAtached()) && additivesWithoutQuotation.Count > 0)
                    salesOrders.Add(FillSalesOrderByAdditive(contract, additivesWithoutQuotation));
            }

            if(!contract.HasSalesQuotationAtached() && !contract.HasDeliveryInTheContract())
                salesOrders.Add(FillSalesOrderByContract(contract));

            return salesOrders;
        }

        /// <summary>
        /// Lines from additives that are not delivered yet, grouped by ContractAdditiveId. The
        /// query is deferred, so GetSalesOrder calls ToList to evaluate it once.
        /// </summary>
        private static IEnumerable<IGrouping<int, ContractLine>> GetContractLineNotDeliveryGroupedAdditive(Contract contract)
        {
            return contract.Lines.Where(c => c.IsSourceAdditive() && c.Delivered == false)
                                 .GroupBy(c => c.ContractAdditiveId);
        }

        /// <summary>
        /// True when at least one additive group exists.
        /// </summary>
        private static bool HasAdditiveInContractToDelivery(IEnumerable<IGrouping<int, ContractLine>> gourpedAdditive)
        {
            return gourpedAdditive.Count() > 0;
        }

        /// <summary>
        /// Builds an order that copies the stock-controlled lines of the contract's SAP quotation
        /// and links each line back to its quotation line. The quotation is read twice: once to
        /// collect item codes for a single stock-control query, then again to copy lines. Returns
        /// null when no quotation item is kept in stock. All header dates take the database server
        /// date.
        /// </summary>
        private static Documents FillSalesOrderByQuotation(Contract contract)
        {
            var businessObject = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            var quotationOnSap = _sboRepository.GetByKey(BoObjectTypes.oQuotations, contract.DocEntrySbo);
            var date = DataBaseAdapter.GetServerDate();
            var listItemCode = new List<string>();

            for (var linha = 0; linha < quotationOnSap.Lines.Count; linha++)
            {
                // The Lines object exposes one line at a time, so SetCurrentLine must come before
                // reading a line's fields.
                quotationOnSap.Lines.SetCurrentLine(linha);
                listItemCode.Add(quotationOnSap.Lines.ItemCode);
            }

            var controlStockItems = GeItensWithStockControl(listItemCode);
            if (controlStockItems.Count == 0)
                return null;

            businessObject.CardCode = contract.CardCode;
            businessObject.CardName = contract.CardName;
            businessObject.DocDate = date;
            businessObject.DocDueDate = date;
            businessObject.TaxDate = date;
            businessObject.DocType = BoDocumentTypes.dDocument_Items;
            businessObject.Comments = contract.Comments;
            businessObject.SequenceCode = quotationOnSap.SequenceCode;
            businessObject.SequenceSerial = quotationOnSap.SequenceSerial;
            businessObject.SeriesString = quotationOnSap.SeriesString;
            businessObject.PaymentMethod = quotationOnSap.PaymentMethod;
            businessObject.Confirmed = BoYesNoEnum.tYES;
            businessObject.Pick = BoYesNoEnum.tYES;
            // MainUsage is copied only when the quotation has one set, that is, greater than zero.
            if (quotationOnSap.TaxExtension.MainUsage > 0)
                businessObject.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage;
            businessObject.PaymentGroupCode = quotationOnSap.PaymentGroupCode;
            businessObject.PaymentMethod = quotationOnSap.PaymentMethod;

            // Stamps the order with the contract id, so it can be traced back through the
            // ContractId user field.
            businessObject.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = contract.Id;

            for (var linha = 0; linha < quotationOnSap.Lines.Count; linha++)
            {
                quotationOnSap.Lines.SetCurrentLine(linha);
                // Skips non-stock lines, so the order holds only items kept in stock.
                if (!controlStockItems.Any(x => x.ItemCode == quotationOnSap.Lines.ItemCode))
                    continue;

                businessObject.Lines.ItemCode = quotationOnSap.Lines.ItemCode;
                businessObject.Lines.ItemDescription = quotationOnSap.Lines.ItemDescription.Length > 100 ? quotationOnSap.Lines.ItemDescription.Substring(0, 99) : quotationOnSap.Lines.ItemDescription;
                businessObject.Lines.Quantity = quotationOnSap.Lines.Quantity.To<double>();
                // Prices and totals are rounded to four decimals; for example, 12.345678 becomes
                // 12.3457.
                businessObject.Lines.Price = Math.Round(quotationOnSap.Lines.Price.To<double>(), 4);
                businessObject.Lines.ProjectCode = quotationOnSap.Lines.ProjectCode;
                businessObject.Lines.LineTotal = Math.Round(quotationOnSap.Lines.LineTotal.To<double>(), 4);
                businessObject.Lines.Usage = quotationOnSap.Lines.Usage.ToString(CultureInfo.InvariantCulture);
                // BaseEntry, BaseType and BaseLine tie the new line to its quotation line, so SAP
                // treats the order as copied from that quotation.
                businessObject.Lines.BaseEntry = quotationOnSap.Lines.DocEntry;
                businessObject.Lines.BaseType = BoObjectTypes.oQuotations.To<int>();
                businessObject.Lines.BaseLine = quotationOnSap.Lines.LineNum;
                businessObject.Lines.COGSCostingCode = quotationOnSap.Lines.COGSCostingCode;
                businessObject.Lines.COGSCostingCode2 = quotationOnSap.Lines.COGSCostingCode2;
                businessObject.Lines.COGSCostingCode3 = quotationOnSap.Lines.COGSCostingCode3;
                businessObject.Lines.COGSCostingCode4 = quotationOnSap.Lines.COGSCostingCode4;
                businessObject.Lines.COGSCostingCode5 = quotationOnSap.Lines.COGSCostingCode5;

                // Finds the contract line built from this quotation line through its
                // QuotationLineNum. FirstOrDefault yields 0 when none matches, and that 0 is
                // written to the line's user field.
                var contractLineId = contract.Lines.Where(c => c.QuotationLineNum == quotationOnSap.Lines.LineNum)
                                                   .Select(c => c.Id)
                                                   .FirstOrDefault();

                businessObject.Lines.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = contractLineId;
                // Add commits the current line's values and moves on to a new line for the next
                // iteration.
                businessObject.Lines.Add();
            }

            // The branch is assigned only when tax logon is off. It comes from the contract's
            // company, and in multi-branch mode the lookup throws if that company has no branch.
            if(Setting.GetSetting().UseTaxLogon == false)
                businessObject.BPL_IDAssignedToInvoice = GetBusinessPlaceIdFromCompanySource(contract.CompanyId);

            return businessObject;
        }

        /// <summary>
        /// Builds an order straight from contract lines that are undelivered and do not belong to
        /// an additive with its own quotation, since those additives get separate orders. Lines
        /// whose item is not kept in stock are skipped, and null is returned when none is. These
        /// lines carry no base-document link; warehouse, project and cost centres come from the
        /// contract line.
        /// </summary>
        private static Documents FillSalesOrderByContract(Contract contract)
        {
            var listItemCodeControlStock = new List<string>();
            var businessObject = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            var date = DataBaseAdapter.GetServerDate();

            var additivesWithQuotation = AdditivesWithQuotation(contract.Id).Select(c => c.Id);
            // A line is kept when its ContractAdditiveId matches none of the quoted additives'
            // ids.
            var contractLines = contract.Lines.Where(c => !c.Delivered && !additivesWithQuotation.Contains(c.ContractAdditiveId)).ToList();

            contractLines.ForEach(x => listItemCodeControlStock.Add(x.ItemCode));
            var controlStockItems = GeItensWithStockControl(listItemCodeControlStock);

            if (controlStockItems.Count == 0)
                return null;

            businessObject.CardCode = contract.CardCode;
            businessObject.CardName = contract.CardName;
            businessObject.DocDate = date;
            businessObject.DocDueDate = date;
            businessObject.TaxDate = date;
            businessObject.DocType = BoDocumentTypes.dDocument_Items;
            businessObject.Comments = $"Baseado No contrato {contract.Id}";
            businessObject.Project = contract.ProjectId;
            businessObject.Confirmed = BoYesNoEnum.tYES;
            businessObject.Pick = BoYesNoEnum.tYES;
            businessObject.SalesPersonCode = contract.SlpCode;
            businessObject.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = contract.Id;

            // Payment method is set only when the contract has one; otherwise the document keeps
            // its default.
            if (!Verify.IsNullOrEmpty(contract.PaymentMethod))
                businessObject.PaymentMethod = contract.PaymentMethod;

            for (var index = 0; index < contractLines.Count; index++)
            {
                var line = contractLines[index];
                if (controlStockItems.All(x => x.ItemCode != line.ItemCode))
                    continue;

                businessObject.Lines.ItemCode = line.ItemCode;
                businessObject.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
                businessObject.Lines.Quantity = line.Quantity.To<double>();
                // Both Price and UnitPrice take the contract unit price rounded to four places.
                businessObject.Lines.Price = Math.Round(line.PriceUnit.To<double>(), 4);
                businessObject.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
                businessObject.Lines.ProjectCode = line.PrjCode;
                businessObject.Lines.LineTotal = Math.Round(line.LineTotal.To<double>(), 4);
                businessObject.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
                businessObject.Lines.WarehouseCode = line.WhsCode;
                businessObject.Lines.COGSCostingCode = line.OcrCode;
                businessObject.Lines.COGSCostingCode2 = line.OcrCode2;
                businessObject.Lines.COGSCostingCode3 = line.OcrCode3;
                businessObject.Lines.COGSCostingCode4 = line.OcrCode4;
                businessObject.Lines.COGSCostingCode5 = line.OcrCode5;
                businessObject.Lines.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = line.Id;
                businessObject.Lines.Add();
            }
            
            if (Setting.GetSetting().UseTaxLogon == false)
                businessObject.BPL_IDAssignedToInvoice = GetBusinessPlaceIdFromCompanySource(contract.CompanyId);

            return businessObject;
        }

        /// <summary>
        /// Same steps as FillSalesOrderByQuotation, but from the quotation attached to one
        /// additive. Partner, comments and company come from the additive, and the ContractId field
        /// gets the additive's parent contract.
        /// </summary>
        private static Documents FillSalesOrderByQuotationOfAdditive(ContractAdditive additive, List<ContractLine> contractLines)
        {
            var businessObject = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            var quotationOnSap = _sboRepository.GetByKey(BoObjectTypes.oQuotations, additive.DocEntrySbo);
            var date = DataBaseAdapter.GetServerDate();
            var listItemCode = new List<string>();

            for (var linha = 0; linha < quotationOnSap.Lines.Count; linha++)
            {
                quotationOnSap.Lines.SetCurrentLine(linha);
                listItemCode.Add(quotationOnSap.Lines.ItemCode);
            }
                
            var controlStockItems = GeItensWithStockControl(listItemCode);

            if (controlStockItems.Count == 0)
                return null;

            businessObject.CardCode = additive.CardCode;
            businessObject.CardName = additive.CardName;
            businessObject.DocDate = date;
            businessObject.DocDueDate = date;
            businessObject.TaxDate = date;
            businessObject.DocType = BoDocumentTypes.dDocument_Items;
            businessObject.Comments = additive.Comments;
            businessObject.SequenceCode = quotationOnSap.SequenceCode;
            businessObject.SequenceSerial = quotationOnSap.SequenceSerial;
            businessObject.SeriesString = quotationOnSap.SeriesString;
            businessObject.PaymentMethod = quotationOnSap.PaymentMethod;
            businessObject.Confirmed = BoYesNoEnum.tYES;
            businessObject.Pick = BoYesNoEnum.tYES;
            if (quotationOnSap.TaxExtension.MainUsage > 0)
                businessObject.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage;
            businessObject.PaymentGroupCode = quotationOnSap.PaymentGroupCode;
            businessObject.PaymentMethod = quotationOnSap.PaymentMethod;

            businessObject.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = additive.ContractId;

            for (var linha = 0; linha < quotationOnSap.Lines.Count; linha++)
            {
                quotationOnSap.Lines.SetCurrentLine(linha);
                if (!controlStockItems.Any(x => x.ItemCode == quotationOnSap.Lines.ItemCode))
                    continue;

                businessObject.Lines.ItemCode = quotationOnSap.Lines.ItemCode;
                businessObject.Lines.ItemDescription = quotationOnSap.Lines.ItemDescription.Length > 100 ? quotationOnSap.Lines.ItemDescription.Substring(0, 99) : quotationOnSap.Lines.ItemDescription;
                businessObject.Lines.Quantity = quotationOnSap.Lines.Quantity.To<double>();
                businessObject.Lines.Price = Math.Round(quotationOnSap.Lines.Price.To<double>(), 4);
                businessObject.Lines.ProjectCode = quotationOnSap.Lines.ProjectCode;
                businessObject.Lines.LineTotal = Math.Round(quotationOnSap.Lines.LineTotal.To<double>(), 4);
                businessObject.Lines.Usage = quotationOnSap.Lines.Usage.ToString(CultureInfo.InvariantCulture);
                businessObject.Lines.BaseEntry = quotationOnSap.Lines.DocEntry;
                businessObject.Lines.BaseType = BoObjectTypes.oQuotations.To<int>();
                businessObject.Lines.BaseLine = quotationOnSap.Lines.LineNum;
                businessObject.Lines.COGSCostingCode = quotationOnSap.Lines.COGSCostingCode;
                businessObject.Lines.COGSCostingCode2 = quotationOnSap.Lines.COGSCostingCode2;
                businessObject.Lines.COGSCostingCode3 = quotationOnSap.Lines.COGSCostingCode3;
                businessObject.Lines.COGSCostingCode4 = quotationOnSap.Lines.COGSCostingCode4;
                businessObject.Lines.COGSCostingCode5 = quotationOnSap.Lines.COGSCostingCode5;

                // Matches on both additive id and QuotationLineNum because each quotation numbers
                // its lines on its own, so lines of different quotations can share a LineNum.
                var contractLineId = contractLines.Where(c => c.ContractAdditiveId == additive.Id && c.QuotationLineNum == quotationOnSap.Lines.LineNum)
                                                  .Select(c => c.Id)
                                                  .FirstOrDefault();

                businessObject.Lines.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = contractLineId;
                businessObject.Lines.Add();
            }

            if (Setting.GetSetting().UseTaxLogon == false)
                businessObject.BPL_IDAssignedToInvoice = GetBusinessPlaceIdFromCompanySource(additive.CompanyId);

            return businessObject;
        }

        /// <summary>
        /// Builds one combined order for the undelivered lines of every additive in additiveList.
        /// Other steps match FillSalesOrderByContract, including the null result when no item is
        /// kept in stock.
        /// </summary>
        private static Documents FillSalesOrderByAdditive(Contract contract, List<ContractAdditive> additiveList)
        {
            var listItemCodeControlStock = new List<string>();
            var businessObject = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            var date = DataBaseAdapter.GetServerDate();

            var additivesId = additiveList.Select(c => c.Id);
            var contractLines = contract.Lines.Where(c => !c.Delivered && additivesId.Contains(c.ContractAdditiveId)).ToList();

            contractLines.ForEach(x => listItemCodeControlStock.Add(x.ItemCode));
            var controlStockItems = GeItensWithStockControl(listItemCodeControlStock);

            if (controlStockItems.Count == 0)
                return null;

            businessObject.CardCode = contract.CardCode;
            businessObject.CardName = contract.CardName;
            businessObject.DocDate = date;
            businessObject.DocDueDate = date;
            businessObject.TaxDate = date;
            businessObject.DocType = BoDocumentTypes.dDocument_Items;
            businessObject.Comments = $"Baseado no contrato {contract.Id}";
            businessObject.Project = contract.ProjectId;
            businessObject.Confirmed = BoYesNoEnum.tYES;
            businessObject.Pick = BoYesNoEnum.tYES;
            businessObject.SalesPersonCode = contract.SlpCode;

            businessObject.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = contract.Id;

            for (var index = 0; index < contractLines.Count; index++)
            {
                var line = contractLines[index];
                if (controlStockItems.All(x => x.ItemCode != line.ItemCode))
                    continue;

                businessObject.Lines.ItemCode = line.ItemCode;
                businessObject.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
                businessObject.Lines.Quantity = line.Quantity.To<double>();
                businessObject.Lines.Price = Math.Round(line.PriceUnit.To<double>(), 4);
                businessObject.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
                businessObject.Lines.ProjectCode = line.PrjCode;
                businessObject.Lines.LineTotal = Math.Round(line.LineTotal.To<double>(), 4);
                businessObject.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
                businessObject.Lines.WarehouseCode = line.WhsCode;
                businessObject.Lines.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = line.Id;
                businessObject.Lines.COGSCostingCode = line.OcrCode;
                businessObject.Lines.COGSCostingCode2 = line.OcrCode2;
                businessObject.Lines.COGSCostingCode3 = line.OcrCode3;
                businessObject.Lines.COGSCostingCode4 = line.OcrCode4;
                businessObject.Lines.COGSCostingCode5 = line.OcrCode5;
                businessObject.Lines.Add();
            }

            if (Setting.GetSetting().UseTaxLogon == false)
                businessObject.BPL_IDAssignedToInvoice = GetBusinessPlaceIdFromCompanySource(contract.CompanyId);

            return businessObject;
        }

        /// <summary>
        /// Reads the additives of a contract whose QuotationId is not zero, that is, each one
        /// carries its own quotation.
        /// </summary>
        public static List<ContractAdditive> AdditivesWithQuotation(int contractId)
        {
            var additive = DBContractOne.CreateObject<ContractAdditive>();
            var query = new TableQuery(additive, false);

            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.ContractId], eCondition.Equal, contractId));
            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.QuotationId], eCondition.NotEqual, 0M));

            return additive.FillCollection<ContractAdditive>(query);
        }

        /// <summary>
        /// Método que busca as filiais relacionadas com a empresa
        /// </summary>
        /// <param name="companyId">Empresa origem do Oferta de venda</param>
        /// <returns>A filial</returns>
        public static int GetBusinessPlaceIdFromCompanySource(int companyId)
        {
            // Outside multi-branch mode, a zero branch id is returned as is. In multi-branch mode,
            // zero throws with a message telling the user where to set the branch.
            CompanySource company = DBContractOne.GetByKey<CompanySource>(companyId, "Empresa");

            if (Setting.IsMultiBranch() && company.BusinessPlaceId == 0)
                throw new Exception($"Não definida filial para empresa {company.CompanyName}, para resolver esse problema acesse:\n[C1 - Adm de contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.");

            return company.BusinessPlaceId;
        }

        /// <summary>
        /// Busca as linhas de um documento de Entrega
        /// </summary>
        /// <param name="salesOrderId"></param>
        public static List<Line> GetSboDeliveryLines(int salesOrderId)
        {
            // Reads delivery lines whose BaseEntry is the given sales order and that still have
            // quantity open.
            var companyDb = GetSboCompany().CompanyDB;
            var line = new Line(companyDb, eDocumentObjectType.oDeliveryNotes);
            var query = new TableQuery(line, true, "T0");
            var openQuantity = new TableAdapterField("OpenQty", "Qtd em Aberto", DbType.Decimal);
            // OpenQty is added to this adapter's columns so the filter below can reference it by
            // name.
            line.Collumns.Add(openQuantity);

            // Keeps lines with OpenQty above zero and status O.
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseEntry], salesOrderId));
            query.Where.Add(new QueryParam(line.Collumns["OpenQty"], eCondition.GreaterThan, 0M));
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.LineStatus], eCondition.Equal, OPEN));

            return line.FillCollection<Line>(query);
        }

        /// <summary>
        /// Método para buscar as entregas dos contratos que estão com o status em Aberto
        /// </summary>
        /// <param name="contractId">Id do contrato</param>
        /// <returns>Entregas relacionadas ao dados do contrato</returns>
        public static List<ContractLineDelivery> GetDeliveriesWithOpenOrders(int contractId)
        {
            var companyDb = GetSboCompany().CompanyDB;
            var contractLineDelivery = DBContractOne.CreateObject<ContractLineDelivery>();
            var query = new TableQuery(contractLineDelivery, true, "T0");

            var salesOrder = new Document(companyDb, eDocumentObjectType.oOrders);
            // Links each delivery record to its sales order through SalesOrderId = DocEntry, so
            // the order's DocStatus can be filtered.
            var join = new Join(new TableQuery(salesOrder, false, "T1"), new WhereCollection(new QueryParam(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.SalesOrderId])
            {
                Value1Column = new QueryParam(salesOrder.Collumns[Document.FieldsName.DocEntry])
            }));

            query.Joins.Add(join);
            query.Where.Add(new QueryParam(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.ContractId], contractId));
            // Only deliveries whose sales order is still open are returned.
            query.Where.Add(new QueryParam(salesOrder.Collumns[Document.FieldsName.DocStatus], OPEN));

            return contractLineDelivery.FillCollection<ContractLineDelivery>(query);
        }

        /// <summary>
        /// Busca a UserField no Sap
        /// </summary>
        /// <param name="aliasId">UserField</param>
        /// <param name="tableId">Tabela onde a UserField se econtra</param>
        public static UserField GetUserField(string aliasId, string tableId)
        {
            // Returns the user field with this alias on this table, or null when none exists. Only
            // FieldID is selected, so that is the value the result is meant to carry.
            var companyDb = GetSboCompany().CompanyDB;
            var userField = new UserField(companyDb);
            var query = new TableQuery(userField, false);

            query.Fields.Add(userField.Collumns[UserField.FieldsName.FieldID]);
            query.Where.Add(new QueryParam(userField.Collumns[UserField.FieldsName.AliasID], aliasId));
            query.Where.Add(new QueryParam(userField.Collumns[UserField.FieldsName.TableID], tableId));

            return userField.FillCollection<UserField>(query).FirstOrDefault();
        }

        /// <summary>
        /// Busca os valores pré definidos da UserField
        /// </summary>
        /// <param name="fieldId">Id da UserField</param>
        /// <param name="tableId">Tabela onde a UserField se encontra</param>
        public static List<UserFieldValuesDefinition> GetUserFieldValues(int fieldId, string tableId)
        {
            // Lists the valid values defined for a user field, matched by field id and table.
            var companyDb = GetSboCompany().CompanyDB;
            var userFieldValuesDefinition = new UserFieldValuesDefinition(companyDb);
            var query = new TableQuery(userFieldValuesDefinition, false);

            query.Where.Add(new QueryParam(userFieldValuesDefinition.Collumns[UserFieldValuesDefinition.FieldsName.FieldID], fieldId));
            query.Where.Add(new QueryParam(userFieldValuesDefinition.Collumns[UserFieldValuesDefinition.FieldsName.TableID], tableId));

            return userFieldValuesDefinition.FillCollection<UserFieldValuesDefinition>(query);
        }

        /// <summary>
        /// Método para buscar o valor sugerido dentro dos segmentos do SBO
        /// </summary>
        /// <remarks>O valor que é buscado é utilizado/concatenado dentro do complemento da estrutura do segmento</remarks>
        public static Dictionary<object, string> GetUserFieldValuesFromSegment()
        {
            // Looks up a fixed user field alias on QUT1 and returns its valid values. It returns
            // an empty dictionary, not null, when the field does not exist.
            var values = new Dictionary<object, string>();
            var fieldUser = GetUserField("SegRecDLO", "QUT1");

            if (fieldUser == null) return values;

            var fieldValues = GetUserFieldValues(fieldUser.FieldID, "QUT1");
            var fieldValue = ConvertUserFieldValueToDictionary(fieldValues);

            return fieldValue;
        }

        /// <summary>
        /// Converter o valor da UserField para dicionário
        /// </summary>
        /// <param name="fieldValues">Valores da User Field</param>
        private static Dictionary<object, string> ConvertUserFieldValueToDictionary(List<UserFieldValuesDefinition> fieldValues)
        {
            // Keys are the stored values boxed as object, and values are their descriptions.
            // ToDictionary throws on a duplicate stored value.
            return fieldValues.ToDictionary(c => (object)c.FldValue, c => c.Descr);
        }

        /// <summary>
        /// Seta o campo de ContractId, buscando de um documento já criado
        /// </summary>
        /// <param name="documentSbo">Documento criado a partir da ferramenta</param>
        /// <param name="contractId">Id do contrato</param>
        public static void SetContractIdInDocSbo(Documents documentSbo, int contractId)
        {
            // Unlike the overload below, this path saves through the DI object, so errors throw
            // from the repository with the message given in UpdateDocSbo.
            _sboRepository.SetType(documentSbo, DocumentSboTypeEnum.DocumentBase);
            documentSbo.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = contractId;
            UpdateDocSbo(documentSbo);
        }

        /// <summary>
        /// Seta o campo de ContractId via Sql no SAP, buscando pelo Tipo e DocEntry
        /// </summary>
        /// <param name="boObjectTypes">Type do documento no SAP</param>
        /// <param name="contractId">Id do contrato</param>
        /// <param name="docEntry">Número do documento no SAP</param>
        public static void SetContractIdInDocSbo(BoObjectTypes boObjectTypes, int contractId, int docEntry)
        {
            // Resolves the header table first, so an unmapped type throws before any SQL is built.
            var documentTableName = GetDocumentTableName(boObjectTypes);

            // Writes the user field with a direct UPDATE on the header table instead of through a
            // DI object. Both integers go straight into the text, and SqlFormat.FormatQuery
            // receives the finished statement.
            var sql = SqlFormat.FormatQuery(@$"UPDATE [{documentTableName}] SET [U_{UserFieldsName.ContractId}] = {contractId} WHERE [DocEntry] = {docEntry}");
            UpdateDocSboUserField(sql);
        }

        public static void SetUserFieldInDocSbo(BoObjectTypes boObjectTypes, string userFieldName, string value, int docEntry)
        {
            var documentTableName = GetDocumentTableName(boObjectTypes);
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside the SQL literal; for example, it's becomes it''s.
            var safeValue = (value ?? string.Empty).Replace("'", "''");
            var sql = SqlFormat.FormatQuery($"UPDATE [{documentTableName}] SET [U_{userFieldName}] = '{safeValue}' WHERE [DocEntry] = {docEntry}");
            
            UpdateDocSboUserField(sql);
        }

        /// <summary>
        /// Método para fechar linhas de um documento se o item não controla estoque
        /// </summary>
        /// <param name="businessObject">Documento a ser verificado</param>
        /// <param name="listItemCode">Itens da linha do documento</param>
        public static void CloseLinesWithNotStockControl(Documents businessObject, IEnumerable<string> listItemCode)
        {
            // Finds which of the given items are not kept in stock and closes the open document
            // lines that hold them; other lines stay as they are.
            var itens = GeItensWithNotStockControl(listItemCode.ToList());
            var listItemCodeWithoutStockControl = itens.Select(c => c.ItemCode);
            CloseLinesSbo(businessObject, listItemCodeWithoutStockControl);
        }

        /// <summary>
        /// Método que fecha linha de um documento
        /// </summary>
        /// <param name="businessObject">Documento a ser verificado</param>
        /// <param name="listItemCode">Itens da linha do documento</param>
        public static void CloseLinesSbo(Documents businessObject, IEnumerable<string> listItemCode)
        {
            // Changes only the in-memory DI object. The caller still has to save the document, for
            // example through UpdateDocSbo, for the closed status to persist. Lines that are
            // already closed are left untouched.
            for (var line = 0; line < businessObject.Lines.Count; line++)
            {
                businessObject.Lines.SetCurrentLine(line);

                if (listItemCode.Any(itemCode => itemCode == businessObject.Lines.ItemCode) && businessObject.Lines.LineStatus == BoStatus.bost_Open)
                    businessObject.Lines.LineStatus = BoStatus.bost_Close;
            }
        }

        /// <summary>
        /// Verifica se o documento está fechado no Sap
        /// </summary>
        /// <param name="businessObject">Documento a ser verificado</param>
        public static bool IsDocumentClosed(Documents businessObject)
        {
            return _sboRepository.IsClosed(businessObject);
        }

        public static bool IsDocumentLineOpen(Document_Lines line)
        {
            // Any status other than bost_Open returns false.
            return BoStatus.bost_Open.Equals(line.LineStatus);
        }

        /// <summary>
        /// Atualiza o documento no SAP a partir do XML gerado.
        /// </summary>
        /// <param name="sboCompany">Conexão com a empresa no SAP.</param>
        /// <param name="documentSbo">Documento a ser atualizado no SAP.</param>
        /// <param name="document">Documento base lido do SAP.</param>
        public static void UpdateDocSboByXml(Company sboCompany, Documents documentSbo, Document document = null)
        {
            // Builds the update XML from the DI object and, when given, the base document read
            // from SAP. It then loads that XML into the same object before Update. ReadXml accepts
            // a string because GetSboCompany set XMLAsString, and index 0 reads the first object
            // in the XML.
            var convertDocumentToXml = new ConvertDocumentToXml();
            var updateXml = convertDocumentToXml.GetDocumentXmlToUpdate(documentSbo, document, true);

            documentSbo.Browser.ReadXml(updateXml, 0);
            var updateResult = documentSbo.Update();

            // Update returns 0 on success. Any other value throws with the code and text of
            // sboCompany's last error.
            if (updateResult != 0)
                throw new Exception($"Erro ao atualizar documento no SAP.\n[{sboCompany.GetLastErrorCode()}]-[{sboCompany.GetLastErrorDescription()}]");
        }

        /// <summary>
        /// Update document in SAP company.
        /// </summary>
        public static void UpdateDocSbo(Documents documentSbo)
        {
            // Failures throw from the repository with this message.
            _sboRepository.Update(documentSbo, "Erro ao atualizar documento no SAP.");
        }

        /// <summary>
        /// Update document in SAP company in UserTables
        /// </summary>
        /// <param name="query">Query para atualizar a UserField</param>
        public static void UpdateDocSboUserField(string query)
        {
            // The recordset is a COM object; releasing it in finally frees it even when DoQuery
            // throws.
            var rs = _sboRepository.CreateDocument<Recordset>(BoObjectTypes.BoRecordset);

            try
            {
                rs.DoQuery(query);
            }
            finally
            {
                ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(rs);
            }
        }

        /// <summary>
        /// Close document in SAP company.
        /// </summary>
        public static void CloseDocSbo(Documents documentSbo)
        {
            _sboRepository.Close(documentSbo, "Erro ao fechar documento no SAP.");
        }

        /// <summary>
        /// Get document in SAP company.
        /// </summary>
        public static Documents GetDocumentSbo(BoObjectTypes boObjectTypes, int docId)
        {
            // Loads a document of the given type by DocEntry through the repository.
            return _sboRepository.GetByKey(boObjectTypes, docId);
        }

        private static DataTable GetContractsWithDocumentAtached(BoObjectTypes boObjectTypes)
        {
            // Returns a single DocEntrySbo column for contracts that are neither cancelled nor
            // disapproved and hold a document of the given type. A DocEntrySbo above zero means a
            // document is attached.
            var contract = DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(contract, false, "T0");

            query.Fields.Add(contract.Collumns[Contract.FieldsName.DocEntrySbo]);
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotIn, new List<ContractStatusEnum> { ContractStatusEnum.Canceled, ContractStatusEnum.Disapproved }));
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo], eCondition.GreaterThan, 0M));
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ObjTypeSbo], eCondition.Equal, boObjectTypes));

            return contract.GetData(query);
        }

        public static DataTable GetAdditivesWithDocumentAtached(BoObjectTypes boObjectTypes)
        {
            // Same lookup for additives, limited to service additives, so other additive types
            // never mark a document as taken.
            var additive = DBContractOne.CreateObject<ContractAdditive>();
            var query = new TableQuery(additive, false, "T0");

            query.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.DocEntrySbo]);
            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.TypeId], eCondition.Equal, ContractAdditiveTypeEnum.Service));
            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.StatusId], eCondition.NotIn, new List<ContractStatusEnum> { ContractStatusEnum.Canceled, ContractStatusEnum.Disapproved }));
            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.DocEntrySbo], eCondition.GreaterThan, 0M));
            query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.ObjTypeSbo], eCondition.Equal, boObjectTypes));

            return additive.GetData(query);
        }

        private static List<int> GetListDocumentsIdAtachedInContract(BoObjectTypes boObjectTypes)
        {
            // Merges both sources. The same DocEntry may appear twice, which is harmless because
            // callers only test membership.
            var listDocEntry = new List<int>();

            var contractsWithQuotation = GetContractsWithDocumentAtached(boObjectTypes);
            var additivesWithQuotation = GetAdditivesWithDocumentAtached(boObjectTypes);

            // Each row holds one DocEntrySbo value, converted to int.
            foreach (DataRow docEntry in contractsWithQuotation.Rows)
                listDocEntry.Add(docEntry[Contract.FieldsName.DocEntrySbo].To<int>());

            foreach (DataRow docEntry in additivesWithQuotation.Rows)
                listDocEntry.Add(docEntry[ContractAdditive.FieldsName.DocEntrySbo].To<int>());

            return listDocEntry;
        }

        private static List<Document> GetDocuments(Document document, string cardCode, List<int> quotationIds = null)
        {
            // Adapter field for the CreditAnalysisIsOK user field. The filter below keeps only
            // documents where it equals Y.
            var quotationAuthorizationParam = new TableAdapterField(
                $"U_{QueryUserService.UserFieldsName.CreditAnalysisIsOK}",
                QueryUserService.UserFieldsName.CreditAnalysisIsOK,
                11
            );

            var query = new TableQuery(document, false);

            query.Where.Add(new QueryParam(quotationAuthorizationParam, eCondition.Equal, ITEM_CONTROLA_ESTOQUE));

            // The partner filter is skipped when cardCode is null or empty, or when the type
            // stored in _boObjectTypes is a purchase request.
            if (!string.IsNullOrEmpty(cardCode) && !_sboRepository.IsPurchaseRequest(_boObjectTypes))
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CardCode], eCondition.Equal, cardCode));

            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocStatus], eCondition.Equal, OPEN));

            // Null means no DocEntry filter, as in the first pass of GetQueryForDocumentsChoose; a
            // list means a batch reload.
            if (quotationIds != null)
            {
                // An empty batch gets a 0 so the IN clause is never empty. The 0 is added to the
                // caller's own list.
                if (quotationIds.Count == 0)
                    quotationIds.Add(0);

                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocEntry], eCondition.In, quotationIds));

            }

            // Newest documents come first.
            query.OrderBy.Add(new OrderBy(new QueryParam(document.Collumns[Document.FieldsName.DocDate]), eOrder.Desc));

            return document.FillCollection<Document>(query);
        }

        private static List<Document> GetDocumentsWithoutContract(Document document, int companySourceId, string cardCode)
        {
            // The branch is resolved up front, so in multi-branch mode a company without a branch
            // throws before the query runs.
            var businessPlaceId = GetBusinessPlaceIdFromCompanySource(companySourceId);
            var contract = DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(document, true, "T0");
            var queryContract = new TableQuery(contract, false, "T1");

            var contractField = new TableAdapterField($"U_{UserFieldsName.ContractId}", UserFieldsName.ContractId, DbType.Int32);
            var authorizationField = new TableAdapterField($"U_{UserFieldsName.CreditAnalysisIsOK}", UserFieldsName.CreditAnalysisIsOK, 11);

            // Left join to contracts on DocEntry = DocEntrySbo and ObjType = ObjTypeSbo. Both keys
            // are needed because DocEntry values repeat across document types.
            query.Joins.Add(new Join(queryContract, new WhereCollection(new QueryParam(document.Collumns[Document.FieldsName.DocEntry])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo])
            }, new QueryParam(document.Collumns[Document.FieldsName.ObjType])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ObjTypeSbo])
            }))
            {
                RelationShip = eJoinRelationShip.Left
            });

            if (!string.IsNullOrEmpty(cardCode) && !_sboRepository.IsPurchaseRequest(_boObjectTypes))
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CardCode], eCondition.Equal, cardCode));

            query.Where.Add(new QueryParam(authorizationField, eCondition.Equal, ITEM_CONTROLA_ESTOQUE));
            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocStatus], eCondition.Equal, OPEN));

            // In multi-branch mode, only documents of the company's branch are listed.
            if (Setting.IsMultiBranch())
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.BPLId], businessPlaceId));

            // With the left join, this keeps a document only when no contract row matched (NULL)
            // or the match has DocEntrySbo 0. The Or relationship on the second parameter lets
            // either test satisfy the group.
            query.Wheres.Add(new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo], eCondition.IsNull),
                new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo], eCondition.Equal, 0M) { Relationship = eRelationship.Or }));

            // Also drops documents whose own ContractId user field is set, which covers links
            // written by SetContractIdInDocSbo.
            query.Wheres.Add(new WhereCollection(new QueryParam(contractField, eCondition.IsNull),
                new QueryParam(contractField, eCondition.Equal, 0M) { Relationship = eRelationship.Or }));

            query.OrderBy.Add(new OrderBy(new QueryParam(document.Collumns[Document.FieldsName.DocDate]), eOrder.Desc));

            return document.FillCollection<Document>(query);
        }

        /// <summary>
        /// Runs the purchase-request query for the company's branch and copies each row into a
        /// DocumentRequest. BPLId and BPLName are read only in multi-branch mode, the same
        /// condition under which GetPurchaseRequests selects them. Changing one condition without
        /// the other makes DataRow.Field throw for a missing column.
        /// </summary>
        private static List<DocumentRequest> GetDocumentsRequest(Document purchaseRequest, int cmpSourceId, IEnumerable<int> quotationIds = null)
        {
            var bplId = GetBusinessPlaceIdFromCompanySource(cmpSourceId);
            var result = GetPurchaseRequests(purchaseRequest, bplId, quotationIds);
            var documentRequests = new List<DocumentRequest>();

            foreach (DataRow row in result.Rows)
            {
                var item = new DocumentRequest();

                item.DocEntry = row.Field<int>(Document.FieldsName.DocEntry);
                item.DocNum = row.Field<int>(Document.FieldsName.DocNum);
                item.Requester = row.Field<string>(DocumentRequest.FieldName.Requester);
                item.ReqName = row.Field<string>(DocumentRequest.FieldName.ReqName);
                item.DocTotal = row.Field<decimal>(Document.FieldsName.DocTotal);
                item.Comments = row.Field<string>(Document.FieldsName.Comments);

                if (Setting.IsMultiBranch())
                {
                    item.BPLId = row.Field<int>(Document.FieldsName.BPLId);
                    item.BPLName = row.Field<string>(Document.FieldsName.BPLName);
                }

                documentRequests.Add(item);
            }

            return documentRequests;
        }

        /// <summary>
        /// Selects header fields of open, credit-approved purchase requests, plus Requester and
        /// ReqName. Those two are added to the adapter as Ignore fields so they can be selected by
        /// name. In multi-branch mode, the query also filters by branch and joins the business
        /// places table for the branch name.
        /// </summary>
        private static DataTable GetPurchaseRequests(Document document, int bplId,  IEnumerable<int> quotationIds = null)
        {
            document.Collumns.Add(new TableAdapterField("Requester", "Solicitante".i18n(), DbType.String)
            {
                FieldType = eFieldType.Ignore
            });

            document.Collumns.Add(new TableAdapterField("ReqName", "Nome solicitante".i18n(), DbType.String)
            {
                FieldType = eFieldType.Ignore
            });

            var query = new TableQuery(document, false, "T0");
            var authorizationField = new TableAdapterField($"U_{UserFieldsName.CreditAnalysisIsOK}", UserFieldsName.CreditAnalysisIsOK, 11);

            query.Fields.Add(document.Collumns[Document.FieldsName.DocEntry]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocNum]);
            query.Fields.Add(document.Collumns["Requester"]);
            query.Fields.Add(document.Collumns["ReqName"]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocTotal]);
            query.Fields.Add(document.Collumns[Document.FieldsName.Comments]);

            query.Where.Add(new QueryParam(authorizationField, eCondition.Equal, ITEM_CONTROLA_ESTOQUE));

            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocStatus], eCondition.Equal, OPEN));

            if (Setting.IsMultiBranch())
            {
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.BPLId], bplId));
                query.Fields.Add(document.Collumns[Document.FieldsName.BPLId]);

                var queryBusinessPlace = new Obberel.DI.B1.BusinessPlaces.BusinessPlace(Connection.Instance.ConnectionParameter.CompanyDb);
                var tableBusinessPlace = new TableQuery(queryBusinessPlace, false ,"T1");

                query.Fields.Add(queryBusinessPlace.Collumns[Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLName]);

                // The left join keeps a request even when no business place row matches, leaving
                // BPLName null.
                query.Joins.Add(new Join(tableBusinessPlace, new WhereCollection(new QueryParam(document.Collumns[Document.FieldsName.BPLId])
                {
                    Value1Column = new QueryParam(queryBusinessPlace.Collumns[Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLId])
                }))
                {
                    RelationShip = eJoinRelationShip.Left
                });
            }

            // The DocEntry filter applies only for a non-empty list; null or empty ids add no
            // filter.
            if (quotationIds != null && quotationIds.Count() > 0)
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocEntry], eCondition.In, quotationIds));

            query.OrderBy.Add(new OrderBy(new QueryParam(document.Collumns[Document.FieldsName.DocDate]), eOrder.Desc));

            return document.GetData(query);
        }

        /// <summary>
        /// Throws when a contract or service additive that is neither cancelled nor disapproved
        /// already holds the document with this DocEntry and type; otherwise it returns silently.
        /// It applies the same rules as GetContractsWithDocumentAtached and
        /// GetAdditivesWithDocumentAtached, but to a single document.
        /// </summary>
        public static void ValidIfDocumentIsAtached(int docEntry, BoObjectTypes objType)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(contract, false ,"T0");

            query.Fields.Add(contract.Collumns[Contract.FieldsName.DocEntrySbo]);
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.NotIn, new List<ContractStatusEnum> { ContractStatusEnum.Canceled, ContractStatusEnum.Disapproved }));
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo], docEntry));
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ObjTypeSbo], objType));

            var result = contract.GetData(query);

            var additive = DBContractOne.CreateObject<ContractAdditive>();
            var queryAdditive = new TableQuery(additive, false ,"T0");

            queryAdditive.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.DocEntrySbo]);
            queryAdditive.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.TypeId], eCondition.Equal, ContractAdditiveTypeEnum.Service));
            queryAdditive.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.StatusId], eCondition.NotIn, new List<ContractStatusEnum> { ContractStatusEnum.Canceled, ContractStatusEnum.Disapproved }));
            queryAdditive.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.DocEntrySbo], docEntry));
            queryAdditive.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.ObjTypeSbo], objType));

            var resultAdditive = additive.GetData(queryAdditive);

            // A row in either table is enough to reject the document.
            if (result.Rows.Count > 0 || resultAdditive.Rows.Count > 0)
                throw new Exception("O documento selecionado já está vinculado a outro contrato/aditivo".i18n());
        }
    }
}

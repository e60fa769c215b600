/*
 * Replaces serial-numbered items that were delivered under a contract. It finds contract lines
 * that still have open delivery lines and collects their delivered serial numbers that have no
 * matching non-cancelled return. Once callers set NewDistNumber and NewSysNumber on each history
 * item, it creates one return per delivery, one sales order carrying the new serials, a
 * contract-line delivery record and the history rows, all inside one transaction scope and
 * connection transaction. SalesDocEntry is the state shared across these steps: AddSalesOrder sets
 * it, and AddContractLineDelivery and AddItemsReplacementHist read it afterwards. Reads use either
 * TableQuery objects or raw SQL against the company database named by companyDb.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.Sbo.SerialNumbers;
using ContractOne.DI.Settings;
using ContractOne.Domain.Enums;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using BoYesNoEnum = SAPbobsCOM.BoYesNoEnum;

namespace ContractOne.DI.Contracts.ItemReplacement;

public class ItemReplacementService
{
    /// <summary>
    /// Progress events. OnStartProcessDoc carries 0 percent, OnEndProcessDoc carries 100, and
    /// OnProcessDoc carries the computed percentage with an empty description.
    /// </summary>
    public event OnProcessDocumentsHandle OnProcessDoc;
    public event OnProcessDocumentsHandle OnStartProcessDoc;
    public event OnProcessDocumentsHandle OnEndProcessDoc;
    private readonly IPercentageCalculator _percentageCalculator;
    /// <summary>
    /// Alias of the computed open-delivery count column. The inner query defines it and the outer
    /// query filters on it, so both must use this same name.
    /// </summary>
    private const string FieldQtdDelivery = "DeliveryQtd";
    /// <summary>
    /// Entry key of the sales order added by AddSalesOrder. It keeps its default of 0 until that
    /// call, and it keeps the last order's key across later calls on the same instance.
    /// </summary>
    private int SalesDocEntry { get; set; }
    private readonly Queries.ContractQuery _contractQuery;
    private ISboRepository _sboRepository;


    public ItemReplacementService()
    {
        _sboRepository = new SboRepository();
        _percentageCalculator = new PercentageCalculator();
        _contractQuery = new Queries.ContractQuery();
    }

    #region Process Document Events

    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
    }

    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
    }

    public void SetOnProcessDoc(int percent, bool showProgressBar = true)
    {
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
    }

    #endregion

    /// <summary>
    /// Wraps the subquery under alias CNTLINE and keeps only lines whose DeliveryQtd is above zero.
    /// The filter sits one level out because SQL cannot filter on a select-list alias in the same
    /// level's WHERE. For example, a line with two open delivery lines has count 2 and is kept,
    /// while a line with none has count 0 and is dropped.
    /// </summary>
    public List<ContractLine> GetLinesToReplacement(string companyDb, int contractId)
    {
        var contractLine = DBContractOne.CreateObject<ContractLine>();
        var query = new TableQuery();
        var subQuery = GetLinesToReplacementSubQuery(companyDb, contractId);

        query.Alias = "CNTLINE";
        query.Fields.AddRange(contractLine.Collumns);
        query.InternalQuery.Add(subQuery);

        query.Where.Add(new QueryParam(FieldQtdDelivery, DbType.Int32, decimal.Zero, eCondition.Greater));

        return contractLine.FillCollection<ContractLine>(query);
    }

    /// <summary>
    /// Selects every column of the contract's lines plus a correlated count. The count covers
    /// delivery lines in DLN1 whose U_ContractLineId is the line's Id, whose OpenQty is above 0 and
    /// whose LineStatus is 'O'.
    /// </summary>
    public TableQuery GetLinesToReplacementSubQuery(string companyDb, int contractId)
    {
        var contractLine = DBContractOne.CreateObject<ContractLine>();
        var query = new TableQuery(contractLine, false, "T0");
        query.Fields.AddRange(contractLine.Collumns);

        var deliveryQtdField = new TableAdapterField(FieldQtdDelivery, null, DbType.Int32)
        {
            FieldType = eFieldType.ExternalQuery,
            Value = $@"(SELECT COUNT(*) FROM [{companyDb}]..[DLN1] AS DLN 
							           WHERE DLN.[U_ContractLineId] = {query.Alias}.[Id]
							           AND DLN.[OpenQty] > 0
							           AND DLN.[LineStatus] = 'O')".FormatQuery(),
        };

        query.Fields.Add(deliveryQtdField);
        // Restricts the rows to the one contract passed in.
        query.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId));

        return query;
    }

    /// <summary>
    /// Builds a query of the serial numbers of one item in one warehouse, joining serial master
    /// data (T0) to serial stock quantities (T1) on both SysNumber and ItemCode. QtdAvailable is
    /// Quantity minus CommitQty, with a null commit treated as 0. For example, Quantity 1 with a
    /// null CommitQty gives 1, and Quantity 1 with CommitQty 1 gives 0. The available-quantity
    /// filter is applied by GetDisNumberAvailableSubQuery, not here.
    /// </summary>
    public TableQuery GetDisNumberAvailableTableQuery(string companyDb, string itemCode, string whsCode)
    {
        var serialMasterData = new SerialMasterData(companyDb);
        var serialNumbersStock = new SerialNumbersQuantities(companyDb);

        var serialMasterDataQuery = new TableQuery(serialMasterData, false, "T0");
        var serialNumbersQuery = new TableQuery(serialNumbersStock, false, "T1");

        var availableQtyStatus = new TableAdapterField("Status", "Status", DbType.Int32) { TableAlias = serialMasterDataQuery.Alias };
        var availableQty = new TableAdapterField("QtdAvailable", "QtdAvailable", DbType.Decimal)
        {
            FieldType = eFieldType.InternalQuery,
            Value = "(T1.[Quantity] - ISNULL(T1.[CommitQty],0))".FormatQuery().FunctionFormat("ISNULL", "IFNULL")
        };

        serialMasterDataQuery.Fields.Add(serialMasterData.Collumns[SerialMasterData.FieldsName.SysNumber]);
        serialMasterDataQuery.Fields.Add(serialMasterData.Collumns[SerialMasterData.FieldsName.DistNumber]);
        serialMasterDataQuery.Fields.Add(serialMasterData.Collumns[SerialMasterData.FieldsName.MnfSerial]);
        serialMasterDataQuery.Fields.Add(availableQty);

        var joinWhere = new WhereCollection
        {
            new QueryParam(serialMasterData.Collumns[SerialMasterData.FieldsName.SysNumber])
            { Value1Column = new QueryParam(serialNumbersStock.Collumns[SerialNumbersQuantities.FieldsName.SysNumber]) },
            new QueryParam(serialMasterData.Collumns[SerialMasterData.FieldsName.ItemCode])
            { Value1Column = new QueryParam(serialNumbersStock.Collumns[SerialNumbersQuantities.FieldsName.ItemCode]) }
        };

        serialMasterDataQuery.Joins.Add(new Join(serialNumbersQuery, joinWhere));

        // Accepts a serial whose Status is null or empty, or whose Status equals zero. The two
        // conditions are joined by Or inside their own collection.
        var whereStatus = new WhereCollection
        {
            new QueryParam(availableQtyStatus, eCondition.NullOrEmpty),
            new QueryParam(availableQtyStatus, eCondition.Equal, decimal.Zero)
            { Relationship = eRelationship.Or }
        };

        serialMasterDataQuery.Where.Add(new QueryParam(serialMasterData.Collumns[SerialMasterData.FieldsName.ItemCode], itemCode));
        serialMasterDataQuery.Where.Add(new QueryParam(serialNumbersStock.Collumns[SerialNumbersQuantities.FieldsName.WhsCode], whsCode));

        serialMasterDataQuery.Wheres.Add(whereStatus);

        return serialMasterDataQuery;
    }

    /// <summary>
    /// Joins contract lines (T0) to delivery lines (T1), linking the line Id to the delivery line's
    /// U_ContractLineId. It keeps only the requested ids and delivery lines that are open with
    /// OpenQty above zero. The result has one row per matching delivery line, carrying the contract
    /// and line ids, the item, and the delivery's LineNum, BaseEntry and DocEntry.
    /// </summary>
    private DataTable GetDeliveryData(string companyDb, IEnumerable<int> contractLineIds)
    {
        var contractLine = DBContractOne.CreateObject<ContractLine>();
        var delivery = new Line(companyDb, eDocumentObjectType.Delivery);
        var query = new TableQuery(contractLine, false, "T0");
        var secondQuery = new TableQuery(delivery, false, "T1");

        query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]);
        query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]);
        query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
        query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
        query.Fields.Add(delivery.Collumns[Line.FieldsName.LineNum]);
        query.Fields.Add(delivery.Collumns[Line.FieldsName.BaseEntry]);
        query.Fields.Add(delivery.Collumns[Line.FieldsName.DocEntry]);

        var contractLineIdField = new TableAdapterField($"U_{UserFieldsName.ContractLineId}", null, DbType.Int32) { TableAlias = secondQuery.Alias };
        var openQtyField = new TableAdapterField("OpenQty", null, DbType.Int32) { TableAlias = secondQuery.Alias };

        var joinWhere = new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id])
        { Value1Column = new QueryParam(contractLineIdField) };

        query.Joins.Add(new Join(secondQuery, new WhereCollection(joinWhere)));
        query.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id], eCondition.EqualAny, contractLineIds));
        query.Where.Add(new QueryParam(openQtyField, eCondition.Greater, decimal.Zero));
        query.Where.Add(new QueryParam(delivery.Collumns[Line.FieldsName.LineStatus], "O"));

        var deliveryDataTable = contractLine.GetData(query);
        return deliveryDataTable;
    }

    /// <summary>
    /// Turns each row of GetDeliveryData into a ContractLineDeliveryData through FillByDataRow,
    /// keeping the row order.
    /// </summary>
    public List<ContractLineDeliveryData> GetContractLineDeliveryDataList(string companyDb, IEnumerable<int> contractLineIds)
    {
        var deliveryDataTable = GetDeliveryData(companyDb, contractLineIds);
        var contractLineDeliveryDataList = new List<ContractLineDeliveryData>();

        foreach (DataRow row in deliveryDataTable.Rows)
        {
            var contractLineDeliveryData = new ContractLineDeliveryData();
            contractLineDeliveryData.FillByDataRow(row);

            contractLineDeliveryDataList.Add(contractLineDeliveryData);
        }

        return contractLineDeliveryDataList;
    }

    /// <summary>
    /// Lists delivered serial numbers that have not been returned. The DLN part reads inventory
    /// transaction log entries (OITL/ITL1) joined to serial numbers (OSRN) and delivery headers
    /// (ODLN) whose DocStatus is not 'Y'. The RDN part finds non-cancelled return (ORDN) entries
    /// whose base is the same delivery, item and serial. The final WHERE keeps only DLN rows with
    /// no such return, and DISTINCT drops duplicate log rows.
    /// </summary>
    public DataTable GetInventoryData(string companyDb, IEnumerable<int> docEntryOrderList, string[] itemCodeList)
    {
        var stb = new StringBuilder();
        stb.Append(
            $@"SELECT DISTINCT
                            	  DLN.[ItemCode]  
                            	, DLN.[ApplyEntry]  
                            	, DLN.[ApplyLine]  
                            	, DLN.[DistNumber]  
                            	, DLN.[MnfSerial]  
                            	, DLN.[SysNumber]
                            FROM (
                            	SELECT 
                            		  [T0].[ApplyType]
                            		, [T0].[ItemCode]  
                            		, [T0].[ApplyEntry]  
                            		, [T0].[ApplyLine]  
                            		, [T2].[DistNumber]  
                            		, [T2].[MnfSerial]  
                            		, [T2].[SysNumber]
                            	  FROM [{companyDb}]..[OITL] T0  
                                 INNER JOIN [{companyDb}]..[ITL1] T1  ON 	[T0].[LogEntry] =[T1].[LogEntry] 
                            		 AND [T0].[ItemCode] =[T1].[ItemCode] 
                            	 INNER JOIN [{companyDb}]..[OSRN] T2  ON 	[T1].[ItemCode] =[T2].[ItemCode] 
                            		 AND [T1].[SysNumber] =[T2].[SysNumber] 
                            	 INNER JOIN [{companyDb}]..[ODLN] T3  ON 	[T0].[ApplyType] =[T3].[ObjType] 
                            		 AND [T0].[ApplyEntry] =[T3].[DocEntry] 
                            		 AND [T3].[DocStatus] <>'Y'
                            	 WHERE 
                            	( 	[T0].[BaseType] =17 ");

        // These must be appended here, between the opening parenthesis after the BaseType test and
        // the closing one in the next Append, so that both filters land inside the DLN WHERE
        // clause.
        AddDocEntryCondition(stb, docEntryOrderList);
        AddItemCodeCondition(stb, itemCodeList);

        // Closes the DLN WHERE clause and the DLN subquery before the RDN left join.
        stb.AppendLine(
            $@")
                            	) [DLN]
                            LEFT JOIN
                            (
                            	SELECT 
                            		  T0.[BaseType]
                            		, T0.[BaseEntry]
                            		, T0.[ApplyEntry] AS [RdnEntry]
                                    , T0.[ItemCode]
                            		, T2.[DistNumber]
                            	FROM [{companyDb}]..[OITL] AS T0
                            	INNER JOIN 
                            	 [{companyDb}]..[ITL1] AS T1 ON T0.[LogEntry] = T1.[LogEntry] AND T0.[ItemCode] = T1.[ItemCode]
                            	INNER JOIN
                            	 [{companyDb}]..[OSRN] AS T2 ON T2.[ItemCode] = T1.[ItemCode] AND T2.[SysNumber] = T1.[SysNumber]
                            	INNER JOIN
                            	 [{companyDb}]..[ORDN] AS T3 ON T0.[ApplyType] = T3.[ObjType]
                            	 AND T0.[ApplyEntry] = T3.[DocEntry]
                            	 AND T3.[CANCELED] = 'N'
                            ) [RDN] ON RDN.[BaseType] = DLN.[ApplyType] 
                                   AND RDN.[BaseEntry] = DLN.[ApplyEntry] 
                                   AND RDN.[ItemCode] = DLN.[ItemCode] 
                                   AND RDN.[DistNumber] = DLN.[DistNumber]
                            WHERE RDN.[RdnEntry] = 0 OR RDN.[RdnEntry] IS NULL");

        var query = stb.ToString().FormatQuery();
        // Runs the finished text directly on SQL Server through the shared connection rather than
        // through TableQuery.
        var dataTable = Connection.Instance.SqlServerQuery(query);
        return dataTable;
    }

    /// <summary>
    /// Appends an IN list on the log's BaseEntry and adds nothing for an empty list, which leaves
    /// base entries unfiltered. For example, entries 5 and 8 produce "AND [T0].[BaseEntry] IN ("
    /// followed by "5,8)".
    /// </summary>
    private void AddDocEntryCondition(StringBuilder sb, IEnumerable<int> docEntryOrderList)
    {
        if (docEntryOrderList.IsEmpty()) return;

        sb.AppendLine("AND [T0].[BaseEntry] IN (");
        foreach (var docEntry in docEntryOrderList)
        {
            // The closing parenthesis goes after the value that equals the last element. Callers
            // pass distinct entries, because CreateItemsReplace groups them first.
            if (docEntry == docEntryOrderList.Last())
                sb.Append($"{docEntry})");
            else
                sb.Append($"{docEntry},");
        }
    }

    /// <summary>
    /// Appends an IN list of quoted item codes on the log's ItemCode, or nothing for an empty
    /// array. For example, A and B'C produce 'A','B''C').
    /// </summary>
    private void AddItemCodeCondition(StringBuilder sb, string[] itemCodeList)
    {
        if (itemCodeList.IsEmpty()) return;

        sb.AppendLine(" AND [T0].[ItemCode]  IN (");
        for (int i = 0; i < itemCodeList.Length; i++)
        {
            // Doubles each single quote so that it stays part of the SQL string literal. A null
            // element interpolates as an empty string, giving ''.
            var itemCode = itemCodeList[i]?.Replace("'", "''");
            if (i + 1 == itemCodeList.Length)
                sb.Append($"'{itemCode}')");
            else
                sb.Append($"'{itemCode}',");
        }
    }

    /// <summary>
    /// Wraps the available-serial query under alias DISTNUMBERS and keeps only rows with
    /// QtdAvailable above zero, so fully committed serials drop out. It selects DistNumber,
    /// SysNumber and MnfSerial, labelled with ItemReplacementHist's field descriptions.
    /// </summary>
    public TableQuery GetDisNumberAvailableSubQuery(string companyDb, string itemCode, string whsCode)
    {
        var disNumberSubQuery = new TableQuery()
        {
            Fields =
            {
                new TableAdapterField(SerialMasterData.FieldsName.DistNumber,
                    ItemReplacementHist.FieldsDescription.DistNumber,
                    DbType.String),
                new TableAdapterField(SerialMasterData.FieldsName.SysNumber,
                    ItemReplacementHist.FieldsDescription.SysNumber,
                    DbType.Int32),
                new TableAdapterField(SerialMasterData.FieldsName.MnfSerial,
                    ItemReplacementHist.FieldsDescription.MnfSerial,
                    DbType.String)
            }
        };

        var avaliableQuery = GetDisNumberAvailableTableQuery(companyDb, itemCode, whsCode);

        disNumberSubQuery.InternalQuery.Add(avaliableQuery);
        disNumberSubQuery.Where.Add(new QueryParam("QtdAvailable", DbType.Decimal, decimal.Zero, eCondition.Greater));
        disNumberSubQuery.Alias = "DISTNUMBERS";

        return disNumberSubQuery;
    }

    /// <summary>
    /// Loads the contract's lines that have open deliveries and converts each one through
    /// FillByContractLine, keeping the order.
    /// </summary>
    public List<ContractLineReplacement> GetContractLinesReplacement(string companyDb, int contractId)
    {
        var contractLinesReplacement = new List<ContractLineReplacement>();
        var contractLines = GetLinesToReplacement(companyDb, contractId);

        foreach (var contractLine in contractLines)
        {
            var contractLineReplacement = new ContractLineReplacement();
            contractLineReplacement.FillByContractLine(contractLine);

            contractLinesReplacement.Add(contractLineReplacement);
        }

        return contractLinesReplacement;
    }


    /// <summary>
    /// Builds one history item per serial still out on delivery for the given lines. It gathers the
    /// lines' open delivery data, narrows GetInventoryData to those deliveries' base entries and
    /// item codes, then pairs each line with every inventory row that has the same item code. When
    /// no delivery data is found, both filter lists are empty and the SQL is not narrowed by entry
    /// or item code.
    /// </summary>
    public List<ItemReplacementHist> CreateItemsReplace(string companyDb, List<ContractLineReplacement> lines)
    {
        var contractLineIds = lines.Select(c => c.Id);
        var deliveryDataList = GetContractLineDeliveryDataList(companyDb, contractLineIds);
        var itemCodeArray = deliveryDataList.Select(c => c.ItemCode).ToArray();
        // Grouping by BaseEntry yields each base entry once, which AddDocEntryCondition relies on
        // to place its closing parenthesis.
        var docEntryList = deliveryDataList.GroupBy(c => c.BaseEntry).Select(c => c.FirstOrDefault()!.BaseEntry);

        var inventoryDataTable = GetInventoryData(companyDb, docEntryList, itemCodeArray);

        var itemsHist = new List<ItemReplacementHist>();
        foreach (var line in lines)
        {
            foreach (DataRow row in inventoryDataTable.Rows)
            {
                // Rows are matched on item code only. Two lines with the same item therefore both
                // receive every serial row for that item.
                if (row.Field<string>(ItemReplacementHist.FieldsName.ItemCode) != line.ItemCode) continue;

                var itemHist = DBContractOne.CreateObject<ItemReplacementHist>();
                itemHist.FillByContractLineReplace(line);
                itemHist.FillByInventoryData(row);

                itemsHist.Add(itemHist);
            }
        }

        return itemsHist;
    }

    public void ValidItemReplacement(IEnumerable<ItemReplacementHist> items)
    {
        foreach (var item in items)
        {
            if (string.IsNullOrEmpty(item.NewDistNumber))
                throw new Exception($"Novo serial não informado para o item [{item.ItemCode}] - [{item.ItemName}]".i18n());
        }


        var duplicatedNewDistNumberInDelivery = items.GroupBy(c => c.ContractLineId);

        foreach (var group in duplicatedNewDistNumberInDelivery)
        {
            // Counts the distinct new serial numbers that occur more than once inside this
            // contract line.
            var duplicate = group.GroupBy(c => c.NewDistNumber).Where(c => c.Count() > 1).Count();
            if (duplicate > 0)
                throw new Exception("Foi informado um mesmo número de série em mais de uma linha".i18n());
        }
    }

    /// <summary>
    /// Copies the values the later steps read. The new item equals the current item, and the
    /// delivery entry and line come from the log's ApplyEntry and ApplyLine.
    /// ExecuteReplacementProcess groups by DeliveryDocEntry, and AddDevolutionLines matches on it
    /// and LineNum, so this must run first.
    /// </summary>
    private void SetMandatoryFields(IEnumerable<ItemReplacementHist> items)
    {
        foreach (var item in items)
        {
            item.NewItemCode = item.ItemCode;
            item.NewItemName = item.ItemName;
            item.DeliveryDocEntry = item.ApplyEntry;
            item.LineNum = item.ApplyLine;
        }
    }

    /// <summary>
    /// Validates the items before any document is created. It then adds one return per delivery,
    /// one sales order for all items, the contract-line delivery record and the history rows, in
    /// that order. Commit and Complete are reached only if every step succeeds; an exception leaves
    /// both using blocks without them.
    /// </summary>
    public void ExecuteReplacementProcess(IEnumerable<ItemReplacementHist> items, int contractId)
    {
        SetMandatoryFields(items);
        ValidItemReplacement(items);
        SetOnStartProcessDoc("Criação de devolução".i18n());

        var contract = GetContract(contractId);
        using (var trans = TransManager.GetTrans("default"))
        {
            using (var connTrans = new ConnTrans())
            {
                foreach (var docEntryGroup in items.GroupBy(c => c.DeliveryDocEntry))
                {
                    var firstItem = docEntryGroup.FirstOrDefault();
                    // Each group holds the items of one delivery, so each delivery gets exactly
                    // one return containing only its own items.
                    AddDevolution(firstItem!.DeliveryDocEntry, docEntryGroup.ToList(), contract);
                    // The percentage comes from the calculator, using all items and the group's
                    // first item.
                    SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(items, firstItem!));
                }

                SetOnEndProcessDoc();
                SetOnStartProcessDoc("Criação de pedido de venda".i18n(), false);

                // The updated ContractLine objects are used here only to build the sales order.
                var contractLines = ReplaceItemInContractLine(items);
                // Return lines set each item's Quantity, Price and LineTotal, and this order sums
                // them, so the returns must be added first.
                AddSalesOrder(contract, contractLines, items.ToList());

                // Both calls read SalesDocEntry, so they must follow AddSalesOrder.
                AddContractLineDelivery(contractId);
                AddItemsReplacementHist(items);

                SetOnEndProcessDoc("Operação realizada com sucesso".i18n(), false);

                connTrans.Commit();
            }

            trans.Complete();
        }
    }

    /// <summary>
    /// Loads the contract and throws unless it is active or approved.
    /// </summary>
    public Contract GetContract(int contractId)
    {
        var contract = _contractQuery.GetContractById(contractId);

        if (!contract.IsActived() && !contract.IsApproved())
            throw new Exception("Contrato não está com status ativo ou aprovado!".i18n());

        return contract;
    }

    /// <summary>
    /// Loads the delivery by entry and builds a return from its header and the delivery lines that
    /// match the items. After adding the return, it stamps the return's new key on every item for
    /// the history rows.
    /// </summary>
    public void AddDevolution(int docEntry, List<ItemReplacementHist> items, Contract contract)
    {
        var docDelivery = _sboRepository.GetByKey(BoObjectTypes.oDeliveryNotes, docEntry);
        var devolution = _sboRepository.CreateDocument(BoObjectTypes.oReturns);

        FillDevolutionHeader(devolution, docDelivery, contract);
        AddDevolutionLines(devolution, docDelivery, items);
        var docEntryDevolution = AddDocumentSbo(devolution);

        items.ForEach(c => c.DevolutionDocEntry = docEntryDevolution);
    }

    /// <summary>
    /// Copies the customer, project, series, payment and comments from the delivery and dates the
    /// return with the database server's date. The contract id user field is copied with 0 when the
    /// source is null. The business place comes from the contract's company only when UseTaxLogon
    /// is off.
    /// </summary>
    private void FillDevolutionHeader(Documents devolution, Documents docDelivery, Contract contract)
    {
        var serverDate = DataBaseAdapter.GetServerDate();

        devolution.CardCode = docDelivery.CardCode;
        devolution.CardName = docDelivery.CardName;
        devolution.DocDate = serverDate;
        devolution.DocDueDate = serverDate;
        devolution.TaxDate = serverDate;
        devolution.DocType = BoDocumentTypes.dDocument_Items;
        devolution.Comments = docDelivery.Comments;
        devolution.Project = docDelivery.Project;
        devolution.SequenceSerial = docDelivery.SequenceSerial;
        devolution.SeriesString = docDelivery.SeriesString;
        devolution.PaymentMethod = docDelivery.PaymentMethod;
        devolution.PaymentGroupCode = docDelivery.PaymentGroupCode;
        devolution.PaymentMethod = docDelivery.PaymentMethod;
        devolution.Confirmed = BoYesNoEnum.tYES;
        devolution.Pick = BoYesNoEnum.tYES;

        // Copies the tax usage only when the delivery has a positive one.
        if (docDelivery.TaxExtension.MainUsage > 0)
            devolution.TaxExtension.MainUsage = docDelivery.TaxExtension.MainUsage;

        if (!docDelivery.PaymentMethod.IsNullOrEmpty())
            devolution.PaymentMethod = docDelivery.PaymentMethod;

        devolution.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = docDelivery.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value ?? 0;

        if (!Setting.GetSetting().UseTaxLogon)
            devolution.BPL_IDAssignedToInvoice = ContractSboService.GetBusinessPlaceIdFromCompanySource(contract.CompanyId);
    }

    /// <summary>
    /// Walks the delivery's lines and adds a return line only for those whose DocEntry and LineNum
    /// match an item.
    /// </summary>
    private void AddDevolutionLines(Documents devolution, Documents docDelivery, List<ItemReplacementHist> items)
    {
        var firstAdd = true;

        for (var i = 0; i < docDelivery.Lines.Count; i++)
        {
            docDelivery.Lines.SetCurrentLine(i);

            var exists = items.Any(c => c.DeliveryDocEntry.Equals(docDelivery.Lines.DocEntry) && c.LineNum.Equals(docDelivery.Lines.LineNum));
            if (!exists) continue;

            // A new documents object already has one empty line, so Add is called only before the
            // second and later lines. Otherwise a blank line would stay in the document.
            if (!firstAdd) devolution.Lines.Add();
            firstAdd = false;

            FillDevolutionLine(devolution.Lines, docDelivery.Lines, items);
        }
    }

    private void FillDevolutionLine(Document_Lines devolutionLine, Document_Lines docDeliveryLine, List<ItemReplacementHist> items)
    {
        var qty = items.Where(c => c.ItemCode.Equals(docDeliveryLine.ItemCode) && c.LineNum.Equals(docDeliveryLine.LineNum)).Count();

        devolutionLine.ItemCode = docDeliveryLine.ItemCode;
        devolutionLine.ItemDescription = docDeliveryLine.ItemDescription;
        devolutionLine.Quantity = qty.To<double>();
        devolutionLine.Price = docDeliveryLine.Price;
        devolutionLine.UnitPrice = docDeliveryLine.UnitPrice;
        devolutionLine.ProjectCode = docDeliveryLine.ProjectCode;
        devolutionLine.LineTotal = qty * docDeliveryLine.UnitPrice;
        devolutionLine.Usage = docDeliveryLine.Usage;
        devolutionLine.WarehouseCode = docDeliveryLine.WarehouseCode;
        devolutionLine.BaseEntry = docDeliveryLine.DocEntry;
        // BaseType, BaseEntry and BaseLine tie the return line to the delivery line it reverses.
        devolutionLine.BaseType = ((int)BoObjectTypes.oDeliveryNotes).To<int>();
        devolutionLine.BaseLine = docDeliveryLine.LineNum;
        devolutionLine.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = docDeliveryLine.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value ?? 0;

        var docItems = items.Where(c => c.ItemCode.Equals(docDeliveryLine.ItemCode) && c.LineNum.Equals(docDeliveryLine.LineNum));
        foreach (ItemReplacementHist item in docItems)
        {
            // Each item stands for one serial, so its quantity is 1 and its total equals the
            // delivery price. FillSalesOrderLine later sums these values.
            item.Quantity = decimal.One;
            item.Price = docDeliveryLine.Price.To<decimal>();
            item.LineTotal = item.Quantity * item.Price;
        }

        AddDevolutionSerialNumbers(devolutionLine, docDeliveryLine, items);
    }

    /// <summary>
    /// Copies onto the return line those delivery serials whose internal and system numbers match
    /// an item, using the same first-slot rule as the lines.
    /// </summary>
    private void AddDevolutionSerialNumbers(Document_Lines devolutionLine, Document_Lines docDeliveryLine, List<ItemReplacementHist> items)
    {
        var firstAdd = true;

        for (var i = 0; i < docDeliveryLine.SerialNumbers.Count; i++)
        {
            docDeliveryLine.SerialNumbers.SetCurrentLine(i);

            var existItem = items.Any(c => c.DistNumber == docDeliveryLine.SerialNumbers.InternalSerialNumber
                                        && c.SysNumber == docDeliveryLine.SerialNumbers.SystemSerialNumber);
            if (!existItem) continue;

            if (!firstAdd)
                devolutionLine.SerialNumbers.Add();

            firstAdd = false;

            // A matched entry whose system number is 0 still takes a slot, but its numbers are not
            // copied.
            if (docDeliveryLine.SerialNumbers.SystemSerialNumber == 0)
                continue;

            FillDevolutionSerialNumber(devolutionLine.SerialNumbers, docDeliveryLine.SerialNumbers);
        }
    }

    private void FillDevolutionSerialNumber(SerialNumbers devolutionSerialNumber, SerialNumbers deliverySerialNumber)
    {
        devolutionSerialNumber.SystemSerialNumber = deliverySerialNumber.SystemSerialNumber;
        devolutionSerialNumber.InternalSerialNumber = deliverySerialNumber.InternalSerialNumber;
    }

    public void DeliveryCancellation(int docEntry)
    {
        _sboRepository.AddCancellation(BoObjectTypes.oDeliveryNotes, docEntry, "Não foi possível criar documento de cancelamento para a entrega.".i18n(), false);
    }

    /// <summary>
    /// Produces one contract line per distinct ContractLineId, in order of first appearance. Each
    /// is loaded from the database and given the first item's new item code and name. A missing
    /// line throws.
    /// </summary>
    public List<ContractLine> ReplaceItemInContractLine(IEnumerable<ItemReplacementHist> items)
    {
        var replacedContractLines = new List<ContractLine>();

        foreach (var linesGroup in items.GroupBy(c => c.ContractLineId))
        {
            var firstItem = linesGroup.FirstOrDefault();
            var contractLine = DBContractOne.GetByKey<ContractLine>(firstItem!.ContractLineId);

            if (contractLine is null)
                throw new Exception($"Não foi encontrada linha com código [{firstItem!.ContractLineId}]".i18n());

            contractLine.ItemCode = firstItem.NewItemCode;
            contractLine.ItemName = firstItem.NewItemName;

            replacedContractLines.Add(contractLine);
        }

        return replacedContractLines;
    }

    /// <summary>
    /// Creates the sales order from the contract and the updated lines, then stores its new key in
    /// SalesDocEntry.
    /// </summary>
    private void AddSalesOrder(Contract contract, List<ContractLine> contractLines, List<ItemReplacementHist> items)
    {
        var salesOrder = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
        FillSalesOrderHeader(salesOrder, contract);
        AddSalesOrderLines(salesOrder, contractLines, items);

        SalesDocEntry = AddDocumentSbo(salesOrder);
    }

    /// <summary>
    /// The customer, salesperson, project and contract id come from the contract, and the dates use
    /// the server date. The payment method is set only when the contract has one, and the business
    /// place only when UseTaxLogon is off.
    /// </summary>
    private void FillSalesOrderHeader(Documents salesOrder, Contract contract)
    {
        var serverDate = DataBaseAdapter.GetServerDate();

        salesOrder.CardCode = contract.CardCode;
        salesOrder.CardName = contract.CardName;
        salesOrder.DocDate = serverDate;
        salesOrder.DocDueDate = serverDate;
        salesOrder.TaxDate = serverDate;
        salesOrder.DocType = BoDocumentTypes.dDocument_Items;
        salesOrder.Comments = "Baseado no contrato {0}".i18n(contract.Id);
        salesOrder.Project = contract.ProjectId;
        salesOrder.Confirmed = BoYesNoEnum.tYES;
        salesOrder.Pick = BoYesNoEnum.tYES;
        salesOrder.SalesPersonCode = contract.SlpCode;
        salesOrder.UserFields.Fields.Item("U_" + UserFieldsName.ContractId).Value = contract.Id;

        if (!contract.PaymentMethod.IsNullOrEmpty())
            salesOrder.PaymentMethod = contract.PaymentMethod;

        if (!Setting.GetSetting().UseTaxLogon)
            salesOrder.BPL_IDAssignedToInvoice = ContractSboService.GetBusinessPlaceIdFromCompanySource(contract.CompanyId);
    }

    /// <summary>
    /// Adds one order line per contract line. The first line reuses the document's existing line,
    /// as in AddDevolutionLines.
    /// </summary>
    private void AddSalesOrderLines(Documents salesOrder, List<ContractLine> contractLines, List<ItemReplacementHist> items)
    {
        var firstAdd = true;

        for (var i = 0; i < contractLines.Count; i++)
        {
            if (!firstAdd) salesOrder.Lines.Add();

            firstAdd = false;

            var line = contractLines[i];
            FillSalesOrderLine(salesOrder.Lines, line, items);
        }
    }

    /// <summary>
    /// Sums the quantity and total of the items on this contract line and takes the price from the
    /// first of them. For example, two items at price 10.5 give Quantity 2, Price 10.5 and
    /// LineTotal 21. The lines come from these same items, so at least one matches.
    /// </summary>
    private void FillSalesOrderLine(Document_Lines orderLine, ContractLine line, List<ItemReplacementHist> items)
    {
        var qty = items.Where(c => c.ContractLineId.Equals(line.Id)).Sum(c => c.Quantity);
        var total = items.Where(c => c.ContractLineId.Equals(line.Id)).Sum(c => c.LineTotal);
		var item = items.FirstOrDefault(c => c.ContractLineId.Equals(line.Id));
		
		orderLine.ItemCode = line.ItemCode;
        // Descriptions over 100 characters are cut before being set on the line.
        orderLine.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
        orderLine.Quantity = qty.To<double>();
        orderLine.Price = Math.Round(item.Price.To<double>(),4);
        orderLine.UnitPrice = Math.Round(item.Price.To<double>(),4);
        orderLine.LineTotal = Math.Round(total.To<double>(),4);
        orderLine.ProjectCode = line.PrjCode;
        // The usage id is formatted with the invariant culture so the text does not depend on the
        // machine's regional settings.
        orderLine.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
        orderLine.WarehouseCode = line.WhsCode;

        orderLine.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value = line.Id;

        AddSalesOrderSerialNumbers(orderLine, items, line);
    }

    /// <summary>
    /// Adds the items' new serial numbers to the order line, one entry per item on this contract
    /// line whose ItemCode equals the line's. Because the new item equals the old one, every item
    /// of the line matches.
    /// </summary>
    private void AddSalesOrderSerialNumbers(Document_Lines orderLine, List<ItemReplacementHist> items, ContractLine line)
    {
        var firstAdd = true;
        var docItems = items.Where(c => c.ContractLineId.Equals(line.Id) && c.ItemCode.Equals(line.ItemCode));

        foreach (var item in docItems)
        {
            if (!firstAdd) orderLine.SerialNumbers.Add();

            firstAdd = false;

            FillSalesOrderSerialNumber(orderLine.SerialNumbers, item);
        }
    }

    private void FillSalesOrderSerialNumber(SerialNumbers orderLineSerialNumber, ItemReplacementHist itemHist)
    {
        orderLineSerialNumber.SystemSerialNumber = itemHist.NewSysNumber;
        orderLineSerialNumber.InternalSerialNumber = itemHist.NewDistNumber;
    }

    /// <summary>
    /// Records that the sales order in SalesDocEntry was issued for the contract, dated with the
    /// server date. Called before AddSalesOrder, it would store 0 or an earlier order's key.
    /// </summary>
    public void AddContractLineDelivery(int contractId)
    {
        var contractLineDelivery = DBContractOne.CreateObject<ContractLineDelivery>();
        contractLineDelivery.SalesOrderId = SalesDocEntry;
        contractLineDelivery.ContractId = contractId;
        contractLineDelivery.Date = DataBaseAdapter.GetServerDate();
        contractLineDelivery.Add();
    }

    /// <summary>
    /// Saves each history item linked to the sales order just added. By this point the item already
    /// holds its return key and quantities.
    /// </summary>
    public void AddItemsReplacementHist(IEnumerable<ItemReplacementHist> items)
    {
        foreach (var item in items)
        {
            item.SalesOrderDocEntry = SalesDocEntry;
            item.Add();
        }
    }

    /// <summary>
    /// Adds the document through the repository with an error text, then returns the key of the
    /// newly added object. Reading the key right after the add ties it to this document.
    /// </summary>
    public int AddDocumentSbo(Documents document)
    {
        _sboRepository.Add(document, "Erro ao adicionar documento no SAP.");
        return _sboRepository.GetNewObjectKey();
    }
}

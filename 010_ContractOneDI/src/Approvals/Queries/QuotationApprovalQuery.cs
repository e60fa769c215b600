/*
 * Builds the rows of the quotation approval grid. GetRequestQuery composes a TableQuery from
 * entity column objects under aliases T0 to T6; GetCollumns reads only its field list, and
 * GetAllBy runs it with DISTINCT. GetAll and GetByAll instead write SQL text by hand with matching
 * aliases, add extra columns and filters, and send the text through SqlFormat before running it on
 * Connection.Instance. GetAll widens the approver to the codes returned by the substitute service,
 * while GetByAll uses the single filter user. The static GetPreviousSequencePending overloads look
 * up pending flow rows of earlier sequences for given flows.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Text;

namespace ContractOne.DI.Approvals.Queries
{
    /// <summary>
    /// Holds no state: every method builds its query from scratch and reads the settings and
    /// connection each time it runs.
    /// </summary>
    public class QuotationApprovalQuery
    {
        /// <summary>
        /// Yields the grid column definitions by building the full request query and keeping only
        /// its Fields.
        /// </summary>
        public TableAdapterFieldCollection GetCollumns()
        {
            // The arguments only have to produce a valid query. Pending, user "-1" and zero ids
            // add WHERE conditions, but those are thrown away because only the field list is read.
            var tableManageQuery = GetRequestQuery(ApprovalFlowStatusEnum.Pending, "-1", string.Empty, default, string.Empty, 0, 0);
            return tableManageQuery.Fields;
        }

        /// <summary>
        /// Composes an object-based query for quotation lines under approval. T0 is the purchase
        /// order, T1 the user linked to the project, T2 its lines, T3 the company, T4 the project,
        /// T5 the approval flow and T6 the sequence users. Each filter is added only when its
        /// argument is set: an empty string, a zero id or ApprovalFlowStatusEnum.None leaves it
        /// out.
        /// </summary>
        public TableQuery GetRequestQuery(ApprovalFlowStatusEnum status, string pUserName, string itemData, int companyId, string prjCode, int requesterId, int contractId)
        {

            var settings = Setting.GetSetting();

            // This one flag decides two things below: whether the T1 join is inner or left, and
            // whether the extra sequence-user condition is added.
            bool isProjectOnQuotationRequired = settings.RequireProjectOnQuotation;

            var quotation = Factory.DBContractOne.CreateObject<PurchaseOrder>();

            var userApproval = Factory.DBContractOne.CreateObject<UndertakingUser>();
            var userApprovalTable = new TableQuery(userApproval, false, "T1");

            var quotationLine = Factory.DBContractOne.CreateObject<PurchaseOrderLine>();
            var requestLineTable = new TableQuery(quotationLine, false, "T2");

            var companySource = Factory.DBContractOne.CreateObject<CompanySource>();
            var companySourceTable = new TableQuery(companySource, false, "T3");

            // ProjectCode is created on the company database named in the connection, not through
            // the factory, so T4 reads that database.
            ProjectCode projectCode = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            var projectCodeTable = new TableQuery(projectCode, true, "T4");

            var approvalFlow = Factory.DBContractOne.CreateObject<ApprovalFlow>();
            var approvalFlowTable = new TableQuery(approvalFlow, false, "T5");

            var approvalSeqUser = Factory.DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var tableApprovalSeqUser = new TableQuery(approvalSeqUser, false, "T6");

            // The field order here is the column order of the resulting grid. Entries built as new
            // TableAdapterField carry a fixed default Value (0, 0.0 or an empty string) and a
            // FieldType of Complementar or Customized, rather than pointing at a column of one of
            // the joined objects.
            var tableQuery = new TableQuery(quotation, false, "T0")
            {

                Fields =
                {
                        new TableAdapterField("Sel", "Sel", DbType.Boolean ) { Value = SqlFormat.FunctionFormat("CAST(0 AS BIT)", "BIT", "TINYINT"), FieldType = eFieldType.Customized },

                        companySource.Collumns[CompanySource.FieldsName.CompanyName],

                        approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId],

                        approvalFlow.Collumns[ApprovalFlow.FieldsName.SeqName],

                        new TableAdapterField("LastPrice", "Valor Últ. Compra".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },

                        new TableAdapterField("LastDate", "Data Últ. Compra".i18n(), DbType.DateTime) { Value = "", FieldType = eFieldType.Complementar },

                        new TableAdapterField("QuantityOfSupplier", "Qtd. Fornecedores".i18n(), DbType.Int32) { Value = 0, FieldType = eFieldType.Complementar },

                        new TableAdapterField("DueDate", "Data de Entrega".i18n(), DbType.DateTime) { Value = "", FieldType = eFieldType.Customized },
                        new TableAdapterField("ExpirationDate", "Data Exp. Cotação".i18n(), DbType.DateTime) { Value = "", FieldType = eFieldType.Customized },
                        new TableAdapterField("ProductsTotalValue", "Total Produtos".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },
                        new TableAdapterField("AdditionalExpenses", "Total Despesas".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },
                        new TableAdapterField("FreightProrated", "Frete Rateado".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },
                        new TableAdapterField("DiscountProrated", "Desconto Rateado".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },
                        new TableAdapterField("LineTotalOfAnalysis", "Total Analisado".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },
                        new TableAdapterField("PriceAnalysis", "Preço de Análise".i18n(), DbType.Decimal) { Value = 0.0, FieldType = eFieldType.Complementar },

                        approvalFlow.Collumns[ApprovalFlow.FieldsName.EffectiveDate],
                        approvalFlow.Collumns[ApprovalFlow.FieldsName.DocLineId],
                        approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId],

                        new TableAdapterField(Supply.Quotations.Quotation.FieldsName.DateCreate, Supply.Quotations.Quotation.FieldsDescription.DateCreate, DbType.DateTime) { Value = "", FieldType = eFieldType.Complementar },
                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.UserName],
                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.CardCode],
                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.CardName],
                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.QuotationId],
                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.GroupNum],

                        new TableAdapterField(Supply.Quotations.QuotationLine.FieldsName.MeasureUnitId, Supply.Quotations.QuotationLine.FieldsDescription.MeasureUnitId, DbType.String) { Value = "", FieldType = eFieldType.Complementar },
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.ItemCode],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.ItemName],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.Quantity],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.Price],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.OcrCode],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.OcrCode2],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.OcrCode3],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.OcrCode4],
                        quotationLine.Collumns[Supply.Quotations.PurchaseOrderLine.FieldsName.OcrCode5],

                        quotation.Collumns[Supply.Quotations.PurchaseOrder.FieldsName.PrjCode],

                        projectCode.Collumns[ProjectCode.FieldsName.PrjName],

                        approvalFlow.Collumns[ApprovalFlow.FieldsName.Reason],
                        approvalFlow.Collumns[ApprovalFlow.FieldsName.DateUpdate],
                        approvalFlow.Collumns[ApprovalFlow.FieldsName.Id]


                }
            };

            // The descriptions are replaced only after the initializer, because the columns taken
            // from approvalFlow come with their own descriptions and this grid needs different
            // labels.
            tableQuery.Fields[ApprovalFlow.FieldsName.DocId].Description = "Nº Interno".i18n();
            tableQuery.Fields[ApprovalFlow.FieldsName.DocLineId].Description = "Nº da Linha".i18n();
            tableQuery.Fields[ApprovalFlow.FieldsName.Id].Description = "Fluxo Aprovação".i18n();

            //Requer ter um usuário gestor vinculado ao projeto da solicitação de cotação
            tableQuery.Joins.Add(new Join(userApprovalTable, new WhereCollection(new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.PrjCode])
            {
                Value1Column = new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
            })) { RelationShip = isProjectOnQuotationRequired ? eJoinRelationShip.Inner : eJoinRelationShip.Left });

            //Join na tabela de cotações para trazer os dados das cotações
            tableQuery.Joins.Add(new Join(requestLineTable, new WhereCollection(new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.Id])
            {
                Value1Column = new QueryParam(quotationLine.Collumns[PurchaseOrderLine.FieldsName.PurchaseOrderId])
            })));



            // Join chain so far: T1 is joined with the relationship chosen by the setting (inner
            // when a project is required, otherwise left), and T2 lines are matched on the order
            // Id. This join adds the company from the order's CompanyId and uses the default
            // relationship.
            tableQuery.Joins.Add(new Join(companySourceTable, new WhereCollection(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
            {
                Value1Column = new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.CompanyId])
            })));


            // The project is matched by PrjCode, so its PrjName column can be shown.
            tableQuery.Joins.Add(new Join(projectCodeTable, new WhereCollection(new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.PrjCode])
            {
                Value1Column = new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
            })));

            // A flow row belongs to one document line, so both DocId and DocLineId must match.
            // Each order line therefore gets its own approval rows.
            tableQuery.Joins.Add(new Join(approvalFlowTable, new WhereCollection()
            {
                new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId])
                {
                    Value1Column = new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.Id])
                },
                new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocLineId])
                {
                    Value1Column = new QueryParam(quotationLine.Collumns[PurchaseOrderLine.FieldsName.Id])
                }
            }));

            // T6 links the users of the flow's sequence, so one flow row can repeat once per user
            // in that sequence. That repetition is why GetAllBy asks for DISTINCT.
            tableQuery.Joins.Add(new Join(tableApprovalSeqUser, new WhereCollection()
            {
                new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(approvalSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId])
                }
            }));

            // Only when a project is required, the sequence-user table is also restricted to
            // pUserName. This is added even when pUserName is empty, whereas the condition below
            // is not.
            if (isProjectOnQuotationRequired)
                tableQuery.Where.Add(new QueryParam(approvalSeqUser.Collumns[UndertakingUser.FieldsName.UserName]) { Value = pUserName });

            if (!string.IsNullOrEmpty(pUserName))
                tableQuery.Where.Add(new QueryParam(userApproval.Collumns[UndertakingUser.FieldsName.UserName]) { Value = pUserName });

            // A companyId of 0 means every company, so no condition is added.
            if (companyId != 0)
                tableQuery.Where.Add(new QueryParam(quotation.Collumns[PurchaseOrder.FieldsName.CompanyId]) { Value = companyId });

            // The enum is compared as its integer value. For example, Pending adds StatusId =
            // (int)Pending, while None returns every status.
            if (status != ApprovalFlowStatusEnum.None)
                tableQuery.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId]) { Value = (int)status });

            // itemData is passed to LIKE exactly as given. The code adds no wildcard characters,
            // so any pattern characters must come from the caller.
            if (!string.IsNullOrEmpty(itemData))
            {
                var itemWhere = new WhereCollection(new QueryParam(quotationLine.Collumns[PurchaseOrderLine.FieldsName.ItemCode]) { Condition = eCondition.Like, Value = itemData })
                {
                    new QueryParam(quotationLine.Collumns[PurchaseOrderLine.FieldsName.ItemName]) { Condition = eCondition.Like, Value = itemData }
                };

                // Setting Or on both parameters lets a line match on either the item code or the
                // item name. The pair is added as its own group in Wheres, separate from the flat
                // Where conditions above.
                itemWhere.ForEach(c => c.Relationship = eRelationship.Or);
                tableQuery.Wheres.Add(itemWhere);
            }
            return tableQuery;
        }

        /// <summary>
        /// Runs GetRequestQuery and returns its rows. The query is wrapped in a new TableQuery with
        /// Distinct set, so the rows repeated by the T6 join collapse, and it is executed through a
        /// PurchaseOrder object's GetData.
        /// </summary>
        public DataTable GetAllBy(ApprovalFlowStatusEnum approvalFlowStatusEnum, string pUserName, string itemData, int companyId, string prjCode, int requesterId, int contractId)
        {
            var quotation = Factory.DBContractOne.CreateObject<PurchaseOrder>();
            var tableManageQuery = new TableQuery(GetRequestQuery(approvalFlowStatusEnum, pUserName, itemData, companyId, string.Empty, requesterId, contractId)) { Distinct = true };

            return quotation.GetData(tableManageQuery);
        }
        /// <summary>
        /// Returns the approval rows visible to filter.UserName and to the approver codes that the
        /// substitute service returns for the quotation place. The SQL is built as text, with
        /// user-supplied strings passed through EscapeSql, then adapted by SqlFormat and run
        /// directly on the connection.
        /// </summary>
        public DataTable GetAll(QuotationApprovalFilter filter)
        {
            var settings = Setting.GetSetting();
            IApprovalSubstituteService substituteService = new ApprovalSubstituteService();
            // The list returned here becomes the IN list for T6.UserName below. Later, whether it
            // holds any name other than filter.UserName decides whether the rows get grouped.
            var userSubstitute = substituteService.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.Quotation,filter.UserName);

            // Tables in the company database are addressed with three-part names such as
            // [companyDb]..[OPCH], so they can be joined from the current connection.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            StringBuilder query = new StringBuilder();
            // Inside the subqueries, T0, T8 and T9 are redefined locally and hide the outer
            // aliases, while T2 still refers to the outer line. QuantityOfSupplier counts distinct
            // suppliers of the quotation line whose unit price is non-zero and not null, with 0
            // when there are none. LastPrice takes the highest INMPrice for the same item and unit
            // (0.0 when none), and LastDate the latest DocDate for the item regardless of unit.
            // StatusId is selected a second time as FlowStatusId so it can serve as a grouping
            // key.
            query.AppendFormat(
                            $@"
              SELECT 
             DISTINCT 
	             (CAST(0 AS BIT)) AS [Sel]
	            , [T3].[CompanyName]  
                , [T3].[Id] AS [CompanyId]
                , [T5].[SeqName]
	            , [T5].[DocId]  
	            , [T5].[DocLineId]  
	            , [T5].[StatusId]  
	            , [T0].[UserName]  
	            , [T0].[CardCode]  
	            , [T0].[CardName] 
                , ISNULL((SELECT COUNT(DISTINCT T0.[QuotationSupplierId]) FROM [{QuotationSupplierLine.Definition.TableName}] AS T0 
							   WHERE T0.[QuotationLineId] = T8.[Id]
							   AND (T0.[PriceUnit] <> 0 AND T0.[PriceUnit] IS NOT NULL)), 0) AS [QuantityOfSupplier]
	            , [T0].[QuotationId]  
                , [T8].[MeasureUnitId]
	            , [T2].[ItemCode]  
	            , [T2].[ItemName]  
	            , [T2].[Quantity] 
                , [T9].[DateCreate] 
	            , [T2].[Price]
                , [T2].[ProductsTotalValue]
                , [T2].[AdditionalExpenses]
                , [T2].[FreightProrated]
                , [T2].[DiscountProrated]
                , [T2].[LineTotalOfAnalysis] 
                , [T2].[PriceAnalysis]  
	            , [T2].[OcrCode]  
	            , [T2].[OcrCode2]  
	            , [T2].[OcrCode3]  
	            , [T2].[OcrCode4]  
	            , [T2].[OcrCode5]  
	            , [T2].[Quantity]  
                , [T2].[PurchaseOrderId]
	            , [T0].[PrjCode]  
	            , [T4].[PrjName]
	            , [T5].[Reason]  
	            , [T5].[Id] 
                , [T5].[EffectiveDate]
                , [T5].[StatusId] AS [FlowStatusId]
                , [T8].[DocEntryLastPrice]
                , ISNULL((SELECT MAX(T9.[INMPrice])
                                        FROM [{companyDb}]..[OPCH] AS T8 
                                        INNER JOIN [{companyDb}]..[PCH1] AS T9 ON T8.[DocEntry] = T9.[DocEntry]
                						WHERE [ItemCode] = T2.[ItemCode] AND T2.[UnitMeasureId] = T9.[unitMsr]), 0.0) AS [LastPrice]
                , (SELECT MAX(T8.[DocDate])
                					FROM [{companyDb}]..[OPCH] AS T8 
                					INNER JOIN [{companyDb}]..[PCH1] AS T9 ON T8.[DocEntry] = T9.[DocEntry]
                					WHERE [ItemCode] = T2.[ItemCode]) AS [LastDate]
                
                , CAST([T0].[GroupNum] AS INT) AS [GroupNum]
                , [T10].[DueDate]
                , [T10].[ExpirationDate]

             FROM [{PurchaseOrder.Definition.TableName}] AS T0  
             LEFT JOIN [{UndertakingUser.Definition.TableName}] AS T1 ON [T0].[PrjCode] = [T1].[PrjCode] 
             INNER JOIN [{PurchaseOrderLine.Definition.TableName}] AS T2 ON	[T0].[Id] =[T2].[PurchaseOrderId] 
             INNER JOIN [{CompanySource.Definition.TableName}] AS T3  ON [T3].[Id] =[T0].[CompanyId] 
             LEFT JOIN [{companyDb}]..[{ProjectCode.Definition.TableName}] T4 ON [T0].[PrjCode] = [T4].[PrjCode]
             INNER JOIN [{ApprovalFlow.Definition.TableName}] AS T5 ON [T5].[DocId] = [T0].[Id] AND [T5].[DocLineId] = [T2].[Id] 
             INNER JOIN [{ApprovalPatternSeqUser.Definition.TableName}] T6 ON [T5].[SequenceId] =[T6].[SequenceId] 
             INNER JOIN  [{QuotationLine.Definition.TableName}] AS T8 ON [T8].[QuotationId] = T0.[QuotationId] AND T2.[ItemCode] = [T8].[ItemCode]
             LEFT JOIN [{Quotation.Definition.TableName}] AS T9 ON T9.[Id]=[T8].[QuotationId]
             LEFT JOIN [{QuotationSupplier.Definition.TableName}] AS T10 ON [T0].[CardCode] = [T10].[SupplierId] AND [T0].[QuotationId] = [T10].[QuotationId]
             LEFT JOIN [{QuotationSupplierLine.Definition.TableName}] AS T11 ON [T0].[CardCode] = [T11].[QuotationSupplierId] AND [T0].[QuotationId] = [T11].[QuotationId] AND [T8].[Id] = [T11].[QuotationLineId]
             WHERE [T6].[UserName] IN ("
            );

            // Writes the codes as a comma-separated list of quoted strings. For example, codes U1
            // and U2 produce 'U1', 'U2', because only the first code is written without a leading
            // comma.
            bool first = true;
            foreach (var substitutes in userSubstitute)
            {
                if (first)
                {
                    query.Append($"'{EscapeSql(substitutes)}'");
                    first = false;
                    continue;
                }

                query.Append($", '{EscapeSql(substitutes)}'");
            }

            // Closes the IN list that the SQL header left open.
            query.AppendLine(")");

            // When a project is required, the user linked to the order's project must also be the
            // filter user. Without it, the left join to T1 would not restrict the rows.
            if (settings.RequireProjectOnQuotation)
                query.AppendLine($"AND [T1].[UserName] ='{ EscapeSql(filter.UserName) }' ");

            // The quotation header status is fixed to 2 here, with no setting or parameter for it.
            query.AppendLine("AND [T9].[StatusId] = 2");

            // Pending and PengingSeq are treated as one group, so asking for either returns both.
            // A status above PengingSeq is matched exactly. Any other value adds no status
            // condition.
            if (filter.Status == ApprovalFlowStatusEnum.Pending || filter.Status == ApprovalFlowStatusEnum.PengingSeq)
                query.AppendLine($"AND ([T5].[StatusId] ={(int)ApprovalFlowStatusEnum.Pending} OR [T5].[StatusId]= {(int)ApprovalFlowStatusEnum.PengingSeq})");
            else if (filter.Status > ApprovalFlowStatusEnum.PengingSeq)
                query.AppendLine($"AND [T5].[StatusId] ={(int)filter.Status} ");

            if (!string.IsNullOrEmpty(filter.PrjCode))
                query.AppendLine($"AND T0.[PrjCode] = '{EscapeSql(filter.PrjCode)}'");

            // Unlike GetRequestQuery, the company is filtered on the flow's CompanyId (T5), not on
            // the order's.
            if (filter.CompanyId > 0)
                query.AppendLine($"AND T5.[CompanyId] = '{filter.CompanyId}'");

            // The three date branches exclude one another, and DateTime.MinValue marks a bound as
            // unset. With both bounds set, a BETWEEN on the date part is used. With only a start,
            // >= is used. With only an end, <= is used. With neither, no date condition is added.
            if (filter.StartDate > DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) BETWEEN ('{filter.StartDate.ToString("yyyy-MM-dd")}') AND ('{filter.EndDate.ToString("yyyy-MM-dd")}')");

            if (filter.StartDate > DateTime.MinValue && filter.EndDate == DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) >= '{filter.StartDate.ToString("yyyy-MM-dd")}'");

            if (filter.StartDate == DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) <= '{filter.EndDate.ToString("yyyy-MM-dd")}'");

            // The pairs are handed to SqlFormat together with the query that has already been
            // through FormatQuery. They pair the SQL Server spellings ISNULL, INT and BIT with
            // IFNULL, INTEGER and TINYINT.
            var replaceTypes = ReplaceTypesQuery();
            var format = SqlFormat.FunctionsFormat(SqlFormat.FormatQuery(query.ToString()), replaceTypes);
            var dt = Connection.Instance.SqlServerQuery(format);

            DataTable groupedDataTable;
            // Grouping is applied only when at least one code differs from the filter user.
            // DataTableFormat.GetFirstAfterGroup receives the DocLineId, Id and FlowStatusId
            // column names. With only the user's own code, the raw table is returned.
            if (userSubstitute.Any(c => c != filter.UserName))
                groupedDataTable = DataTableFormat.GetFirstAfterGroup(dt, ApprovalFlow.FieldsName.DocLineId, ApprovalFlow.FieldsName.Id, "FlowStatusId");
            else
                groupedDataTable = dt;

            return groupedDataTable;
        }

        /// <summary>
        /// Single-user version of GetAll. It has no substitute codes, no FlowStatusId column, no
        /// company filter and no grouping, but adds a UserApproval condition when a status is
        /// given.
        /// </summary>
        public DataTable GetByAll(QuotationApprovalFilter filter)
        {
            var settings = Setting.GetSetting();

            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            StringBuilder query = new StringBuilder();
            // The text ends in an open WHERE, so the clauses below must start without AND until
            // the first condition is written.
            query.AppendFormat($@"
              SELECT 
             DISTINCT 
	            (CAST(0 AS BIT)) AS [Sel]
	            , [T3].[CompanyName]  
                , [T3].[Id] AS [CompanyId]
                , [T5].[SeqName]
	            , [T5].[DocId]  
	            , [T5].[DocLineId]  
	            , [T5].[StatusId]  
	            , [T0].[UserName]  
	            , [T0].[CardCode]  
	            , [T0].[CardName] 
                , ISNULL((SELECT COUNT(DISTINCT T0.[QuotationSupplierId]) FROM [{QuotationSupplierLine.Definition.TableName}] AS T0 
							   WHERE T0.[QuotationLineId] = [T8].[Id]
							   AND (T0.[PriceUnit] <> 0 AND T0.[PriceUnit] IS NOT NULL)), 0) AS [QuantityOfSupplier]
	            , [T0].[QuotationId]  
                , [T8].[MeasureUnitId]
	            , [T2].[ItemCode]  
	            , [T2].[ItemName]  
	            , [T2].[Quantity]  
                , [T9].[DateCreate]
	            , [T2].[Price]  
                , [T2].[ProductsTotalValue]
                , [T2].[AdditionalExpenses]
                , [T2].[FreightProrated]
                , [T2].[DiscountProrated]
                , [T2].[LineTotalOfAnalysis] 
                , [T2].[PriceAnalysis]  
	            , [T2].[OcrCode]  
	            , [T2].[OcrCode2]  
	            , [T2].[OcrCode3]  
	            , [T2].[OcrCode4]  
	            , [T2].[OcrCode5]  
	            , [T2].[Quantity]  
                , [T2].[PurchaseOrderId]
	            , [T0].[PrjCode]  
	            , [T4].[PrjName]  
	            , [T5].[Reason]  
	            , [T5].[Id]
                , [T5].[EffectiveDate] 
                , [T8].[DocEntryLastPrice]

                , ISNULL((SELECT MAX(T9.[INMPrice])
                                        FROM [{companyDb}]..[OPCH] T8 
                                        INNER JOIN [{companyDb}]..[PCH1] T9 ON T8.[DocEntry] = T9.[DocEntry]
                						WHERE [ItemCode] = [T2].[ItemCode] and [T2].[UnitMeasureId] = [T9].[unitMsr]),0.0) AS [LastPrice]
                
                , (SELECT MAX(T8.[DocDate])
                					FROM [{companyDb}]..[OPCH] AS T8 
                					INNER JOIN [{companyDb}]..[PCH1] AS T9 ON T8.[DocEntry] = T9.[DocEntry]
                					WHERE [ItemCode] = [T2].[ItemCode]) AS [LastDate]
                
                , CAST([T0].[GroupNum] AS INT) AS [GroupNum]
                , [T10].[DueDate]
                , [T10].[ExpirationDate]

             FROM [{PurchaseOrder.Definition.TableName}] AS T0  
             LEFT JOIN [{UndertakingUser.Definition.TableName}] AS T1 ON [T0].[PrjCode] =[T1].[PrjCode] 
             INNER JOIN [{PurchaseOrderLine.Definition.TableName}] AS T2 ON	[T0].[Id] = [T2].[PurchaseOrderId] 
             INNER JOIN [{CompanySource.Definition.TableName}] AS T3 ON	[T3].[Id] = [T0].[CompanyId] 
             LEFT JOIN [{companyDb}]..[{ProjectCode.Definition.TableName}] AS T4 ON [T0].[PrjCode] = [T4].[PrjCode]
             INNER JOIN [{ApprovalFlow.Definition.TableName}] AS T5 ON [T5].[DocId] = [T0].[Id] AND [T5].[DocLineId] = [T2].[Id] 
             INNER JOIN [{ApprovalPatternSeqUser.Definition.TableName}] AS T6  ON [T5].[SequenceId] = [T6].[SequenceId] 
             INNER JOIN [{QuotationLine.Definition.TableName}] AS [T8] ON [T8].[QuotationId] = T0.[QuotationId] AND T2.[ItemCode] = [T8].[ItemCode]
             LEFT JOIN [{Quotation.Definition.TableName}] AS [T9] ON [T9].[Id] = [T8].[QuotationId]
             LEFT JOIN [{QuotationSupplier.Definition.TableName}] AS [T10] ON [T0].[CardCode] = [T10].[SupplierId] AND [T0].[QuotationId] = [T10].[QuotationId]
             LEFT JOIN [{QuotationSupplierLine.Definition.TableName}] AS [T11] ON [T0].[CardCode] = [T11].[QuotationSupplierId] AND [T0].[QuotationId] = [T11].[QuotationId] AND [T8].[Id] = [T11].[QuotationLineId]
             WHERE "
            );

            // This clause ends in AND, so the unconditional T6 condition that follows completes
            // it. Moving or making the T6 line conditional would leave the WHERE unfinished.
            if (settings.RequireProjectOnQuotation)
                query.AppendLine($"[T1].[UserName] ='{ EscapeSql(filter.UserName) }'  AND ");

            query.AppendLine($"T6.[UserName] = '{EscapeSql(filter.UserName)}'");

            // When any status is given, the flow row must also name the filter user as
            // UserApproval. With None, every row of the user's sequences is returned.
            if (filter.Status != ApprovalFlowStatusEnum.None)
                query.AppendLine($"AND ([T5].[UserApproval] ='{EscapeSql(filter.UserName)}')");

            // Same status grouping as in GetAll: Pending and PengingSeq match together, and a
            // higher status matches exactly.
            if (filter.Status == ApprovalFlowStatusEnum.Pending || filter.Status == ApprovalFlowStatusEnum.PengingSeq)
                query.AppendLine($"AND ([T5].[StatusId] ={(int)ApprovalFlowStatusEnum.Pending} OR [T5].[StatusId]={(int)ApprovalFlowStatusEnum.PengingSeq})");
            else if (filter.Status > ApprovalFlowStatusEnum.PengingSeq)
                query.AppendLine($"AND [T5].[StatusId] ={(int)filter.Status} ");

            if (!string.IsNullOrEmpty(filter.PrjCode))
                query.AppendLine($"AND T0.[PrjCode] = '{EscapeSql(filter.PrjCode)}'");

            // Same three mutually exclusive date cases as in GetAll, with DateTime.MinValue
            // meaning unset.
            if (filter.StartDate > DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) BETWEEN ('{filter.StartDate.ToString("yyyy-MM-dd")}') AND ('{filter.EndDate.ToString("yyyy-MM-dd")}')");

            if (filter.StartDate > DateTime.MinValue && filter.EndDate == DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) >= '{filter.StartDate.ToString("yyyy-MM-dd")}'");

            if (filter.StartDate == DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                query.AppendLine($"AND CAST(T5.[DateAdd] AS DATE) <= '{filter.EndDate.ToString("yyyy-MM-dd")}'");

            var replaceTypes = ReplaceTypesQuery();
            var format = SqlFormat.FunctionsFormat(SqlFormat.FormatQuery(query.ToString()), replaceTypes);

            return Connection.Instance.SqlServerQuery(format);
        }


        /// <summary>
        /// Calls the single-flow overload for each flow and concatenates the results in input
        /// order. Flows with no earlier pending sequence add nothing, and an empty input returns an
        /// empty list.
        /// </summary>
        public static List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            var previousSequences = new List<ApprovalFlow>();
            foreach (ApprovalFlow approvalFlow in approvalFlows)
            {
                List<ApprovalFlow> flow = GetPreviousSequencePending(approvalFlow);
                if (!flow.IsEmpty())
                    previousSequences.AddRange(flow);
            }

            return previousSequences;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal. For example,
        /// a'b becomes a''b. A null value gives null, which string interpolation writes as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds a new list on every call, so callers get their own copy of the pairs.
        /// </summary>
        private List<KeyValuePair<string, string>> ReplaceTypesQuery()
        {
            var replaceTypes = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("ISNULL", "IFNULL"),
                new KeyValuePair<string, string>("INT", "INTEGER"),
                new KeyValuePair<string, string>("BIT", "TINYINT")
            };

            return replaceTypes;
        }
        /// <summary>
        /// Loads the flow rows of the same company, document, line, pattern and place whose SeqId
        /// is below flow.SeqId and whose status is Pending or PengingSeq. For example, a flow with
        /// SeqId 3 is compared with rows that have SeqId 1 or 2.
        /// </summary>
        public static List<ApprovalFlow> GetPreviousSequencePending(ApprovalFlow flow)
        {
            //Retornar as sequências anteriores
            var approvalFlow = Factory.DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(approvalFlow, true, "T0");
            var whereStatus = new WhereCollection();

            // The equality parameters and the SeqId LessThan parameter form one group, and its
            // Relation is set to Or further down.
            var orCollection = new WhereCollection();
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.CompanyId], flow.CompanyId));
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId], flow.DocId));
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocLineId], flow.DocLineId));
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PatternId], flow.PatternId));
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], flow.PlaceId));
            orCollection.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SeqId], eCondition.LessThan, flow.SeqId));
            // The two status values form a second group. Each of its parameters gets the Or
            // relationship, so either pending status qualifies.
            whereStatus.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], (int)ApprovalFlowStatusEnum.Pending));
            whereStatus.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], (int)ApprovalFlowStatusEnum.PengingSeq));
            orCollection.Relation = eRelationship.Or;
            whereStatus.ForEach(c => c.Relationship = eRelationship.Or);
            query.Wheres.Add(orCollection);
            query.Wheres.Add(whereStatus);

            // FillCollection turns the result rows into ApprovalFlow objects.
            var approvalFlows = approvalFlow.FillCollection<ApprovalFlow>(query);
            return approvalFlows;
        }
    }
}

/*
 * Builds and runs the query that lists open purchase-request lines for quotation work, and closes
 * purchase requests, or single lines of them, in SAP Business One once a quotation uses them.
 * Reading goes through the Obberel table-query model: GetRequestQuerySbo assembles a joined,
 * filtered query. GetRequestQuerySboList wraps that query as a subquery and maps the rows to
 * RequestPurchaseLineSbo. Writing goes through the injected ISboDiRepository on SAPbobsCOM
 * documents. The closing methods flatten a quotation's items, group them by request DocEntry and
 * raise the start, progress and end events around the work.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Document = Obberel.DI.B1.Documents.Document;

using Line = Obberel.DI.B1.Documents.Line;
using ContractOne.Common.Helpers;
using ContractOne.DI.Supply;
using static SAPbobsCOM.Config;
using ContractOne.Common;

using ContractOne.Common.Localizations;
using static ContractOne.Common.Localizations.LanguageExtension;


namespace ContractOne.DI.Supply
{
    public class RequestPurchaseLineSboService: IRequestPurchaseLineSboService
    {
        /// <summary>
        /// Turns a running item index and a total item count into the percentage that is sent with
        /// OnProcessDoc while lines are being closed.
        /// </summary>
        private IPercentageCalculator _percCalculator;
        /// <summary>
        /// Loads, checks, types, closes and updates SAPbobsCOM purchase-request objects; every
        /// write to SAP in this class goes through it.
        /// </summary>
        private ISboDiRepository _sboRepository;
        /// <summary>
        /// Subscribers get progress updates from this event; the three events are raised only
        /// through the SetOn... methods at the end of the class.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        public RequestPurchaseLineSboService(ISboDiRepository sboRepository, IPercentageCalculator percCalculator)
        {
            _sboRepository = sboRepository;
            _percCalculator = percCalculator;
        }

        /// <summary>
        /// Finds one purchase-request line by filtering on both DocEntry and LineNum. It throws a
        /// localized exception when no row matches, so callers never receive null for a missing
        /// line.
        /// </summary>
        public Line GetByKey(string companyDb, int docEntry, int lineNum)
        {
            Line line = new Line(companyDb, Obberel.DI.B1.Documents.eDocumentObjectType.oPurchaseRequest);
            TableQuery query = new TableQuery(line, false);
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.DocEntry], docEntry));
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.LineNum], lineNum));

            List<Line> lines = line.FillCollection<Line>(query);
            if (!lines.Any())
                throw new Exception(i18n("Linha Nº[{0}] da solicitação Nº [{1}] não encontrada.", lineNum, docEntry));

            // The two filters together are expected to match one line, so taking the first row is
            // enough.
            return lines.FirstOrDefault();
        }

        /// <summary>
        /// Runs the query built by GetRequestQuerySbo as an inner query aliased REQUEST_LINE, and
        /// selects every RequestPurchaseLineSbo column from it. The outer column names therefore
        /// have to match the aliases given to the inner fields, such as DocId, LineId and
        /// UndtUserName. FillCollection then maps each row to an object.
        /// </summary>
        public List<RequestPurchaseLineSbo> GetRequestQuerySboList(RequestPurchaseFilter filter)
        {
            var requestLines = DBContractOne.CreateObject<RequestPurchaseLineSbo>();

            var query = new TableQuery();
            TableQuery inter = GetRequestQuerySbo(filter);

            query.Fields.AddRange(requestLines.Collumns);
            query.InternalQuery.Add(inter);
            query.Alias = "REQUEST_LINE";

            System.Data.DataTable result = requestLines.GetData(query);
            return requestLines.FillCollection<RequestPurchaseLineSbo>(result.Rows);
        }

        /// <summary>
        /// Builds the inner query over open purchase-request lines. It starts from the header table
        /// T0 and joins line, item, item group, project, company, project user, quotation item and
        /// warehouse. The RequireProjectOnQuotation setting decides whether a project and its user
        /// are mandatory. Optional filter values add further conditions only when they are set.
        /// </summary>
        private TableQuery GetRequestQuerySbo(RequestPurchaseFilter filter)
        {
            Setting setting = Setting.GetSetting();
            bool requireProject = setting.RequireProjectOnQuotation;

            var requestLines = DBContractOne.CreateObject<RequestPurchaseLineSbo>();
            Document purchase = new Document(filter.CompanyDb, eDocumentObjectType.oPurchaseRequest);
            Line line = new Line(filter.CompanyDb, eDocumentObjectType.oPurchaseRequest);
            ProjectCode project = new ProjectCode(filter.CompanyDb);
            Item item = new Item(filter.CompanyDb);
            ItemGroup purchaseGroup = new ItemGroup(filter.CompanyDb);

            CompanySource companySource = DBContractOne.CreateObject<CompanySource>();
            UndertakingUser undertakingUser = DBContractOne.CreateObject<UndertakingUser>();
            QuotationLineItens purchaseInQuotation = DBContractOne.CreateObject<QuotationLineItens>();

            Obberel.DI.B1.Warehouses.Warehouse warehouse = new Obberel.DI.B1.Warehouses.Warehouse(filter.CompanyDb);

            // Each table gets a fixed alias. The raw SQL fields built below use header.Alias and
            // lineTable.Alias in their text, so those aliases must stay in step with the columns
            // they reference.
            TableQuery header = new TableQuery(purchase, false, "T0");
            TableQuery lineTable = new TableQuery(line, false, "T1");
            TableQuery itemTable = new TableQuery(item, false, "T2");
            TableQuery itemGroup = new TableQuery(purchaseGroup, false, "T3");
            TableQuery projectTable = new TableQuery(project, false, "T4");
            TableQuery companyTable = new TableQuery(companySource, false, "T5");
            TableQuery undUserTable = new TableQuery(undertakingUser, false, "T6");
            TableQuery PurchaseInQuotationTable = new TableQuery(purchaseInQuotation, false, "T7");
            TableQuery warehouseTable = new TableQuery(warehouse, false, "T8");

            TableAdapterField measureUnitField = GetMeasureUnitField(lineTable.Alias);
            TableAdapterField existInQuotationField = GetExistInQuotationField(header.Alias, filter.QuotationId);

            header.Fields.Add(purchase.Collumns[Document.FieldsName.ObjType]);
            // DocId takes the header DocEntry, and LineId on the next field takes the line
            // DocEntry; LineNum is what tells lines of the same request apart.
            header.Fields.Add(purchase.Collumns[Document.FieldsName.DocEntry], header.Alias, RequestPurchaseLineSbo.FieldsName.DocId);
            header.Fields.Add(purchase.Collumns[Document.FieldsName.DocNum]);
            header.Fields.Add(line.Collumns[Line.FieldsName.DocEntry], lineTable.Alias, RequestPurchaseLineSbo.FieldsName.LineId);
            header.Fields.Add(line.Collumns[Line.FieldsName.LineNum]);
            header.Fields.Add(companySource.Collumns[CompanySource.FieldsName.Id], companyTable.Alias, RequestPurchaseLineSbo.FieldsName.CompanyId);
            header.Fields.Add(companySource.Collumns[CompanySource.FieldsName.CompanyName]);
            // PQTReqDate is not among the line's predefined columns, so it is declared here as a
            // DateTime field, read from T1 and exposed as RequireDate.
            header.Fields.Add(new TableAdapterField("PQTReqDate", null, DbType.DateTime), lineTable.Alias, RequestPurchaseLineSbo.FieldsName.RequireDate);
            header.Fields.Add(line.Collumns[Line.FieldsName.ItemCode]);
            header.Fields.Add(line.Collumns[Line.FieldsName.Dscription], lineTable.Alias, RequestPurchaseLineSbo.FieldsName.ItemName);
            header.Fields.Add(line.Collumns[Line.FieldsName.Quantity]);
            header.Fields.Add(purchaseGroup.Collumns["ItmsGrpNam"]);
            header.Fields.Add(line.Collumns[Line.FieldsName.FreeTxt], lineTable.Alias, RequestPurchaseLineSbo.FieldsName.FreeTxt);
            header.Fields.Add(line.Collumns[Line.FieldsName.OcrCode]);
            header.Fields.Add(line.Collumns[Line.FieldsName.OcrCode2]);
            header.Fields.Add(line.Collumns[Line.FieldsName.OcrCode3]);
            header.Fields.Add(line.Collumns[Line.FieldsName.OcrCode4]);
            header.Fields.Add(line.Collumns[Line.FieldsName.OcrCode5]);
            header.Fields.Add(line.Collumns[Line.FieldsName.Project]);
            header.Fields.Add(project.Collumns[ProjectCode.FieldsName.PrjName]);
            header.Fields.Add(line.Collumns[Line.FieldsName.WhsCode]);
            header.Fields.Add(warehouse.Collumns[Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsName]);

            // When a project is not required, the user table is never joined. A literal '' query
            // column named UndtUserName is selected instead, so the result still has the column
            // that RequestPurchaseLineSbo expects.
            if (requireProject)
                header.Fields.Add(undertakingUser.Collumns[UndertakingUser.FieldsName.UserName], undUserTable.Alias, RequestPurchaseLineSbo.FieldsName.UndtUserName);
            else
                header.Fields.Add(new TableAdapterField(RequestPurchaseLineSbo.FieldsName.UndtUserName, null, DbType.String)
                {
                    FieldType = eFieldType.QueryColumn,
                    Value = "''"
                });


            header.Fields.Add(purchase.Collumns[Document.FieldsName.Requester]);
            header.Fields.Add(purchase.Collumns[Document.FieldsName.ReqName]);
            header.Fields.Add(measureUnitField);
            header.Fields.Add(existInQuotationField);

            // Attaches each line to its request header by DocEntry; the joins below then hang off
            // the line or the header.
            header.Joins.Add(
                new Join(lineTable,
                         new WhereCollection(new QueryParam(purchase.Collumns[Document.FieldsName.DocEntry])
                         {
                             Value1Column = new QueryParam(line.Collumns[Line.FieldsName.DocEntry])
                         })
                    )
            );

            header.Joins.Add(
                new Join(itemTable,
                         new WhereCollection(new QueryParam(line.Collumns[Line.FieldsName.ItemCode])
                         {
                             Value1Column = new QueryParam(item.Collumns[Item.FieldsName.ItemCode])
                         })
                    )
            );

            header.Joins.Add(
                new Join(itemGroup,
                         new WhereCollection(new QueryParam(item.Collumns[Item.FieldsName.ItmsGrpCod])
                         {
                             Value1Column = new QueryParam(purchaseGroup.Collumns["ItmsGrpCod"])
                         })
                    )
            );

            // With RequireProjectOnQuotation the project join is Inner, so lines whose project has
            // no matching project row are dropped. Otherwise it is Left and such lines are kept
            // with an empty project name.
            header.Joins.Add(
                new Join(projectTable,
                         new WhereCollection(new QueryParam(line.Collumns[Line.FieldsName.Project])
                         {
                             Value1Column = new QueryParam(project.Collumns[ProjectCode.FieldsName.PrjCode])
                         })
                    )
                { RelationShip = requireProject ? eJoinRelationShip.Inner : eJoinRelationShip.Left }
            );

            // In a multi-branch company the company row is matched on the header's BPLId through
            // an inner join. Otherwise a Left join is used with the Is condition on BPLId, so
            // lines are still returned when no company row matches.
            if (Setting.IsMultiBranch())
            {
                header.Joins.Add(
                                new Join(companyTable,
                                         new WhereCollection(new QueryParam(purchase.Collumns[Document.FieldsName.BPLId])
                                         {
                                             Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                                         })
                                    )
                    );
            }
            else
            {
                header.Joins.Add(
                                new Join(companyTable,
                                         new WhereCollection(new QueryParam(purchase.Collumns[Document.FieldsName.BPLId], eCondition.Is)
                                         {
                                             Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                                         })
                                    )
                    { RelationShip = eJoinRelationShip.Left }
                    );
            }

            // The user join exists only when projects are required. This is also why the UserName
            // filter further down is applied only in that case.
            if (requireProject)
            {
                header.Joins.Add(
                    new Join(undUserTable,
                         new WhereCollection(new QueryParam(line.Collumns[Line.FieldsName.Project])
                         {
                             Value1Column = new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.PrjCode])
                         })
                    )
                { RelationShip = requireProject ? eJoinRelationShip.Inner : eJoinRelationShip.Left }
                );
            }

            // Left-joins the quotation items that point at this exact request line. The match
            // needs all three of DocEntry, LineNum and ObjType, so an item on another line of the
            // same request does not match.
            header.Joins.Add(
                new Join(PurchaseInQuotationTable,
                         new WhereCollection(new QueryParam(purchase.Collumns[Document.FieldsName.DocEntry])
                         {
                             Value1Column = new QueryParam(purchaseInQuotation.Collumns[QuotationLineItens.FieldsName.DocEntry])
                         },
                         new QueryParam(line.Collumns[Line.FieldsName.LineNum])
                         {
                             Value1Column = new QueryParam(purchaseInQuotation.Collumns[QuotationLineItens.FieldsName.LineNum])
                         },
                         new QueryParam(purchase.Collumns[Document.FieldsName.ObjType])
                        {
                            Value1Column = new QueryParam(purchaseInQuotation.Collumns[QuotationLineItens.FieldsName.ObjType])
                        }
                        )
                    )
            { RelationShip = eJoinRelationShip.Left }
            );

            header.Joins.Add(
                new Join(warehouseTable,
                         new WhereCollection(new QueryParam(line.Collumns[Line.FieldsName.WhsCode])
                         {
                             Value1Column = new QueryParam(warehouse.Collumns[Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsCode])
                         })
                    )
                { RelationShip = eJoinRelationShip.Left }
                );

            // Only lines whose LineStatus equals "O" are listed; closed lines never appear.
            header.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.LineStatus], "O")); //Documento aberto

            // Both conditions test the quotation item Id and are combined with Or, so a row passes
            // when either one holds. Rows left unmatched by the Left join above are checked
            // against the Is branch.
            header.Wheres.Add(
                new WhereCollection(
                    new QueryParam(purchaseInQuotation.Collumns[QuotationLineItens.FieldsName.Id], eCondition.Is),
                    new QueryParam(purchaseInQuotation.Collumns[QuotationLineItens.FieldsName.Id], eCondition.More, decimal.Zero) { Relationship = eRelationship.Or }
                    )
                );

            if (!string.IsNullOrEmpty(filter.UserName) && requireProject)
                header.Where.Add(new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.UserName], filter.UserName));

            if (filter.GroupId > 0)
                header.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItmsGrpCod], filter.GroupId));

            // The company filter is added only when CompanyId is nonzero, and it uses the More
            // condition against the given id, not equality.
            if (!decimal.Zero.Equals(filter.CompanyId))
                header.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], Obberel.DI.eCondition.More, filter.CompanyId));

            // The project and requester filters follow the same pattern: they are skipped on null
            // or empty text and otherwise compared with the More condition.
            if (!string.IsNullOrEmpty(filter.ProjectCode))
                header.Where.Add(new QueryParam(project.Collumns[ProjectCode.FieldsName.PrjCode], Obberel.DI.eCondition.More, filter.ProjectCode));

            if (!string.IsNullOrEmpty(filter.RequesterId))
                header.Where.Add(new QueryParam(purchase.Collumns[Document.FieldsName.Requester], Obberel.DI.eCondition.More, filter.RequesterId));

            // The description is tested against both ItemCode and Dscription. Every parameter in
            // the group is set to Or and the group goes into Wheres as a separate set, so a line
            // passes if either column matches.
            if (!string.IsNullOrEmpty(filter.Description))
            {
                WhereCollection descriptionFilter = new WhereCollection();
                descriptionFilter.Add(new QueryParam(line.Collumns[Line.FieldsName.ItemCode], Obberel.DI.eCondition.Like, filter.Description));
                descriptionFilter.Add(new QueryParam(line.Collumns[Line.FieldsName.Dscription], Obberel.DI.eCondition.Like, filter.Description));
                descriptionFilter.ForEach(c => c.Relationship = eRelationship.Or);

                header.Wheres.Add(descriptionFilter);
            }

            return header;
        }

        /// <summary>
        /// Produces the measure-unit column as a CASE expression on the line table. When UomCode is
        /// 'Manual' the free-text unitMsr is returned, and otherwise the UomCode itself. For
        /// example, UomCode 'Manual' with unitMsr 'Box' yields 'Box', while UomCode 'KG' yields
        /// 'KG'.
        /// </summary>
        private TableAdapterField GetMeasureUnitField(string tbAlias)
        {
            string measureField = $@"CASE [{tbAlias}].[UomCode]
		                    WHEN 'Manual' THEN [{tbAlias}].[unitMsr]
		                    ELSE [{tbAlias}].[UomCode]
	                       END";

            // SqlFormat.FormatQuery turns the bracketed SQL into the text the query engine uses.
            // The result is then stored as a QueryColumn so the expression is selected as it
            // stands.
            string query = SqlFormat.FormatQuery(measureField);
            TableAdapterField query_field = new TableAdapterField(RequestPurchaseLineSbo.FieldsName.MeasureUnitId, RequestPurchaseLineSbo.FieldsDescription.MeasureUnitId, DbType.String)
            {
                FieldType = eFieldType.QueryColumn,
                Value = query
            };

            return query_field;
        }

        /// <summary>
        /// Returns a 0/1 column that shows whether the request document already appears in any
        /// quotation other than quotationId. The subquery matches on DocEntry only, not on the
        /// line. For example, with quotationId 5 and request 12 present only in quotation 5 the
        /// value is 0; if request 12 is also in quotation 3 it is 1.
        /// </summary>
        private TableAdapterField GetExistInQuotationField(string purchaseAlias, int quotationId)
        {
            string existInQuotation = 
            $@"(SELECT CASE
                                    WHEN COUNT(*) > 0 THEN 1
                                    ELSE 0
                                  END
                           FROM [IV_C1_Quotation] QUOTATION
                           INNER JOIN [IV_C1_QuotationLine] QUOTATION_LINE ON QUOTATION.[Id] = QUOTATION_LINE.[QuotationId]
                           INNER JOIN [IV_C1_QuotationLineItens] ITEM ON QUOTATION_LINE.[Id] = ITEM.[QuotationLineId]
                           WHERE ITEM.[DocEntry] = {purchaseAlias}.[DocEntry]
                           AND QUOTATION.[Id] != {quotationId})";

            string query = SqlFormat.FormatQuery(existInQuotation);
            TableAdapterField query_field = new TableAdapterField(RequestPurchaseLineSbo.FieldsName.ExistInQuotation, RequestPurchaseLineSbo.FieldsDescription.ExistInQuotation, DbType.Int32)
            {
                FieldType = eFieldType.QueryColumn,
                Value = query
            };
            return query_field;
        }

        /// <summary>
        /// Gathers every item of every quotation line into one list, then closes whole
        /// purchase-request documents through the private overload.
        /// </summary>
        public void ClosePurchaseRequest(Quotation quotation)
        {
            List<QuotationLineItens> lineItems = new List<QuotationLineItens>();
            foreach (QuotationLine quotationLine in quotation.Lines)
                lineItems.AddRange(quotationLine.Itens);

            ClosePurchaseRequest(lineItems);
        }

        /// <summary>
        /// Closes each distinct request document referenced by the items: the items are grouped by
        /// DocEntry, so a document with several items is handled once. Documents that fail to load
        /// or are already closed are skipped. Only the start and end events are raised here, with
        /// no per-document progress.
        /// </summary>
        private void ClosePurchaseRequest(List<QuotationLineItens> quotationLineItens)
        {
            SetOnStartProcessDoc(i18n("Atualizando documento no SAP..."));

            int qtdDocs = quotationLineItens.Count();
            int docIndex = 0;

            foreach (var groupLineItens in quotationLineItens.GroupBy(c => c.DocEntry))
            {
                QuotationLineItens lineItem = groupLineItens.FirstOrDefault();
                int docEntry = lineItem.DocEntry;

                SAPbobsCOM.Documents? businessObject = _sboRepository.GetByKey(SAPbobsCOM.BoObjectTypes.oPurchaseRequest, docEntry);
                if (businessObject != null && !_sboRepository.IsClosed(businessObject))
                {
                    // The message text passed to Close is what the repository reports if closing
                    // the document fails.
                    _sboRepository.Close(businessObject, "Erro ao fechar documento no SAP.");
                }

                docIndex += groupLineItens.Count();
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Flattens the quotation's items the same way as ClosePurchaseRequest, but closes only the
        /// matching lines, so other lines of the same request stay open.
        /// </summary>
        public void CloseLinesOfPurchaseRequest(Quotation quotation, string companyDb)
        {
            List<QuotationLineItens> lineItems = new List<QuotationLineItens>();
            foreach (QuotationLine quotationLine in quotation.Lines)
                lineItems.AddRange(quotationLine.Itens);

            CloseLinesOfPurchaseRequest(lineItems, companyDb);
        }

        /// <summary>
        /// Processes one request document per DocEntry group. The index still moves forward by the
        /// group size for skipped documents, so the percentages keep matching qtdDocs, the total
        /// item count. For example, with 3 items on request 10 and 2 on request 11, qtdDocs is 5,
        /// and request 11's progress runs from 4/5 to 5/5 whether or not request 10 was processed.
        /// </summary>
        private void CloseLinesOfPurchaseRequest(List<QuotationLineItens> quotationLineItens, string companyDb)
        {
            SetOnStartProcessDoc(i18n("Atualizando documento no SAP..."));

            int qtdDocs = quotationLineItens.Count();
            int docIndex = 0;

            foreach (var groupLineItens in quotationLineItens.GroupBy(c => c.DocEntry))
            {
                QuotationLineItens lineItem = groupLineItens.FirstOrDefault();
                int docEntry = lineItem.DocEntry;

                SAPbobsCOM.Documents? businessObject = _sboRepository.GetByKey(SAPbobsCOM.BoObjectTypes.oPurchaseRequest, docEntry);

                Document document = new Obberel.DI.B1.Documents.Document(companyDb, eDocumentObjectType.oPurchaseRequest);
                bool found = document.GetByKey(docEntry);

                // Lines are closed only when the DI object loads, is still open, and the same
                // document is also found through Obberel. The Obberel line count drives the loop
                // in CloseLinesSbo.
                if (businessObject != null && !_sboRepository.IsClosed(businessObject) && found)
                {
                    // Loads the Obberel line collection, whose count sets the number of positions
                    // CloseLinesSbo scans.
                    document.FillLines(false);

                    docIndex = CloseLinesOfPurchaseRequest(document, businessObject, groupLineItens, qtdDocs, docIndex);
                }
                else
                    docIndex += groupLineItens.Count();
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Closes the lines for one request document and returns the advanced item index for the
        /// caller's next group. The document type is set and saved first. Each item's line is then
        /// marked in memory, and a single Update at the end writes every line change for the
        /// document.
        /// </summary>
        private int CloseLinesOfPurchaseRequest(Document document, SAPbobsCOM.Documents businessObject, IGrouping<int, QuotationLineItens> quotationLineItens, int qtdDocs, int docIndex)
        {
            SetTypeDocSbo(businessObject);

            foreach (QuotationLineItens item in quotationLineItens)
            {
                // Incremented before the attempt, so a failed item still counts towards progress.
                docIndex++;

                // A failure on one item is written to that item's history with the exception
                // message, and the loop goes on with the other items and the final Update.
                try
                {
                    CloseLinesSbo(document, businessObject, item);
                }
                catch (Exception ex) 
                {
                    QuotationLineItemHist.AddHist(item, i18n("Não foi possível fechar linha da solicitação de compra SAP. {0}", ex.Message));
                }

                // Reports the percentage after each item, computed from the running index over the
                // total item count of every document in the call.
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(docIndex, qtdDocs));
            }
            _sboRepository.Update(businessObject, "Erro ao atualizar documento no SAP.");
            return docIndex;
        }

        private void CloseLinesSbo(Document document, SAPbobsCOM.Documents businessObject, QuotationLineItens lineItem)
        {
            // The loop bound comes from the Obberel copy of the document while the positions index
            // the DI lines. Both are assumed to hold the lines in the same order.
            for (int i = 0; i < document.Lines.Count; i++)
            {
                businessObject.Lines.SetCurrentLine(i);
                SAPbobsCOM.Document_Lines busObjLine = businessObject.Lines;

                // Stops at the first line whose DocEntry and LineNum match the item. A matching
                // line that is already closed is left unchanged. If no line matches, the document
                // is not touched for this item.
                if (IsLineFound(busObjLine, lineItem))
                {
                    if (IsStatusOpen(busObjLine))
                    {
                        // Before closing the line, the quotation item's Id is stored in the line's
                        // user field named by Prefix.UserFieldName, which links the closed line
                        // back to the item that consumed it.
                        busObjLine.UserFields.Fields.Item(Prefix.UserFieldName(Sbo.QueryUserService.UserFieldsName.QuotationLineItem)).Value = lineItem.Id;

                        busObjLine.LineStatus = SAPbobsCOM.BoStatus.bost_Close;
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// A request line belongs to a quotation item only when both DocEntry and LineNum are
        /// equal.
        /// </summary>
        private bool IsLineFound(SAPbobsCOM.Document_Lines busObjLine, QuotationLineItens lineItem)
        {
            return lineItem.DocEntry.Equals(busObjLine.DocEntry) &&
                   lineItem.LineNum.Equals(busObjLine.LineNum);
        }

        private bool IsStatusOpen(SAPbobsCOM.Document_Lines busObjLine) => SAPbobsCOM.BoStatus.bost_Open.Equals(busObjLine.LineStatus);
        
        /// <summary>
        /// Combines the match and the open-status test in one check.
        /// </summary>
        private bool ShouldCloseLine(SAPbobsCOM.Document_Lines busObjLine, QuotationLineItens lineItem)
        {
            return IsLineFound(busObjLine, lineItem) && IsStatusOpen(busObjLine);
        }

        /// <summary>
        /// Marks the DI document with the DocumentBase type through the repository and saves it
        /// right away, before any line is changed.
        /// </summary>
        private void SetTypeDocSbo(SAPbobsCOM.Documents documentSbo)
        {
            _sboRepository.SetType(documentSbo, DocumentSboTypeEnum.DocumentBase);
            _sboRepository.Update(documentSbo, "Erro ao atualizar documento no SAP.");
        }

        /// <summary>
        /// Starts the progress display at 0 with the given text; the event is raised only when it
        /// has subscribers.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
        }

        /// <summary>
        /// Ends the progress display at 100.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
        }

        /// <summary>
        /// Sends the given percentage with an empty description; with no subscribers nothing
        /// happens.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
        }
    }
}

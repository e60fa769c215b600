/*
 * Builds the down-payment queries for contracts: a filtered list for screens and approvals,
 * pending approval sequences by user, approved or provisioned totals, checks for cancelled
 * documents or pending and approved down payments, and raw SQL fragments for down-payment
 * balances. Most methods create entity objects through DBContractOne, wrap them in aliased
 * TableQuery objects (T0 for the main table, T1/T2 for joined tables), add joins and Where
 * conditions, and then fill a DataTable or a typed collection. GetByFilter calls GetDownPayFields
 * and GetContractDownPaymentAppSeqByUserName. The SQL-string helpers share
 * BuildForeignCurrencyAwareExpression, which reads foreign-currency columns whenever the
 * document's DocTotalFC is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;

namespace ContractOne.DI.Contracts
{
    public class ContractDownPaymentQueryService
    {
        /// <summary>
        /// Returns the contract columns (card, the five OcrCode dimensions and company) that
        /// GetByFilter adds to its select list. Fields are cleared first so only these eight
        /// remain, and each column is taken from a query aliased T1, the same alias GetByFilter
        /// gives its joined contract query.
        /// </summary>
        public static TableAdapterFieldCollection GetDownPayFields()
        {
            Contract myContract = DBContractOne.CreateObject<Contract>();
            ContractDownPayment contractDownPayment = DBContractOne.CreateObject<ContractDownPayment>();

            var downPaymentQuery = new TableQuery(myContract, false, "T1");
            downPaymentQuery.Fields.Clear();
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.CardName]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.CardCode]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.OcrCode]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.OcrCode2]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.OcrCode3]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.OcrCode4]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.OcrCode5]);
            downPaymentQuery.Fields.Add(myContract.Collumns[Contract.FieldsName.CompanyId]);

            return downPaymentQuery.Fields;
        }

        /// <summary>
        /// Returns down payments (T0) joined to their contract (T1) on ContractId = contract Id,
        /// narrowed by each filter value that is set, with the newest Id first. A StatusId of None,
        /// a ContractId or CompanyId of zero or less, and an empty PrjCode or search value each
        /// leave their condition out.
        /// </summary>
        public static DataTable GetByFilter(FiltersContractApproval filter, string userName)
        {
            ContractDownPayment contractDownPayment = DBContractOne.CreateObject<ContractDownPayment>();
            TableQuery query = new TableQuery(contractDownPayment, true, "T0");

            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery contractQuery = new TableQuery(contract, false, "T1");

            query.Fields.AddRange(GetDownPayFields());

            QueryParam relationshipDownPaymentContract = new QueryParam(
                contractDownPayment.Collumns[ContractDownPayment.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            };

            query.Joins.Add(new Join(contractQuery, new WhereCollection(relationshipDownPaymentContract)));

            // Classification access is restricted only when both flags are on; either one alone
            // adds no join.
            if (filter.RestrictApprovalByClassification && filter.RestrictDownPaymentByClassification)
            {
                filter.ClassificationService.AddJoinRestrictAccessByClassification(query, contract, userName);
            }

            if (filter.StatusId != (int)ContractStatusEnum.None)
            {
                query.Where.Add(new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.StatusId],
                    eCondition.Equals,
                    filter.StatusId));
            }

            if (filter.ContractId > 0m)
            {
                query.Where.Add(new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.ContractId],
                    eCondition.Equals,
                    filter.ContractId));
            }

            if (filter.CompanyId > 0m)
            {
                query.Where.Add(new QueryParam(
                    contract.Collumns[Contract.FieldsName.CompanyId],
                    eCondition.Equals,
                    filter.CompanyId));
            }

            if (!string.IsNullOrEmpty(filter.PrjCode))
            {
                query.Where.Add(new QueryParam(
                    contract.Collumns[Contract.FieldsName.ProjectId],
                    eCondition.Equals,
                    filter.PrjCode));
            }

            // The three LikeWith conditions are joined to each other by Or and the group is joined
            // to the rest by And. For example, "ABC" matches a row whose card code, card name or
            // down-payment comments match it.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                WhereCollection serchValueWhereCollection = new WhereCollection();
                serchValueWhereCollection.Relation = eRelationship.And;
                serchValueWhereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.LikeWith, filter.SerchValue));
                serchValueWhereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.LikeWith, filter.SerchValue));
                serchValueWhereCollection.Add(new QueryParam(contractDownPayment.Collumns[ContractDownPayment.FieldsName.Comments], eCondition.LikeWith, filter.SerchValue));
                serchValueWhereCollection.ForEach(c => c.Relationship = eRelationship.Or);

                query.Wheres.Add(serchValueWhereCollection);
            }

            if (!Verify.IsNullOrEmpty(userName))
            {
                var approvalSubstituteService = new ApprovalSubstituteService();
                // The codes returned for this user at the DownPayment approval place are the
                // values matched against the sequence user names in
                // GetContractDownPaymentAppSeqByUserName.
                var userCodes = approvalSubstituteService.GetUserApprovalCodes(ApprovalPlaceEnum.DownPayment, userName);

                var approvationSequences = GetContractDownPaymentAppSeqByUserName(userCodes);
                var ids = approvationSequences.Select(c => c.ContractDownPaymentId).ToList();
                // The approver restriction applies only when listing pending approvals; a user with
                // no pending sequence lists none.
                if (filter.StatusId == (int)ContractStatusEnum.PendingApproval)
                {
                    var whereCollection = new WhereCollection();
                    whereCollection.Add(new QueryParam(
                        contractDownPayment.Collumns[ContractDownPayment.FieldsName.Id],
                        eCondition.IsIn,
                        ids));
                    query.Wheres.Add(whereCollection);
                }
            }

            // Sorting by Id descending lists the most recently created down payments first.
            query.OrderBy.Add(new OrderBy(new QueryParam(contractDownPayment.Collumns[ContractDownPayment.FieldsName.Id]), eOrder.Descending));

            return contractDownPayment.GetData(query);
        }

        /// <summary>
        /// Returns the down-payment approval sequence rows (T0) that are pending approval and whose
        /// approval sequence (T1) has a user (T2) whose UserName is in the given list. A sequence
        /// row can come back once for each matching user row, and the IsIn filter in GetByFilter
        /// accepts such repeats.
        /// </summary>
        public static List<ContractDownPaymentApprovalSequence> GetContractDownPaymentAppSeqByUserName(List<string> userNames)
        {
            ContractDownPaymentApprovalSequence contractDownPaymentSequence = DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            ApprovalSequence approvalSequence = DBContractOne.CreateObject<ApprovalSequence>();
            ApprovalSequenceUser approvalSequenceUser = DBContractOne.CreateObject<ApprovalSequenceUser>();

            TableQuery sequenceQuery = new TableQuery(contractDownPaymentSequence, true, "T0");
            TableQuery rSequenceQuery = new TableQuery(approvalSequence, false, "T1");
            TableQuery rSequenceUserQuery = new TableQuery(approvalSequenceUser, false, "T2");

            // The join chain is T0.ApprovalSequenceId = T1.Id, then T1.Id = T2.SequenceId, so the
            // user filter reaches T0 through the approval sequence.
            var relationshipSequenceRSequence = new QueryParam(
                contractDownPaymentSequence.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId])
            {
                Value1Column = new QueryParam(approvalSequence.Collumns[ApprovalSequence.FieldsName.Id])
            };
            var relationshipSequenceRSequenceUser = new QueryParam(
                approvalSequence.Collumns[ApprovalSequence.FieldsName.Id])
            {
                Value1Column = new QueryParam(approvalSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.SequenceId])
            };

            sequenceQuery.Joins.Add(new Join(rSequenceQuery, new WhereCollection(relationshipSequenceRSequence)));
            sequenceQuery.Joins.Add(new Join(rSequenceUserQuery, new WhereCollection(relationshipSequenceRSequenceUser)));

            sequenceQuery.Where.Add(new QueryParam(
                approvalSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.UserName],
                eCondition.IsIn,
                userNames));

            sequenceQuery.Where.Add(new QueryParam(
                contractDownPaymentSequence.Collumns[ContractDownPaymentApprovalSequence.FieldsName.StatusId],
                ContractStatusEnum.PendingApproval));

            var contractDownPaymentApprovalSequence =
                contractDownPaymentSequence.FillCollection<ContractDownPaymentApprovalSequence>(sequenceQuery, null);

            return contractDownPaymentApprovalSequence;
        }

        /// <summary>
        /// Loads the DocTotal of a contract's down payments whose status is Approved or
        /// PaymentProvisioned. Only DocTotal is added to the select list.
        /// </summary>
        public static List<ContractDownPayment> GetAllByContract(int contractId)
        {
            ContractDownPayment contractDownPayment = DBContractOne.CreateObject<ContractDownPayment>();

            TableQuery tableQuery = new TableQuery(contractDownPayment, false);
            tableQuery.Fields.Add(contractDownPayment.Collumns[ContractDownPayment.FieldsName.DocTotal]);

            WhereCollection whereStatus = new WhereCollection(
                new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.StatusId],
                    eCondition.Equals,
                    ContractStatusEnum.Approved));
            whereStatus.Add(
                new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.StatusId],
                    eCondition.Equals,
                    ContractStatusEnum.PaymentProvisioned));
            // Setting Or on both status conditions makes the group read "Approved or
            // PaymentProvisioned". The contract filter is kept in its own collection so it
            // restricts the whole group.
            whereStatus.ForEach(x => x.Relationship = eRelationship.Or);

            WhereCollection whereClause = new WhereCollection(
                new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.ContractId],
                    eCondition.Equals,
                    contractId));

            tableQuery.Wheres.Add(whereStatus);
            tableQuery.Wheres.Add(whereClause);

            return contractDownPayment.FillCollection<ContractDownPayment>(tableQuery, null);
        }

        /// <summary>
        /// Returns true when the given down-payment document is closed and at least one closed
        /// credit-note line is based on it. The contract id picks the document type. For example, a
        /// customer contract reads oDownPayments headers and oCreditNotes lines whose BaseType
        /// equals oDownPayments. Any other contract type reads purchase down payments and purchase
        /// credit notes.
        /// </summary>
        public static bool HasDocCanceled(string companyDb, int docEntry, int contractId)
        {
            var documentType = GetDownPaymentDocObjTypeByContractType(contractId);
            var documentRowType = documentType.Equals(eDocumentObjectType.oPurchaseDownPayments)
                ? eDocumentObjectType.oPurchaseCreditNotes
                : eDocumentObjectType.oCreditNotes;

            Document document = new Document(companyDb, documentType);
            Line line = new Line(companyDb, documentRowType);

            TableQuery query = new TableQuery(document, true, "T0");
            TableQuery queryLine = new TableQuery(line, false, "T1");

            // The line's BaseEntry links to the document's DocEntry, and the BaseType condition
            // below keeps only lines drawn from this document type.
            QueryParam relationship = new QueryParam(document.Collumns[Document.FieldsName.DocEntry])
            {
                Value1Column = new QueryParam(line.Collumns[Line.FieldsName.BaseEntry])
            };

            query.Joins.Add(new Join(queryLine, new WhereCollection(relationship)));

            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocEntry], docEntry));
            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocStatus], "C"));
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.LineStatus], "C"));
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseType], (int)documentType));

            return document.FillCollection<Document>(query, null).Any();
        }

        /// <summary>
        /// Only Customer maps to the sales down-payment type; every other contract type maps to the
        /// purchase one.
        /// </summary>
        public static eDocumentObjectType GetDownPaymentDocObjTypeByContractType(ContractTypeEnum contractType)
        {
            return contractType == ContractTypeEnum.Customer
                ? eDocumentObjectType.oDownPayments
                : eDocumentObjectType.oPurchaseDownPayments;
        }

        /// <summary>
        /// Looks up the contract's type through ContractQuery and then defers to the enum overload.
        /// </summary>
        public static eDocumentObjectType GetDownPaymentDocObjTypeByContractType(int contractId)
        {
            var contractQuery = new ContractQuery();
            var contractType = contractQuery.GetContractType(contractId, true);
            return GetDownPaymentDocObjTypeByContractType(contractType);
        }

        /// <summary>
        /// Returns the SAP Business One header table name: ODPI for Customer contracts and ODPO for
        /// every other type. The name is used to build raw SQL in
        /// GetForeignCurrencyDownPaymentDocEntries.
        /// </summary>
        public static string GetDownPaymentDocumentTable(ContractTypeEnum contractType)
        {
            return contractType == ContractTypeEnum.Customer
                ? "ODPI"
                : "ODPO";
        }

        /// <summary>
        /// Returns a SQL expression for paid net minus down-payment-applied net on the given alias,
        /// with nulls counted as 0. For example, PaidNet 1000 and DpApplNet 400 give 600. The Fc
        /// columns are read instead when the document alias has a non-zero DocTotalFC.
        /// </summary>
        public static string GetDownPaymentOpenNetExpression(string drawnDpmAppliedAlias, string documentAlias)
        {
            return BuildForeignCurrencyAwareExpression(
                documentAlias,
                $"ISNULL({drawnDpmAppliedAlias}.[PaidNet], 0) - ISNULL({drawnDpmAppliedAlias}.[DpApplNet], 0)",
                $"ISNULL({drawnDpmAppliedAlias}.[PaidNetFc], 0) - ISNULL({drawnDpmAppliedAlias}.[DpApplNetF], 0)"
            );
        }

        /// <summary>
        /// Returns a SQL expression that sums PaidSum from MeasurementDownPayment for the same
        /// DocEntry, leaves out the measurement passed in, and is 0 when no row qualifies. A row is
        /// counted only if no measurement with its MeasurId has a status outside PendingApproved,
        /// Approved or PendingCorrection. For example, rows of 300 (an approved measurement), 200
        /// (a measurement in another status) and 100 (the ignored measurement) give 300.
        /// </summary>
        public static string GetDownPaymentConsumedByMeasurementsExpression(string drawnDpmAppliedAlias, int measurementIdToIgnore)
        {
            return $@"ISNULL(
	                    (SELECT SUM(MDPSUM1.[PaidSum])
	                     FROM [IV_C1_MeasurementDownPayment] AS [MDPSUM1]
                         WHERE MDPSUM1.[DocEntry] = {drawnDpmAppliedAlias}.[DocEntry]
                         AND MDPSUM1.[MeasurId] <> {measurementIdToIgnore}
                         AND NOT EXISTS (SELECT 1
                                        FROM [IV_C1_MeasurementDownPayment] AS [MDPPROV1]
                                        INNER JOIN [IV_C1_Measurement] AS [MS] ON MS.[Id] = MDPPROV1.[MeasurId]
                                        AND MS.[StatusId] NOT IN ({(int)DI.Measurements.MeasurementStatusEnum.PendingApproved},{(int)DI.Measurements.MeasurementStatusEnum.Approved},{(int)DI.Measurements.MeasurementStatusEnum.PendingCorrection})
                                        AND MDPSUM1.[MeasurId] = MDPPROV1.[MeasurId]))
	                , 0)";
        }

        /// <summary>
        /// Returns a SQL expression for the committed amount. For an open document ('O') it is
        /// DocTotal minus DpApplNet; otherwise it is the paid net minus applied net from
        /// GetDownPaymentOpenNetExpression. For example, an open document with DocTotal 1000 and
        /// DpApplNet 200 gives 800, and a closed one with PaidNet 900 gives 700. Both branches
        /// switch to the FC columns when DocTotalFC is non-zero.
        /// </summary>
        public static string GetDownPaymentCommittedExpression(string drawnDpmAppliedAlias, string documentAlias)
        {
            var documentOpenExpression = BuildForeignCurrencyAwareExpression(
                documentAlias,
                $"ISNULL({documentAlias}.[DocTotal], 0) - ISNULL({drawnDpmAppliedAlias}.[DpApplNet], 0)",
                $"ISNULL({documentAlias}.[DocTotalFC], 0) - ISNULL({drawnDpmAppliedAlias}.[DpApplNetF], 0)"
            );

            return $@"(CASE WHEN {documentAlias}.[DocStatus] = 'O'
                            THEN {documentOpenExpression}
                            ELSE {GetDownPaymentOpenNetExpression(drawnDpmAppliedAlias, documentAlias)}
                       END)";
        }

        /// <summary>
        /// Returns the distinct DocEntry values, from the given list, whose down-payment header has
        /// a non-zero DocTotalFC. The header table is chosen by contract type, and the query runs
        /// against the connection's company database.
        /// </summary>
        public static HashSet<int> GetForeignCurrencyDownPaymentDocEntries(IEnumerable<int> docEntries, ContractTypeEnum contractType)
        {
            var result = new HashSet<int>();
            var docEntryList = docEntries.Distinct().ToList();
            // An empty input returns the empty set without building or running a query, which also
            // avoids an empty IN ().
            if (!docEntryList.Any()) return result;

            var companyDbName = Connection.Instance.ConnectionParameter.CompanyDb;
            var downPaymentTable = GetDownPaymentDocumentTable(contractType);
            var queryForeautCurrency = $@"SELECT [DocEntry]
                            FROM [{companyDbName}]..[{downPaymentTable}]
                            WHERE [DocEntry] IN ({string.Join(",", docEntryList)})
                              AND ISNULL([DocTotalFC], 0) <> 0";

            // The query text goes through SqlFormat.FormatQuery, and then FunctionFormat maps
            // ISNULL to IFNULL before the query is run.
            var formattedQuery = SqlFormat.FunctionFormat(
                SqlFormat.FormatQuery(queryForeautCurrency),
                "ISNULL",
                "IFNULL"
            );

            var dtb = Connection.Instance.SqlServerQuery(formattedQuery);
            foreach (DataRow row in dtb.Rows)
            {
                result.Add(row["DocEntry"].To<int>());
            }

            return result;
        }

        /// <summary>
        /// Wraps two SQL expressions in a CASE that the database evaluates per row. The foreign
        /// expression is used when the document's DocTotalFC is non-null and non-zero; otherwise
        /// the local one is used.
        /// </summary>
        private static string BuildForeignCurrencyAwareExpression(string documentAlias, string localExpression, string foreignExpression)
        {
            return $@"(CASE WHEN ISNULL({documentAlias}.[DocTotalFC], 0) <> 0
                            THEN {foreignExpression}
                            ELSE {localExpression}
                       END)";
        }

        /// <summary>
        /// Returns true when the contract has at least one down payment with status PendingApproval
        /// or Approved. Unlike the other methods here, this one is an instance method.
        /// </summary>
        public bool ExistAnyPendingOrApproved(int contractId)
        {
            ContractDownPayment contractDownPayment = DBContractOne.CreateObject<ContractDownPayment>();
            TableQuery tableQuery = new TableQuery(contractDownPayment, false);
            tableQuery.Where.Add(new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.ContractId],
                    contractId));
            WhereCollection whereStatus = new WhereCollection(
                new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.StatusId],
                    ContractStatusEnum.PendingApproval));
            // Or is set only on the second condition, which gives "PendingApproval or Approved"
            // inside the status group; the group then narrows the ContractId condition.
            whereStatus.Add(
                new QueryParam(
                    contractDownPayment.Collumns[ContractDownPayment.FieldsName.StatusId],
                    ContractStatusEnum.Approved)
                {
                    Relationship = eRelationship.Or
                });
            tableQuery.Wheres.Add(whereStatus);

            return contractDownPayment.FillCollection<ContractDownPayment>(tableQuery, null).Any();
        }
    }
}

/*
 * Lists the measurement document attachments that the named user can act on in approval, together
 * with their approval flow rows. GetTableQuery builds a chain of TableQuery objects. Attachments
 * join documents, documents join measurements, and measurements join contracts, with optional
 * project and classification restrictions on the measurement side. Attachments also join approval
 * flows and the users of each flow's sequence, filtered by the user's approval codes. Status
 * filters apply twice: to the attachment's ApprovalStatus through GetStatusDocAttach, and to the
 * flow's StatusId. GetAll orders this query, loads it, and groups the rows through
 * DataTableFormat.GetFirstAfterGroup.
 */
using ContractOne.Common.Localizations;
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Helpers;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Approvals;
using ContractOne.DI.Measurements;
using Obberel.Framework;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using ContractOne.DI.Contracts.Services;

namespace ContractOne.DI.Contracts.Measurements.Services
{
    public class MeasurementDocumentAttachService
    {
        public static TableQuery GetTableQuery(int contractId, ApprovalFlowStatusEnum pStatusId, string pUserName, IClassificationService classificationService)
        {
            IApprovalSubstituteService userService = new ApprovalSubstituteService();

            // These codes are the list that the pattern-sequence user name must be in, at the In
            // filter further down.
            var userCodes = userService.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.MeasurementDocuments, pUserName);

            var approvalFlow = DBContractOne.CreateObject<ApprovalFlow>();

            var approvalPatternSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();

            // The aliases T3 and T4 are used by name in the raw CAST expression and in the
            // FlowId/FlowStatusId fields added later, so renaming them breaks those columns.
            var tableQueryFlow = new TableQuery(approvalFlow, parseNullToEmpyVal: false, pTableAlias: "T3");

            var tableQueryPatternSeqUser = new TableQuery(approvalPatternSeqUser, parseNullToEmpyVal: false, pTableAlias: "T4");

            var attach = DBContractOne.CreateObject<MeasurementDocumentAttach>();

            var attachTable = new TableQuery(attach, parseNullToEmpyVal: false, pTableAlias: "AT");

            var doc = DBContractOne.CreateObject<MeasurementDocument>();

            var docTable = new TableQuery(doc, parseNullToEmpyVal: true, pTableAlias: "DC");

            var typeDocument = DBContractOne.CreateObject<TypeDocument>();

            var typeDocumentTable = new TableQuery(typeDocument, parseNullToEmpyVal: true, pTableAlias: "TD");

            var measurement = DBContractOne.CreateObject<Measurement>();

            var measurementTable = new TableQuery(measurement, parseNullToEmpyVal: true, pTableAlias: "T0");

            var contract = DBContractOne.CreateObject<Contract>();

            var contractTable = new TableQuery(contract, parseNullToEmpyVal: false, pTableAlias: "T1");

            var undertakingUser = DBContractOne.CreateObject<UndertakingUser>();

            var undertakingUserTable = new TableQuery(undertakingUser, parseNullToEmpyVal: false, pTableAlias: "T2");

            var setting = Setting.GetSetting();

            // Distinct keeps measurement rows from repeating when the optional project and
            // classification joins below match more than one row.
            measurementTable.Distinct = true;
            measurementTable.Fields.AddRange(MeasurementQueryService.GetMsrFields());

            // Links each measurement to its contract through Measurement.ContractId = Contract.Id;
            // the project restriction below needs the contract's ProjectId.
            var joinNote = new Join(contractTable, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) }));

            measurementTable.Joins.Add(joinNote);

            // With this setting on, only measurements whose contract project appears in
            // UndertakingUser rows for pUserName remain.
            if (setting.RestrictContractByProject)
            {
                measurementTable.Joins.Add(new Join(undertakingUserTable, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId]) { Value1Column = new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.PrjCode]) })));
                measurementTable.Where.Add(new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.UserName], pUserName));
            }
            
            // The classification service adds its own join and conditions to measurementTable,
            // using the contract object for its columns.
            if (setting.RestrictDocMeasurementByClassification)
                classificationService.AddJoinRestrictAccessByClassification(measurementTable, contract, pUserName);

            // Nesting runs attachment → document → measurement, so every filter already placed on
            // measurementTable travels with it into the attachment query.
            var joinDoc = new Join(docTable, new WhereCollection(new QueryParam(attach.Collumns[MeasurementDocumentAttach.FieldsName.MeasurementDocumentId]) { Value1Column = new QueryParam(doc.Collumns[MeasurementDocument.FieldsName.Id]) }));

            attachTable.Joins.Add(joinDoc);

            var joinMeasurement = new Join(measurementTable, new WhereCollection(new QueryParam(doc.Collumns[MeasurementDocument.FieldsName.MeasurementId]) { Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]) }));

            docTable.Joins.Add(joinMeasurement);

            //Add campos no final

            docTable.Fields.Add(measurement.GetTableField(Measurement.FieldsName.ContractId));

            docTable.Fields.Add(measurement.GetTableField(Measurement.FieldsName.CardCode));

            docTable.Fields.Add(measurement.GetTableField(Measurement.FieldsName.CardName));
            
            attachTable.Fields.Add(attach.GetTableField(MeasurementDocumentAttach.FieldsName.Id));

            attachTable.Fields.Add(attach.GetTableField(MeasurementDocumentAttach.FieldsName.ApprovalStatus));

            // These fields are taken from docTable's field collection by name, so they are read
            // through the document join, not the attachment table.
            attachTable.Fields.Add(docTable.Fields[MeasurementDocument.FieldsName.TypeDocumentId]);

            attachTable.Fields.Add(docTable.Fields[MeasurementDocument.FieldsName.Description]);

            attachTable.Fields.Add(attach.GetTableField(MeasurementDocumentAttach.FieldsName.FileName));

            attachTable.Fields.Add(docTable.Fields[MeasurementDocument.FieldsName.MeasurementId]);

            // ContractId, CardCode and CardName were added to docTable above, so they are
            // re-declared here with alias DC to surface them in the attachment result; 30 and 100
            // are the declared lengths.
            var fieldContId = new TableAdapterField(Measurement.FieldsName.ContractId, Measurement.FieldsDescription.ContractId, DbType.Int32) { TableAlias = "DC" };
            attachTable.Fields.Add(fieldContId);

            var fieldCardCode = new TableAdapterField(Measurement.FieldsName.CardCode, Measurement.FieldsDescription.CardCode, 30) { TableAlias = "DC" };
            attachTable.Fields.Add(fieldCardCode);

            var fieldCardName = new TableAdapterField(Measurement.FieldsName.CardName, Measurement.FieldsDescription.CardName, 100) { TableAlias = "DC" };
            attachTable.Fields.Add(fieldCardName);

            // PendingSeq is computed per row: a flow with StatusId 2 yields 1 (true), and any
            // other status yields 0.
            attachTable.Fields.Add(new TableAdapterField("PendingSeq", LanguageExtension.i18n("Pend. Sequência Inferior"), DbType.Boolean) { Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery("CAST((CASE [T3].[StatusId] WHEN 2 THEN 1 ELSE 0 END) AS BIT)"), "BIT", "TINYINT"), FieldType = eFieldType.Calculated });

            attachTable.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.Id], "T3", "FlowId");

            attachTable.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], "T3", "FlowStatusId");

            attachTable.Distinct = true;

            // Attachments whose status is NoApproval are always excluded, whatever pStatusId is.
            attachTable.Where.Add(new QueryParam(attach.GetTableField(MeasurementDocumentAttach.FieldsName.ApprovalStatus), eCondition.Different, MeasurementDocumentAttachApprovalStatusEnum.NoApproval.To<int>()));

            // None means no status filter. Otherwise the flow status is mapped to an attachment
            // status; for example, Cancel maps to RejectedDocument, and only attachments with that
            // status remain.
            if (pStatusId != ApprovalFlowStatusEnum.None)
            {
                var statusDoc = GetStatusDocAttach(pStatusId);

                attachTable.Where.Add(new QueryParam(attach.GetTableField(MeasurementDocumentAttach.FieldsName.ApprovalStatus), eCondition.Equal, (int)statusDoc));
            }

            // A contractId of 0 lists every contract; the filter reads ContractId at the document
            // level, which was added to docTable above.
            if (contractId != 0)
            {
                attachTable.Where.Add(new QueryParam(doc.GetTableField(Measurement.FieldsName.ContractId), eCondition.Equal, contractId));
            }

            // The attachment Id is matched to the flow's DocId. Together with the PlaceId
            // condition at the end, this ties each flow to a measurement document attachment.
            var joinFlow = new QueryParam(attach.Collumns[MeasurementDocumentAttach.FieldsName.Id]);
            joinFlow.Value1Column = new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId]);

            attachTable.Joins.Add(new Join(tableQueryFlow, new WhereCollection(joinFlow)));

            // Joining on SequenceId and filtering by userCodes keeps only flows whose approval
            // sequence includes the user or one of the codes returned for them.
            var joinPatternSeqUser = new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId]);
            
            joinPatternSeqUser.Value1Column = new QueryParam(approvalPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId]);

            attachTable.Joins.Add(new Join(tableQueryPatternSeqUser, new WhereCollection(joinPatternSeqUser)));

            attachTable.Where.Add(new QueryParam(approvalPatternSeqUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, userCodes));

            // Any status other than None or Pending must match the flow's StatusId exactly.
            if (pStatusId != ApprovalFlowStatusEnum.None && pStatusId != ApprovalFlowStatusEnum.Pending)
                attachTable.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], pStatusId));

            else if (pStatusId == ApprovalFlowStatusEnum.Pending)
            {
                // Pending also accepts PengingSeq, so flows waiting on an earlier sequence still
                // appear; this condition goes into a separate WhereCollection added to Wheres.
                var arrStatus = new List<int> { (int)ApprovalFlowStatusEnum.Pending, (int)ApprovalFlowStatusEnum.PengingSeq };

                var wheres = new WhereCollection();

                wheres.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], eCondition.In, arrStatus));

                attachTable.Wheres.Add(wheres);
            }

            attachTable.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], (int)ApprovalPlaceEnum.MeasurementDocuments));

            return attachTable;
        }

        /// <summary>
        /// Maps a flow status to an attachment status: PengingSeq and Pending → PendingDocument,
        /// Approve → ApprovedDocument, Disaprove and Cancel → RejectedDocument. Any other value,
        /// None included, falls through to NoApproval.
        /// </summary>
        private static MeasurementDocumentAttachApprovalStatusEnum GetStatusDocAttach(ApprovalFlowStatusEnum pStatusId)
        {
            switch (pStatusId)
            {
                case ApprovalFlowStatusEnum.PengingSeq:

                case ApprovalFlowStatusEnum.Pending:

                    return MeasurementDocumentAttachApprovalStatusEnum.PendingDocument;

                case ApprovalFlowStatusEnum.Approve:

                    return MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument;

                case ApprovalFlowStatusEnum.Disaprove:

                case ApprovalFlowStatusEnum.Cancel:

                    return MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument;
            }

            return MeasurementDocumentAttachApprovalStatusEnum.NoApproval;
        }

        /// <summary>
        /// Builds the same query as GetTableQuery with identical arguments, so every restriction
        /// described there applies here too.
        /// </summary>
        public static DataTable GetAll(int contractId, ApprovalFlowStatusEnum pStatus, string pUserName, IClassificationService classificationService)
        {
            var query = GetTableQuery(contractId, pStatus, pUserName, classificationService);

            // The descending order on attachment Id is set before the data is loaded and passed to
            // the grouping step.
            query.OrderBy.Add(new OrderBy(new QueryParam(query.Fields[MeasurementDocumentAttach.FieldsName.Id]), eOrder.Descending));

            // A fresh MeasurementDocumentAttach object runs the query; the object's own values are
            // not used as filters here.
            var table = DBContractOne.CreateObject<MeasurementDocumentAttach>().GetData(query);

            // Rows are grouped by measurement Id, FlowId and FlowStatusId, the aliases declared in
            // GetTableQuery; renaming those aliases there must be matched here.
            return DataTableFormat.GetFirstAfterGroup(table, Measurement.FieldsName.Id, "FlowId", "FlowStatusId");
        }
    }
}

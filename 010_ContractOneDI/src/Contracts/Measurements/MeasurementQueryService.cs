/*
 * Builds and runs database queries over measurements and their approval data with the TableQuery,
 * Join and QueryParam builder, and returns a DataTable or a typed list. GetByFilter is the main
 * path. It joins the measurement table (alias T0) to its contract (T1), approval flow (T3) and
 * sequence users (T4), adds computed columns from GetFieldStatusApprovalDocument and GetMsrFields,
 * applies the filter values, and keeps only rows for the current user or their approval
 * substitutes. Those two helpers produce SQL or fields that resolve only inside a query using
 * those aliases. GetMeasurementAppByUserName and GetMeasurementsDataPendingCorrection are separate
 * lookups with their own joins.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements
{
    /// <summary>
    /// Keeps no state between calls: every method creates its own table objects through
    /// DBContractOne.CreateObject and builds a fresh query.
    /// </summary>
    public class MeasurementQueryService
    {
        /// <summary>
        /// filter must be non-null because its properties are read unconditionally. statusFlow None
        /// applies no flow-status condition, and a null dimensionService adds no cost-center
        /// columns.
        /// </summary>
        public static DataTable GetByFilter(FiltersContractApproval filter, string userName, ApprovalFlowStatusEnum statusFlow
            = ApprovalFlowStatusEnum.None, DimensionService dimensionService = null)
        {
            var settings = Setting.GetSetting();
            IApprovalSubstituteService substitutesService = new ApprovalSubstituteService();
            // usersApproval holds the approver codes for measurements plus userName itself. It
            // drives both the IN condition on T4 and the final choice of whether the result is
            // grouped.
            List<string> usersApproval = substitutesService.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.Measurement, userName);

            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            Contract contract = DBContractOne.CreateObject<Contract>();
            ApprovalFlow apprFlow = DBContractOne.CreateObject<ApprovalFlow>();
            ApprovalPatternSeqUser patSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();

            // Raw SQL relies on these aliases. The PendingSeq expression reads [T3], the
            // document-status subquery reads T0, and GetMsrFields builds its contract fields under
            // T1, so changing an alias here means changing those texts too.
            TableQuery qrMeasurement = new TableQuery(measurement, true, "T0");
            TableQuery qrContract = new TableQuery(contract, false, "T1");
            TableQuery qrApprFlow = new TableQuery(apprFlow, false, "T3");
            TableQuery qrPatternSeq = new TableQuery(patSeqUser, false, "T4");

            // The document-status column is added only when UseDocumentApprovalProcess is on, so
            // consumers of the table must handle its absence.
            if (settings.UseDocumentApprovalProcess)
            {
                if (settings.UseDocumentApprovalProcess)
                {
                    TableAdapterField fieldDocStatus = GetFieldStatusApprovalDocument();
                    qrMeasurement.Fields.Add(fieldDocStatus);
                }
            }


            qrMeasurement.Fields.AddRange(GetMsrFields());

            // With no dimension service, nothing is added. qrContract.Alias is passed so the
            // cost-center columns come from the contract join.
            dimensionService?.AddFieldsCenterCost(qrMeasurement, qrContract.Alias);

            // PendingSeq is true when the joined flow's StatusId is 2 and false otherwise.
            // SqlFormat.FunctionFormat receives the expression together with BIT and TINYINT.
            qrMeasurement.Fields.Add(new TableAdapterField("PendingSeq", "Pend. Sequência Inferior".i18n(), DbType.Boolean)
            {
                Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery("CAST((CASE [T3].[StatusId] WHEN 2 THEN 1 ELSE 0 END) AS BIT)"), "BIT", "TINYINT"),
                FieldType = eFieldType.Query
            });

            // Reason and EffectiveDate come straight from the joined approval flow row.
            qrMeasurement.Fields.Add(apprFlow.Collumns[ApprovalFlow.FieldsName.Reason]);
            qrMeasurement.Fields.Add(apprFlow.Collumns[ApprovalFlow.FieldsName.EffectiveDate]);

            // Flow Id and StatusId are exposed as FlowId and FlowStatusId, the same names used as
            // grouping keys in the GetFirstAfterGroup call at the end.
            qrMeasurement.Fields.Add(apprFlow.Collumns[ApprovalFlow.FieldsName.Id], "T3", "FlowId");
            qrMeasurement.Fields.Add(apprFlow.Collumns[ApprovalFlow.FieldsName.StatusId], "T3", "FlowStatusId");

            var userFieldHelper = new UserFieldHelper();
            // User fields registered for the Measurement approval place at header level are
            // appended as extra columns.
            userFieldHelper.AddUserFieldsColumns(qrMeasurement, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header);

            // Join conditions are contract.Id = measurement.ContractId, measurement.Id =
            // flow.DocId, and flow.SequenceId = sequence-user.SequenceId. The last join can match
            // several users of one sequence, so one measurement can produce more than one row.
            var queryParamContract = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            queryParamContract.Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId]);
            qrMeasurement.Joins.Add(new Join(qrContract, new WhereCollection(queryParamContract)));

            var queryParamAprov = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]);
            queryParamAprov.Value1Column = new QueryParam(apprFlow.Collumns[ApprovalFlow.FieldsName.DocId]);
            qrMeasurement.Joins.Add(new Join(qrApprFlow, new WhereCollection(queryParamAprov)));

            var queryParamPatSeq = new QueryParam(apprFlow.Collumns[ApprovalFlow.FieldsName.SequenceId]);
            queryParamPatSeq.Value1Column = new QueryParam(patSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId]);
            qrMeasurement.Joins.Add(new Join(qrPatternSeq, new WhereCollection(queryParamPatSeq)));

            // The classification access join is added only when both restriction flags on the
            // filter are set.
            if (filter.RestrictApprovalByClassification && filter.RestrictMeasurementByClassification)
                filter.ClassificationService.AddJoinRestrictAccessByClassification(qrMeasurement, contract, userName);

            // Only flow rows with PlaceId 3 are kept, whatever the filter holds.
            qrMeasurement.Where.Add(new QueryParam(apprFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], 3));

            // Each criterion is skipped when unset. StatusId is tested with != 0, CompanyId and
            // ContractId need > 0, and PrjCode needs a non-empty string.
            if (filter.StatusId != 0)
                qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, filter.StatusId));

            if (filter.CompanyId > 0)
                qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.CompanyId], eCondition.Equal, filter.CompanyId));

            if (!string.IsNullOrEmpty(filter.PrjCode))
                qrMeasurement.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filter.PrjCode));

            if (filter.ContractId > 0)
                qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], filter.ContractId));

            // A status other than None and Pending becomes an equality on the flow status. Pending
            // is added as its own WhereCollection in Wheres instead of Where, and None adds no
            // condition.
            if (statusFlow != ApprovalFlowStatusEnum.None && statusFlow != ApprovalFlowStatusEnum.Pending)
                qrMeasurement.Where.Add(new QueryParam(apprFlow.Collumns[ApprovalFlow.FieldsName.StatusId], statusFlow));
            else if (statusFlow == ApprovalFlowStatusEnum.Pending)
            {
                var wc = new WhereCollection();
                wc.Add(new QueryParam(apprFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending));
                qrMeasurement.Wheres.Add(wc);
            }

            // AlternateNumber is matched with Equal, while CardCode, CardName and Comments use
            // Like. Every parameter in the group is set to Or and the group itself to And, so any
            // one match is enough within the group.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                var wc = new WhereCollection();
                wc.Relation = eRelationship.And;
                wc.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Equal, filter.SerchValue));
                wc.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.CardCode], eCondition.Like, filter.SerchValue));
                wc.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.CardName], eCondition.Like, filter.SerchValue));
                wc.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Comments], eCondition.Like, filter.SerchValue));
                wc.ForEach(c => c.Relationship = eRelationship.Or);
                qrMeasurement.Wheres.Add(wc);
            }
            // Rows are limited to sequences containing userName or one of the substitutes, and
            // preliminary measurements are always excluded.
            qrMeasurement.Where.Add(new QueryParam(patSeqUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.IN, usersApproval));
            qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.NotEquals, MeasurementStatusEnum.PreliminaryMeasurment));

            // Newest measurement first, by Id descending.
            qrMeasurement.OrderBy.Add(new OrderBy(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]), eOrder.Descending));
            DataTable dt = measurement.GetData(qrMeasurement);
            // When usersApproval contains a code other than userName, the rows, which may repeat
            // per matched user, go through GetFirstAfterGroup keyed on measurement Id, FlowId and
            // FlowStatusId. With only the user's own code, the table is returned unchanged.
            return usersApproval.Any(c => c != userName) ? dt.GetFirstAfterGroup(Measurement.FieldsName.Id, "FlowId", "FlowStatusId") : dt;
        }

        /// <summary>
        /// Returns a query-type Int32 column named after the attachment ApprovalStatus field. Its
        /// value is a correlated subquery on T0."Id", so it is valid only inside a query that
        /// aliases the measurement table as T0.
        /// </summary>
        public static TableAdapterField GetFieldStatusApprovalDocument()
        {
            // The values 1 and 2 are interpolated as the pending and approved attachment statuses.
            // reprovado is not placed in the SQL.
            string pendente = 1.ToString();
            string aprovado = 2.ToString();
            string reprovado = 3.ToString();

            // Three UNION ALL branches are summed: pending attachments, approved attachments, and
            // documents having at least one pending attachment, which are added to Pendente. The
            // result is 1 if Pendente is non-zero, else 2 if Aprovado is non-zero, else 0. For
            // example, one document with one pending and two approved attachments gives Pendente
            // 1+1=2 and result 1, two approved and none pending gives 2, and no attachments gives
            // 0.
            string query = $@"CAST((SELECT 
                                    (CASE DC.""Pendente""  
                                    WHEN 0 THEN (CASE DC.""Aprovado""  
                                    WHEN 0 THEN 0 
                                    ELSE 2 END) 
                                    ELSE 1 END) ""StatusId"" FROM ( SELECT
                                        SUM(T2.""Pendente"") AS ""Pendente"",
                                        SUM(T2.""Aprovado"") AS ""Aprovado"" FROM (
                                        SELECT 
                                           COUNT(*) AS ""Pendente"", 
                                            0 AS ""Aprovado"" 
                                        FROM
                                          ""IV_C1_MeasurementDocumentAttach"" PD 
                                        INNER JOIN ""IV_C1_MeasurementDocument"" D1 
                                        ON  D1.""Id"" = PD.""MeasurementDocumentId""  
                                        AND D1.""MeasurementId""=T0.""Id"" 
                                        AND PD.""ApprovalStatus""={pendente}
                                        UNION ALL
                                        SELECT 
                                        0 AS ""Pendente"",
                                        COUNT(*) AS ""Aprovado"" 
                                        FROM 
                                            ""IV_C1_MeasurementDocumentAttach"" AP
                                        INNER JOIN ""IV_C1_MeasurementDocument"" D2 
                                        ON  D2.""Id"" = AP.""MeasurementDocumentId""  
                                        AND D2.""MeasurementId""=T0.""Id""  
                                        AND AP.""ApprovalStatus""={aprovado}
                                        UNION ALL
                                        SELECT 
                                        COUNT(*) AS ""Pendente"",
                                        0 AS ""Aprovado"" 
                                        FROM 
                                            ""IV_C1_MeasurementDocument"" D 
                                        WHERE D.""MeasurementId""=T0.""Id"" 
                                        AND EXISTS
                                            (SELECT 
                                               1 
                                        FROM ""IV_C1_MeasurementDocumentAttach"" AT 
                                        WHERE AT.""MeasurementDocumentId""= D.""Id"" 
                                        AND AT.""ApprovalStatus"" = {pendente}
                                            ) ) T2
                                    )  DC) AS INT)";


            // The SQL goes through SqlFormat.FormatQuery and is marked eFieldType.Query, the same
            // pattern used for PendingSeq.
            var FieldStatusApprovalDocument = new TableAdapterField(
                MeasurementDocumentAttach.FieldsName.ApprovalStatus,
                $"{MeasurementDocumentAttach.FieldsDescription.ApprovalStatus} de Documento",
                System.Data.DbType.Int32)
            {
                Value = SqlFormat.FormatQuery(query),
                FieldType = eFieldType.Query
            };
            return FieldStatusApprovalDocument;
        }

        /// <summary>
        /// Returns AlternateNumber and the five OcrCode columns of the contract, taken from a
        /// throwaway TableQuery aliased T1 to line up with qrContract in GetByFilter. A caller must
        /// join the contract under that alias for these fields to resolve.
        /// </summary>
        public static TableAdapterFieldCollection GetMsrFields()
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var qr = new TableQuery(contract, false, "T1");

            // Clearing first ensures only the six columns added below are returned, whatever the
            // TableQuery constructor placed in Fields.
            qr.Fields.Clear();
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode]);
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode2]);
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode3]);
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode4]);
            qr.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode5]);

            return qr.Fields;
        }
        /// <summary>
        /// Lists MeasurementApproval rows with status PendingApproved whose approval sequence
        /// includes exactly userName; unlike GetByFilter, no substitutes are considered. The join
        /// path is MeasurementApproval.ApprovalSequenceId = ApprovalSequence.Id =
        /// ApprovalSequenceUser.SequenceId.
        /// </summary>
        public static List<MeasurementApproval> GetMeasurementAppByUserName(string userName)
        {
            MeasurementApproval measurementApproval = DBContractOne.CreateObject<MeasurementApproval>();
            ApprovalSequence patSeq = DBContractOne.CreateObject<ApprovalSequence>();
            ApprovalSequenceUser patSequ = DBContractOne.CreateObject<ApprovalSequenceUser>();

            TableQuery qrMeasurementApp = new TableQuery(measurementApproval, true, "T0");
            TableQuery qrMeasApproval = new TableQuery(patSeq, false, "T1");
            TableQuery qrMsrAppUser = new TableQuery(patSequ, false, "T2");

            var queryParmaPatt = new QueryParam(measurementApproval.Collumns[MeasurementApproval.FieldsName.ApprovalSequenceId]);
            queryParmaPatt.Value1Column = new QueryParam(patSeq.Collumns[ApprovalSequence.FieldsName.Id]);
            qrMeasurementApp.Joins.Add(new Join(qrMeasApproval, new WhereCollection(queryParmaPatt)));

            var queryPatAppSeq = new QueryParam(patSeq.Collumns[ApprovalSequence.FieldsName.Id]);
            queryPatAppSeq.Value1Column = new QueryParam(patSequ.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]);
            qrMeasurementApp.Joins.Add(new Join(qrMsrAppUser, new WhereCollection(queryPatAppSeq)));

            qrMeasurementApp.Where.Add(new QueryParam(patSequ.Collumns[ApprovalSequenceUser.FieldsName.UserName], userName));

            qrMeasurementApp.Where.Add(new QueryParam(measurementApproval.Collumns[MeasurementApproval.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved));

            var results = measurementApproval.FillCollection<MeasurementApproval>(qrMeasurementApp);

            return results;
        }

        /// <summary>
        /// Finds other measurements in PendingCorrection status with lines of billing type
        /// Measurement on the same contract line as measurementLine. It returns one row per
        /// matching line, holding the measurement Id and that line's MeasurementTotal.
        /// measurementLine must be non-null.
        /// </summary>
        public DataTable GetMeasurementsDataPendingCorrection(MeasurementLine measurementLine)
        {
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            MeasurementLine mls = DBContractOne.CreateObject<MeasurementLine>();

            TableQuery qrMeasurement = new TableQuery(measurement, false, "T0");
            TableQuery qrMLS = new TableQuery(mls, false, "T1");

            qrMeasurement.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);
            qrMeasurement.Fields.Add(mls.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            var queryParamMs = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]);
            queryParamMs.Value1Column = new QueryParam(mls.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            qrMeasurement.Joins.Add(new Join(qrMLS, new WhereCollection(queryParamMs)));

            qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection));
            qrMeasurement.Where.Add(new QueryParam(mls.Collumns[MeasurementLine.FieldsName.BillingType], BillingTypeEnum.Measurement));
            qrMeasurement.Where.Add(new QueryParam(mls.Collumns[MeasurementLine.FieldsName.ContractLineId], measurementLine.ContractLineId));
            // Excluding the caller's measurement and the caller's line keeps the measurement being
            // edited out of the result, so only other measurements' lines are counted.
            qrMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id], eCondition.NotEquals, measurementLine.MeasurementId));
            qrMeasurement.Where.Add(new QueryParam(mls.Collumns[MeasurementLine.FieldsName.Id], eCondition.NotEquals, measurementLine.Id));

            var dt = measurement.GetData(qrMeasurement);

            return dt;

        }
    }
}

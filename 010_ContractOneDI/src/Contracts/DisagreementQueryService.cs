/*
 * Builds and runs read queries over contract disagreement records. GetTableQuery and GetByFilter
 * each start from the disagreement table (alias T0), join the contract (T1) and the project-user
 * table (T2), and may add a classification join. They then add filters and sort by disagreement
 * id. GetAll runs the first query, while GetAllColumns returns only its field list. Both builders
 * append the computed CreatedByContractModification column through
 * AddCreatedByContractModificationColumn, which reads the alias of a query that already exists.
 * The other static methods load a disagreement's lines, the approvals pending for given users, and
 * whether a contract has an open disagreement.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Migration.QueriesFormat;
using ConvertExtentions = Obberel.Framework.ConvertExtentions;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Has no fields. Every call builds fresh adapters through DBContractOne.CreateObject, so no
    /// call depends on an earlier one.
    /// </summary>
    public class DisagreementQueryService
    {
        /// <summary>
        /// Builds the query for GetAll and GetAllColumns without running it. A contractId or
        /// pStatusId of 0 adds no filter for that value. A null or empty searchValue adds no search
        /// group.
        /// </summary>
        private static TableQuery GetTableQuery(int contractId, int pStatusId, string pUserName, IClassificationService classificationService, string searchValue = null)
        {
            // The classification settings are read once, and RestrictDisagreementByClassification
            // later decides whether the classification join is added.
            var restrictAccessByClassification = classificationService.GetClassificationUserRestrictAccess();
            var disagreementCont = DBContractOne.CreateObject<DisagreementContract>();
            var disQuery = new TableQuery(disagreementCont, false, "T0");

            var contract = DBContractOne.CreateObject<Contract>();
            var ctQuery = new TableQuery(contract, true, "T1");

            var userPerContract = DBContractOne.CreateObject<UndertakingUser>();
            var unQuery = new TableQuery(userPerContract, false, "T2");
            // Distinct is needed because the T2 join can return one row per user of the contract's
            // project. Without it, one disagreement would appear several times.
            disQuery.Distinct = true;

            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.Id]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.ContractId]);
            disQuery.Fields.Add(disagreementCont.Collumns[Contract.FieldsName.AlternateNumber]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.SequenceNumber]);
            disQuery.Fields.Add(disagreementCont.Collumns[Contract.FieldsName.CompanyId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CardCode]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CardName]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DateAdd]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.StatusId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DocTotal]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.TypeId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.UserName]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.Comments]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedBy]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.ApprovalBy]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DefaultReasonToCreate]);

            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode2]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode3]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode4]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode5]);
            AddCreatedByContractModificationColumn(disQuery, disagreementCont);

            // Each disagreement is matched to its contract by its ContractId equal to the
            // contract's Id.
            var joinContract = new Obberel.DI.Join(ctQuery, new WhereCollection(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) }));
            disQuery.Joins.Add(joinContract);

            // The classification join is added only when the setting is on. It receives the query,
            // the contract table object and the user name.
            if (restrictAccessByClassification.RestrictDisagreementByClassification)
                classificationService.AddJoinRestrictAccessByClassification(disQuery, contract, pUserName);

            // The project-user join is made left, so disagreements whose project has no user rows
            // are kept. When the RestrictContractByProject filter below is on, its user-name
            // condition drops those rows anyway.
            disQuery.Joins.Add(new Join(unQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId]) { Value1Column = new QueryParam(userPerContract.Collumns[UndertakingUser.FieldsName.PrjCode]) })));
            disQuery.Joins.Last().RelationShip = eJoinRelationShip.Left;

            // A status of 0 means all statuses. Any other value, including a negative one, becomes
            // an equality filter.
            if (pStatusId is not 0)
                disQuery.Where.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.StatusId], pStatusId));
            //Verifica se a questa tem que fazer o filtro pelo usuario
            if (Setting.GetSetting().RestrictContractByProject)
                disQuery.Where.Add(new QueryParam(userPerContract.Collumns[UndertakingUser.FieldsName.UserName], pUserName));
            // A contractId of 0 means all contracts. Any other value, such as the -1 from
            // GetAllColumns, is used as an exact contract id.
            if (contractId is not 0)
                disQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            // The search conditions go into Wheres as their own group, so their OR chain stays
            // separate from the AND filters in Where.
            if (!string.IsNullOrEmpty(searchValue))
                disQuery.Wheres.Add(GetSearchWheres(disagreementCont, contract, searchValue));

            // Sorting by disagreement id ascending gives a stable order across calls.
            disQuery.OrderBy.Add(new OrderBy(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.Id]), eOrder.ASC));

            return disQuery;
        }

        /// <summary>
        /// Builds the free-text search group. It always checks five contract text columns with
        /// Contains, and adds id checks only for numeric input.
        /// </summary>
        private static WhereCollection GetSearchWheres(DisagreementContract disagreementCont, Contract contract, string searchValue)
        {
            var wheres = new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Contains, searchValue),
                new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Contains, searchValue)
            };

            // For example, "123" adds Contract.Id = 123 and disagreement Id = 123, giving seven OR
            // conditions. "ab12" fails the parse and keeps only the five Contains conditions.
            if (int.TryParse(searchValue, out int value))
            {
                wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Equals, value));
                wheres.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.Id], eCondition.Equals, value));
            }

            // The group as a whole joins the rest of the query with AND. Inside it, every
            // condition is set to OR, so one match in any column is enough.
            wheres.Relation = eRelationship.And;
            wheres.ForEach(c => c.Relationship = eRelationship.Or);

            return wheres;
        }

        public TableAdapterFieldCollection GetAllColumns(IClassificationService classificationService)
        {
            // Only the field list is returned, so the filters built from -1, None and the empty
            // user name have no effect on the result.
            var disQuery = GetTableQuery(-1, ConvertExtentions.To<int>(DisagreementContractTypeEnum.None), string.Empty, classificationService);
            return disQuery.Fields;
        }

        /// <summary>
        /// Converts the status enum to its int value, builds the query through GetTableQuery, and
        /// runs it on a new DisagreementContract adapter.
        /// </summary>
        public DataTable GetAll(int contractId, ContractStatusEnum pStatus, string pUserName, IClassificationService classificationService, string searchValue = null)
        {
            var disagreementCont = DBContractOne.CreateObject<DisagreementContract>();
            var disQuery = GetTableQuery(contractId, ConvertExtentions.To<int>(pStatus), pUserName, classificationService, searchValue);

            return disagreementCont.GetData(disQuery);
        }

        /// <summary>
        /// Filter-driven variant of GetTableQuery. It takes its fields from GetDisagreementFields
        /// and needs both classification flags before adding that join. It switches the T2 join to
        /// inner when restricted by project, adds company and project filters, uses its own search
        /// columns, and excludes disagreements created by a contract modification.
        /// </summary>
        public static DataTable GetByFilter(FiltersContractApproval filter, string userName)
        {
            var disagreementCont = DBContractOne.CreateObject<DisagreementContract>();
            var disQuery = new TableQuery(disagreementCont, false, "T0");

            var contract = DBContractOne.CreateObject<Contract>();
            var ctQuery = new TableQuery(contract, false, "T1");

            var userPerContract = DBContractOne.CreateObject<UndertakingUser>();
            var unQuery = new TableQuery(userPerContract, false, "T2");
            disQuery.Distinct = true;

            disQuery.Fields.AddRange(GetDisagreementFields());
            AddCreatedByContractModificationColumn(disQuery, disagreementCont);

            var joinContract = new Obberel.DI.Join(ctQuery, new WhereCollection(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) }));
            disQuery.Joins.Add(joinContract);

            if (filter.RestrictApprovalByClassification && filter.RestrictDisagreementByClassification)
                filter.ClassificationService.AddJoinRestrictAccessByClassification(disQuery, contract, userName);

            disQuery.Joins.Add(new Join(unQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId]) { Value1Column = new QueryParam(userPerContract.Collumns[UndertakingUser.FieldsName.PrjCode]) })));
            // Inner join when restricted by project, filtered on the given user name as in
            // GetTableQuery.
            disQuery.Joins.Last().RelationShip = Setting.GetSetting().RestrictContractByProject ? eJoinRelationShip.Inner : eJoinRelationShip.Left;
            // Only applied under RestrictContractByProject. Without it, T2 stays a left join and
            // the user name is not checked.
            if (Setting.GetSetting().RestrictContractByProject)
                disQuery.Where.Add(new QueryParam(userPerContract.Collumns[UndertakingUser.FieldsName.UserName], userName));

            // StatusId filters when it is not 0. ContractId and CompanyId below filter only when
            // greater than 0, so 0 or a negative value means no filter.
            if (filter.StatusId is not 0)
                disQuery.Where.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.StatusId], filter.StatusId));
            if (filter.ContractId > 0)
                disQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filter.ContractId));
            if (filter.CompanyId > 0)
                disQuery.Where.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.CompanyId], eCondition.Equals, filter.CompanyId));
            // A null or empty project code adds no filter. Otherwise the contract's ProjectId must
            // equal it exactly.
            if (!string.IsNullOrEmpty(filter.PrjCode))
                disQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filter.PrjCode));

            // Search runs over the disagreement's own columns, not the contract's as in
            // GetSearchWheres. The group is ANDed to the query, while its four conditions are
            // ORed.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                var wheres = new WhereCollection();
                wheres.Relation = eRelationship.And;
                // AlternateNumber must equal the search text exactly, while card code, card name
                // and comments only need to contain it.
                wheres.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.AlternateNumber], eCondition.Equals, filter.SerchValue));
                wheres.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.CardCode], eCondition.Contains, filter.SerchValue));
                wheres.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.CardName], eCondition.Contains, filter.SerchValue));
                wheres.Add(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.Comments], eCondition.Contains, filter.SerchValue));
                wheres.ForEach(c => c.Relationship = eRelationship.Or);

                disQuery.Wheres.Add(wheres);
            }

            // Keeps only disagreements whose CreatedByContractModification is null or false, so
            // ones made by a contract modification never appear in this result.
            disQuery.Wheres.Add(new WhereCollection { new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification], eCondition.IsNull), new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification], false) { Relationship = eRelationship.Or } });
            disQuery.OrderBy.Add(new OrderBy(new QueryParam(disagreementCont.Collumns[DisagreementContract.FieldsName.Id]), eOrder.ASC));

            return disagreementCont.GetData(disQuery);
        }

        /// <summary>
        /// Builds a throwaway query only to collect its field list. The list holds seventeen
        /// disagreement columns, including the raw CreatedByContractModification, plus the five
        /// contract OcrCode columns.
        /// </summary>
        public static TableAdapterFieldCollection GetDisagreementFields()
        {
            var disagreementCont = DBContractOne.CreateObject<DisagreementContract>();
            var disQuery = new TableQuery(disagreementCont, false, "T0");

            var contract = DBContractOne.CreateObject<Contract>();
            var ctQuery = new TableQuery(contract, true, "T1");
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.Id]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.ContractId]);
            disQuery.Fields.Add(disagreementCont.Collumns[Contract.FieldsName.AlternateNumber]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.SequenceNumber]);
            disQuery.Fields.Add(disagreementCont.Collumns[Contract.FieldsName.CompanyId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CardCode]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CardName]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DateAdd]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.StatusId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DocTotal]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.TypeId]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.UserName]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.Comments]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedBy]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.ApprovalBy]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.DefaultReasonToCreate]);
            disQuery.Fields.Add(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification]);

            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode2]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode3]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode4]);
            disQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode5]);

            return disQuery.Fields;
        }

        /// <summary>
        /// Returns every line whose DisagreementContractId equals the given id. An unknown id gives
        /// whatever FillCollection yields for no rows.
        /// </summary>
        public static List<DisagreementContractLine> GetDisagreementLines(int disagreementId)
        {
            var disLine = DBContractOne.CreateObject<DisagreementContractLine>();

            var disQuery = new TableQuery(disLine, false);
            disQuery.Where.Add(new QueryParam(disLine.Collumns[DisagreementContractLine.FieldsName.DisagreementContractId], disagreementId));

            return disLine.FillCollection<DisagreementContractLine>(disQuery, null);
        }

        /// <summary>
        /// Loads disagreement approvals through their approval sequence and the sequence's users.
        /// The join chain is approval, then sequence, then sequence user.
        /// </summary>
        public static List<DisagreementContractApproval> GetDisagreementAppByUserName(List<string> userNames)
        {
            var disAprov = DBContractOne.CreateObject<DisagreementContractApproval>();
            var appSequence = DBContractOne.CreateObject<ApprovalSequence>();
            var appSequenceUser = DBContractOne.CreateObject<ApprovalSequenceUser>();

            var disQuery = new TableQuery(disAprov, true, "T0");
            var appSequenceQr = new TableQuery(appSequence, false, "T1");
            var appSequenceUserQr = new TableQuery(appSequenceUser, false, "T2");

            var queryParam = new QueryParam(disAprov.Collumns[DisagreementContractApproval.FieldsName.ApprovalSequenceId]);
            queryParam.Value1Column = new QueryParam(appSequence.Collumns[ApprovalSequence.FieldsName.Id]);
            disQuery.Joins.Add(new Obberel.DI.Join(appSequenceQr, new WhereCollection(queryParam)));

            queryParam = new QueryParam(appSequence.Collumns[ApprovalSequence.FieldsName.Id]);
            queryParam.Value1Column = new QueryParam(appSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]);
            disQuery.Joins.Add(new Obberel.DI.Join(appSequenceUserQr, new WhereCollection(queryParam)));


            // Keeps approvals whose sequence has a user in the given list and whose status is
            // PendingApproval.
            disQuery.Where.Add(new QueryParam(appSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, userNames));
            disQuery.Where.Add(new QueryParam(disAprov.Collumns[DisagreementContractApproval.FieldsName.StatusId], ContractStatusEnum.PendingApproval));

            List<DisagreementContractApproval> disContractApp = disAprov.FillCollection<DisagreementContractApproval>(disQuery, null);

            return disContractApp;
        }

        /// <summary>
        /// Answers whether the contract has a disagreement still open, meaning pending approval or
        /// pending correction.
        /// </summary>
        public static bool ExistDisagreementPendingOfAprovation(int contractId)
        {
            var disCont = DBContractOne.CreateObject<DisagreementContract>();
            var disQuery = new TableQuery(disCont, false);
            disQuery.Where.Add(new QueryParam(disCont.Collumns[DisagreementContract.FieldsName.ContractId], contractId));
            // The two status checks form their own OR group, which is ANDed with the contract
            // filter.
            disQuery.Wheres.Add(new WhereCollection
            {
                new QueryParam(disCont.Collumns[DisagreementContract.FieldsName.StatusId], ContractStatusEnum.PendingApproval),
                new QueryParam(disCont.Collumns[DisagreementContract.FieldsName.StatusId], ContractStatusEnum.PendingCorrection) { Relationship = eRelationship.Or }
            });

            var contDisagreement = disCont.FillCollection<DisagreementContract>(disQuery, null);
            // The matching rows are loaded in full and then tested for at least one.
            return contDisagreement.Any();
        }

        /// <summary>
        /// Adds CreatedByContractModification as a function field that casts the stored column to
        /// BIT. It keeps the column's name, description and DbType. The expression uses
        /// disQuery.Alias, so the query must already carry the alias its table is read under.
        /// SqlFormat.FunctionFormat receives the formatted expression together with the type names
        /// BIT and BOOLEAN.
        /// </summary>
        public static void AddCreatedByContractModificationColumn(TableQuery disQuery, DisagreementContract disagreementCont)
        {
            disQuery.Fields.Add(new TableAdapterField(disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification].Name,
                                                      disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification].Description,
                                                      disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification].DbType)
                                                      { FieldType = eFieldType.Function, Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($"CAST(\"{disQuery.Alias}\".\"{disagreementCont.Collumns[DisagreementContract.FieldsName.CreatedByContractModification].Name}\" AS BIT)"), "BIT", "BOOLEAN") });
        }
    }
}

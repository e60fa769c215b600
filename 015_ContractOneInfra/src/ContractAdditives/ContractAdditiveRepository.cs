/*
 * Persistence for contract additives. It loads an additive by id in two ways, delegates add and
 * update to the entity itself, and checks whether a contract has another pending additive of
 * certain types. For that check, the query is built from three separate condition groups: one for
 * the types, one for the status and one for the contract and id. The OR links stay inside their
 * own group.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.ContractAdditives
{
    public class ContractAdditiveRepository : IContractAdditiveRepository
    {
        public ContractAdditive GetAdditive(int id)
        {
            ContractAdditive dbAdditive = DBContractOne.CreateObject<ContractAdditive>();
            TableQuery tableQueryAdditive = new TableQuery(dbAdditive, false);
            tableQueryAdditive.Where.Add(new QueryParam(dbAdditive.Collumns[ContractAdditive.FieldsName.Id], id));

            // FirstOrDefault gives null when no additive has this id.
            return dbAdditive.FillCollection<ContractAdditive>(tableQueryAdditive).FirstOrDefault();
        }

        public ContractAdditive GetByKey(int id)
        {
            // Loads through the factory's key lookup; the literal string is passed as that call's
            // second argument.
            return DBContractOne.GetByKey<ContractAdditive>(id, "aditivo");
        }

        public void Add(ContractAdditive additive)
        {
            // The entity saves itself. The repository adds no checks before the call.
            additive.Add();
        }

        public void Update(ContractAdditive additive)
        {
            additive.Update();
        }

        /// <summary>
        /// Example: types [A, B], contractId 10, additiveId 5 finds additives of contract 10 with
        /// type A or B, status Pendente or PendenteAprovacao, and an id other than 5. This way the
        /// additive being edited is not counted against itself.
        /// </summary>
        public bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId)
        {
            ContractAdditive dbAdditive = DBContractOne.CreateObject<ContractAdditive>();
            TableQuery tableQueryAdditive = new TableQuery(dbAdditive, false, "T0");
            tableQueryAdditive.Fields.Add(dbAdditive.Collumns[ContractAdditive.FieldsName.Id]);

            WhereCollection wheresType = new WhereCollection();
            AddTypes(wheresType, additiveTypes, dbAdditive);
            tableQueryAdditive.Wheres.Add(wheresType);

            WhereCollection wheresStatus = new WhereCollection();
            wheresStatus.Add(new QueryParam(dbAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Pendente));
            // The Or on the second status keeps the two statuses as alternatives inside this
            // group.
            wheresStatus.Add(new QueryParam(dbAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendenteAprovacao) { Relationship = eRelationship.Or });
            tableQueryAdditive.Wheres.Add(wheresStatus);

            WhereCollection wheresContractAndId = new WhereCollection();
            wheresContractAndId.Add(new QueryParam(dbAdditive.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            // Differ excludes the caller's own additive. If additiveId matches no existing
            // additive, nothing is excluded.
            wheresContractAndId.Add(new QueryParam(dbAdditive.Collumns[ContractAdditive.FieldsName.Id], eCondition.Differ, additiveId));
            tableQueryAdditive.Wheres.Add(wheresContractAndId);

            // The rows are read into TableAdapterInt because only the Id column is selected.
            List<TableAdapterInt> additives = dbAdditive.FillCollection<TableAdapterInt>(tableQueryAdditive);
            return additives.Count > 0M;
        }

        /// <summary>
        /// Turns the type list into chained conditions. The first keeps its default relationship,
        /// and every later one is set to Or. So [A, B, C] becomes A OR B OR C. An empty list adds
        /// nothing to the group.
        /// </summary>
        private void AddTypes(WhereCollection wheresType, List<ContractAdditiveTypeEnum> additiveTypes, ContractAdditive additive)
        {
            bool firstAdd = true;
            foreach (var typeAdditive in additiveTypes)
            {
                QueryParam queryParamType = new QueryParam(additive.Collumns[ContractAdditive.FieldsName.TypeId], typeAdditive);

                if (firstAdd)
                    firstAdd = false;
                else
                    queryParamType.Relationship = eRelationship.Or;

                wheresType.Add(queryParamType);
            }
        }
    }
}

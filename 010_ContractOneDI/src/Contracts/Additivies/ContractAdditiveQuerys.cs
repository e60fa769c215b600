/*
 * Reads contract additives and their lines through Factory.DBContractOne, keeping no state between
 * calls. Single-key lookups use GetAll with one field/value pair. The contract-level queries build
 * TableQuery objects with filter groups or a join instead.
 */
using ContractOne.DI.Sbo;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveQuerys
    {
        /// <summary>
        /// When no row matches, this throws instead of returning null, so callers get either an
        /// additive or an exception. If several rows match, the first one GetAll returns is used.
        /// </summary>
        public ContractAdditive GetAdditiveById(int additiveId)
        {
            var additive = Factory.DBContractOne.GetAll<ContractAdditive>(
                [new KeyValuePair<string, object>(ContractAdditive.FieldsName.Id, additiveId)]
                ).FirstOrDefault();

            if (additive == null)
                throw new Exception($"Aditivo Nº [{additiveId}] não encontrado");

            return additive;
        }

        public List<ContractAdditiveLine> GetAdditiveLinesByAdditiveId(int additiveId)
        {
            var additiveLines = Factory.DBContractOne.GetAll<ContractAdditiveLine>(
                [new KeyValuePair<string, object>(ContractAdditiveLine.FieldsName.ContractAdditiveId, additiveId)]
                );

            return additiveLines;
        }

        /// <summary>
        /// Runs the same lookup as the overload above, then passes each line to
        /// dimService.FillDimensions before returning. An empty result makes no FillDimensions
        /// calls.
        /// </summary>
        public List<ContractAdditiveLine> GetAdditiveLinesByAdditiveId(int additiveId, DimensionService dimService)
        {
            var additiveLines = Factory.DBContractOne.GetAll<ContractAdditiveLine>(
                [new KeyValuePair<string, object>(ContractAdditiveLine.FieldsName.ContractAdditiveId, additiveId)]
                );

            foreach (var line in additiveLines)
            {
                dimService.FillDimensions(line);
            }

            return additiveLines;
        }

        public bool ExistAdditivePendingApproval(int contractId)
        {
            var cont = Factory.DBContractOne.CreateObject<ContractAdditive>();
            var query = new TableQuery(cont);

            // Filtro principal: de um determinado contrato
            query.Where.Add(new QueryParam(cont.Collumns[ContractAdditive.FieldsName.ContractId], contractId));

            // Filtro composto: status pendente ou em correção
            var whereGroup = new WhereCollection();
            whereGroup.Add(new QueryParam(cont.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
            whereGroup.Add(new QueryParam(cont.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingCorrection)
            {
                Relationship = eRelationship.Or
            });

            // The status pair goes into Wheres as its own group, so the Or applies between the two
            // statuses rather than against the contract filter.
            query.Wheres.Add(whereGroup);

            var additives = cont.FillCollection<ContractAdditive>(query);
            // Returns true when at least one additive is loaded, but the whole matching collection
            // is still filled first.
            return additives.Any();
        }

        public List<ContractAdditiveLine> GetAdditiveLinesByContract(int contractId, ContractStatusEnum additiveStatus)
        {
            var lines = Factory.DBContractOne.CreateObject<ContractAdditiveLine>();
            TableQuery query = new TableQuery(lines, true, "T1");


            var tb2 = Factory.DBContractOne.CreateObject<ContractAdditive>();
            var query2 = new TableQuery(tb2, false, "T0");

            var join1Left = new QueryParam(lines.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId]);
            var join1Right = new QueryParam(tb2.Collumns[ContractAdditive.FieldsName.Id]);
            // Setting Value1Column makes this parameter compare the line's additive id with the
            // additive's Id column instead of a literal value, giving the join condition.
            join1Left.Value1Column = join1Right;


            query.Joins.Add(new Join(query2, new WhereCollection(join1Left)));
            // These filters apply to the joined additive (T0), so they return the lines of
            // additives that belong to the contract and have the requested status.
            query.Where.Add(new QueryParam(tb2.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(tb2.Collumns[ContractAdditive.FieldsName.StatusId], additiveStatus));

            return lines.FillCollection<ContractAdditiveLine>(query);
        }

    }
}

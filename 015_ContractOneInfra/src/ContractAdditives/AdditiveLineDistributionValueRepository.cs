/*
 * Reads distribution values of contract additive lines from the ContractOne database, using the
 * DBContractOne factory and the TableQuery builder. One method loads the plain entities of a
 * single additive line. The other joins each distribution value to its additive line and its
 * undertaking, keeps the rows whose line belongs to the given additive, and fills a view model
 * that carries the item code and name and the undertaking code and name.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.Infra;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.Infra.ContractAdditives
{
    public class AdditiveLineDistributionValueRepository : IAdditiveLineDistributionValueRepository
    {
        public List<AdditiveLineDistributionValue> GetAdditiveLineDistributionValues(int additiveLineId)
        {
            // Filters only on AdditiveLineId equality. A line with no distribution values gives an
            // empty list.
            return DBContractOne.GetAll<AdditiveLineDistributionValue>(
                new KeyValuePair<string, object>(AdditiveLineDistributionValue.FieldsName.AdditiveLineId, additiveLineId));
        }

        public List<AdditiveLineDistributionValueViewModel> GetAdditiveLineDistributionValueViewModels(int additiveId)
        {
            // These instances are not saved. They only supply the column objects that the query's
            // fields, joins and filters point at.
            AdditiveLineDistributionValue additiveLineDistributionValue = DBContractOne.CreateObject<AdditiveLineDistributionValue>();
            ContractAdditiveLine additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            Undertaking undertaking = DBContractOne.CreateObject<Undertaking>();

            // T0, T1 and T2 are the table aliases used in the generated query. The distribution
            // value is the base table, and the other two are reached through the joins below.
            TableQuery tableQuery = new TableQuery(additiveLineDistributionValue, true, "T0");
            TableQuery tableQueryAdditiveLine = new TableQuery(additiveLine, false, "T1");
            TableQuery tableQueryUndertaking = new TableQuery(undertaking, false, "T2");

            // Renames the undertaking's Code and Name columns to the view model's UndertakingCode
            // and UndertakingName, so FillCollection can place them. These same column objects are
            // added as fields just below, so the alias has to be set first.
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = AdditiveLineDistributionValueViewModel.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = AdditiveLineDistributionValueViewModel.FieldsName.UndertakingName;

            tableQuery.Fields.Add(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ItemCode]);
            tableQuery.Fields.Add(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ItemName]);
            tableQuery.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            tableQuery.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);

            // Links T0.AdditiveLineId to T1.Id, which gives access to the line's item columns and
            // its ContractAdditiveId.
            tableQuery.Joins.Add(new Join(tableQueryAdditiveLine, new WhereCollection(new QueryParam(additiveLineDistributionValue.Collumns[AdditiveLineDistributionValue.FieldsName.AdditiveLineId]) { Value1Column = new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.Id]) })));
            // Links the distribution value's UndertakingId column to T2.Id.
            tableQuery.Joins.Add(new Join(tableQueryUndertaking, new WhereCollection(new QueryParam(additiveLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) })));

            // The additive filter sits on the joined line, not on T0, so the result covers the
            // values of every line of that additive.
            tableQuery.Where.Add(new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId], additiveId));

            return additiveLineDistributionValue.FillCollection<AdditiveLineDistributionValueViewModel>(tableQuery);
        }
    }
}

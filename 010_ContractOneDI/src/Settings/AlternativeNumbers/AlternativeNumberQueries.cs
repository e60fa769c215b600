/*
 * Reads the alternative-number settings to decide whether a contract type uses automatic
 * alternative numbering. A row applies when its contract type equals the given type or is None, so
 * a None row applies to every type. Each method creates its own contract object and query, so no
 * state is shared between calls. The overloads that take an id leave out the row with that id.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Settings.AlternativeNumbers
{
    public class AlternativeNumberQueries
    {
        public bool UseAutomaticAlternativeNumber(ContractTypeEnum contractType)
        {
            var contract = DBContractOne.CreateObject<AlternativeNumberContract>();
            var query = new TableQuery(contract, false);

            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType], contractType));
            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType],
                ContractTypeEnum.None) { Relationship = eRelationship.Or });

            // True as soon as one row matches, either a row for this type or a None row.
            return contract.FillCollection<AlternativeNumberContract>(query).Any();
        }

        public bool UseAutomaticAlternativeNumber(int id, ContractTypeEnum contractType)
        {
            var contract = DBContractOne.CreateObject<AlternativeNumberContract>();
            var query = new TableQuery(contract, false);
            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.Id], eCondition.Different, id));

            // The two type conditions go into their own WhereCollection, which keeps their Or
            // apart from the Id condition, so the query asks for Id different AND (type OR None).
            WhereCollection wheres = new()
            {
                new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType], contractType),
                new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType],
                ContractTypeEnum.None) { Relationship = eRelationship.Or }
            };
            query.Wheres.Add(wheres);

            return contract.FillCollection<AlternativeNumberContract>(query).Any();
        }
        /// <summary>
        /// Ignores contract type: true when any row other than the given id exists. With only row 5
        /// in the table, passing 5 returns false.
        /// </summary>
        public bool ExistAnyAlternativeNumber(int id)
        {
            var contract = DBContractOne.CreateObject<AlternativeNumberContract>();
            var query = new TableQuery(contract, false);
            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.Id], eCondition.Different, id));

            return contract.FillCollection<AlternativeNumberContract>(query).Any();
        }


        public AlternativeNumberContract? GetAlternativeNumber(ContractTypeEnum contractType)
        {
            var contract = DBContractOne.CreateObject<AlternativeNumberContract>();
            var query = new TableQuery(contract, false);

            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType], contractType));
            query.Where.Add(new QueryParam(contract.Collumns[AlternativeNumberContract.FieldsName.ContractType],
                ContractTypeEnum.None) { Relationship = eRelationship.Or });

            // Returns null when no row matches. When both a row for this type and a None row
            // exist, the one returned depends on row order, which this query does not set.
            return contract.FillCollection<AlternativeNumberContract>(query).FirstOrDefault();
        }
    }
}

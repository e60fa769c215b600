/*
 * Looks up discount groups in the ContractOne store, either the one flagged as default or one by
 * its key, returning the entity directly.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using System.Linq;

namespace ContractOne.Infra.Contracts
{
    public class DiscountGroupRepository : IDiscountGroupRepository
    {
        public DiscountGroup GetDefault()
        {
            // Filters on Default equal to 1; FirstOrDefault gives null when no group is flagged
            // and the first row when several are.
            return DBContractOne.GetAll<DiscountGroup>(new System.Collections.Generic.KeyValuePair<string, object>(DiscountGroup.FieldsName.Default, 1)).FirstOrDefault();
        }
        public DiscountGroup GetById(int id)
        {
            var ret = DBContractOne.GetByKey<DiscountGroup>(id);
            return ret;
        }
    }
}

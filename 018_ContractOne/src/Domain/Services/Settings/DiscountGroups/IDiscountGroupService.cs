/*
 * Handles discount group maintenance: each write, including batch SaveFromList, returns a
 * ContractOneResultResponse instead of void, while reads return entities directly, and
 * FilterByDescription searches by a description string.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Settings.DiscountGroups;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.DiscountGroups
{
    public interface IDiscountGroupService
    {
        ContractOneResultResponse Add(DiscountGroup discountGroup);
        ContractOneResultResponse Remove(DiscountGroup discountGroup);
        ContractOneResultResponse Update(DiscountGroup discountGroup);
        DiscountGroup GetByKey(int id);
        List<DiscountGroup> GetAll();
        List<DiscountGroup> FilterByDescription(string description);
        ContractOneResultResponse SaveFromList(List<DiscountGroup> discountGroups);
    }
}

/*
 * Declares persistence for discount groups, with a full listing and a filter by description text.
 */
using ContractOne.Domain.Settings.DiscountGroups;

namespace ContractOne.Domain.Security.Settings.DiscountGroups;

public interface IDiscountGroupRepository
{
    void Add(DiscountGroup discountGroup);

    void Delete(DiscountGroup discountGroup);

    void Update(DiscountGroup discountGroup);

    DiscountGroup GetByKey(int id);

    List<DiscountGroup> GetAll();

    List<DiscountGroup> FilterByDescription(string description);
}

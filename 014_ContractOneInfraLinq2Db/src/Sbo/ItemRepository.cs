/*
 * Looks up items by item code in the logged company's database, either as the whole Item or as a
 * three-field ItemToBillDTO. Both lookups share the predicate from ItemFilter.GetItemByItemCode,
 * so they match the same row for a given code.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class ItemRepository : BaseRepository<Item>, IItemRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public ItemRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public Item? GetItemByItemCode(string itemCode)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, ItemFilter.GetItemByItemCode(itemCode));
    }

    /// <summary>
    /// The projection is part of the query, so only ItemCode, ItemName and UgpEntry are selected;
    /// FirstOrDefault gives null when no item matches the code.
    /// </summary>
    public ItemToBillDTO? GetItemToBillDTO(string itemCode)
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable<Item>(db)
            .Where(ItemFilter.GetItemByItemCode(itemCode))
            .Select(c => new ItemToBillDTO
            {
                ItemCode = c.ItemCode,
                ItemName = c.ItemName,
                UgpEntry = c.UgpEntry
            }).FirstOrDefault());
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}

/*
 * Answers whether an item code is a product tree, fetches a tree by item code, and lists all
 * trees.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.ProductTrees
{
    public interface IProductTreeRepository
    {
        bool IsProductTree(string itemCode);

        ProductTree GetByKey(string itemCode);

        List<ProductTree> GetAll();
    }
}

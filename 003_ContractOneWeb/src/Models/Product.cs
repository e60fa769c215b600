/*
 * Wraps an item list for a response. The list passed in is kept as is, not copied.
 */
using System.Collections.Generic;
using ContractOne.Domain.BusinessOne.Items;

namespace ContractOne.Web.Models
{
    public class Product
    {
        public List<Item> ProductCollection { get; set; }

        public Product(List<Item> productCollection)
        {
            ProductCollection = productCollection;
        }
    }
}

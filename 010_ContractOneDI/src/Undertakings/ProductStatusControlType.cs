/*
 * Defines a domain table with three product status control choices, None, Yes and No, each with a
 * Portuguese description. The handler wired in the constructor sets InicialValues to a new
 * three-entry list each time OnBeforeLoadValues fires. Undertaking stores one of these values as
 * an int in ProductStatusControl and defaults new records to Yes.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings
{
    public class ProductStatusControlType : TableAdapterDomain<ProductStatusControlTypeEnum>
    {
        public ProductStatusControlType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ProductStatusControlType_OnBeforeLoadValues;
        }

        private void ProductStatusControlType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new ProductStatusControlType { ID = ProductStatusControlTypeEnum.None, Description = "Nâo Definido" },
                new ProductStatusControlType { ID = ProductStatusControlTypeEnum.Yes, Description = "Sim" },
                new ProductStatusControlType { ID = ProductStatusControlTypeEnum.No, Description = "Não" }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductStatusControlType");
        }
    }
}

/*
 * Domain table of value types with three fixed entries: not defined, percentage and value. The
 * constructor names the table and subscribes to the before-load event. Each time values are about
 * to load, the handler replaces InicialValues with a new list of those entries.
 */
using Obberel.DI;

namespace ContractOne.DI.Contracts
{
    public class TypeValue : TableAdapterDomain<TypeValueEnum>
    {
        public TypeValue() : base(Definition.TableName)
        {
            OnBeforeLoadValues += TypeValue_OnBeforeLoadValues;
        }

        public void TypeValue_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Each row's ID is a TypeValueEnum member, so the rows and the enum stay matched by
            // value.
            InicialValues = new System.Collections.Generic.List<TableAdapter> 
            { 
                new TypeValue() { ID = TypeValueEnum.None, Description = "Não Definido" },
                new TypeValue() { ID = TypeValueEnum.Percentage, Description = "Percentual" },
                new TypeValue() { ID = TypeValueEnum.Value, Description = "Valor" }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("TypeValue");
        }
    }
}

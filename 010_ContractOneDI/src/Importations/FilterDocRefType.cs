/*
 * Domain table of FilterDocRefTypeEnum values, built on TableAdapterDomain under the table name
 * from Definition. Before values load, a handler supplies two initial entries, Contract and
 * Measurement.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Importations
{
    public class FilterDocRefType : TableAdapterDomain<FilterDocRefTypeEnum>
    {
        public FilterDocRefType()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += IntegrationType_OnBeforeLoadValues;
        }

        private void IntegrationType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Replaces InicialValues with a fresh list on each load event; each entry is itself a
            // FilterDocRefType.
            InicialValues = new List<TableAdapter>
            {
                new FilterDocRefType(){ID = FilterDocRefTypeEnum.Contract, Description = "Contrato"},
                new FilterDocRefType(){ID = FilterDocRefTypeEnum.Measurement, Description = "Medição"},
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("FilterDocRefType");
        }
    }
}

/*
 * A domain table adapter for ReadjustmentValueTypeEnum, stored in the table named through
 * Prefix.DefaultTableName. Before values load, it seeds two rows, None and PriceList, with their
 * Portuguese descriptions.
 */
using ContractOne.Common;

using Obberel.DI;

using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Readjustment
{
    public class ReadjustmentValueType : TableAdapterDomain<ReadjustmentValueTypeEnum>
    {
        public ReadjustmentValueType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += ReadjustmentValueType_OnBeforeLoadValues;
        }

        /// <summary>
        /// Each time the event fires, InicialValues is replaced with a new two-row list rather than
        /// appended to.
        /// </summary>
        private void ReadjustmentValueType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new ReadjustmentValueType { ID = ReadjustmentValueTypeEnum.None,       Description = EnumDescription.None },
                new ReadjustmentValueType { ID = ReadjustmentValueTypeEnum.PriceList,  Description = EnumDescription.PriceList },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReadjustmentValueType");
        }

        public struct EnumDescription
        {
            public static readonly string None = "Não Definido";
            public static readonly string PriceList = "Lista de Preço";
        }
    }
}

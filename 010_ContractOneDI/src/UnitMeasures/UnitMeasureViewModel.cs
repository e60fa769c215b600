/*
 * Exposes a unit of measure as a Symbol and a Name through TableAdapterField-backed properties.
 * Create is overridden to do nothing, and there are no event handlers. The labels are used as
 * written, without i18n.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.UnitMeasures
{
    public class UnitMeasureViewModel : TableAdapter
    {
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string Symbol = "Symbol";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            public static readonly string Symbol = "Sigla";
            public static readonly string Name = "Descrição";
        }

        /// <summary>
        /// Symbol is built with DbType.String, a size of 3 and the further arguments null, true and
        /// false. Name passes only a size of 100.
        /// </summary>
        private readonly TableAdapterField m_Symbol = new TableAdapterField(FieldsName.Symbol, FieldsDescription.Symbol, DbType.String, 3, null, true, false);

        public string Symbol
        {
            get => m_Symbol.GetString();
            set => m_Symbol.Value = value;
        }

        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        public string Name
        {
            get => m_Name.GetString();
            set => m_Name.Value = value;
        }
    }
}

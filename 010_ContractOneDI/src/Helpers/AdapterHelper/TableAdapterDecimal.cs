using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single decimal value read from a query result: the query gives the column the alias
    /// FieldsName.DecimalColumn and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterDecimal : TableAdapter
    {
        readonly TableAdapterField m_DecimalColumn = new(FieldsName.DecimalColumn, null, DbType.Decimal);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string DecimalColumn = "DecimalColumn";
        }

        public decimal DecimalColumn
        {
            get => m_DecimalColumn.GetDecimal();
            set => m_DecimalColumn.Value = value;
        }
    }
}

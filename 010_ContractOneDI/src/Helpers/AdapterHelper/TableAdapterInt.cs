using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single whole number read from a query result: the query gives the column the alias
    /// FieldsName.IntColumn and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterInt : TableAdapter
    {
        readonly TableAdapterField m_IntColumn = new(FieldsName.IntColumn, null, DbType.Int32);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string IntColumn = "IntColumn";
        }

        public int IntColumn
        {
            get => m_IntColumn.GetInt32();
            set => m_IntColumn.Value = value;
        }
    }
}

using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single text read from a query result: the query gives the column the alias
    /// FieldsName.StringColumn and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterString : TableAdapter
    {
        readonly TableAdapterField m_StringColumn = new(FieldsName.StringColumn, null, 254);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string StringColumn = "StringColumn";
        }

        public string StringColumn
        {
            get => m_StringColumn.GetString();
            set => m_StringColumn.Value = value;
        }
    }
}

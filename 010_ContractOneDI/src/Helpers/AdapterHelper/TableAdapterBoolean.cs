using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single yes/no value read from a query result: the query gives the column the alias
    /// FieldsName.BooleanColumn and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterBoolean : TableAdapter
    {
        readonly TableAdapterField m_BooleanColumn = new(FieldsName.BooleanColumn, null, DbType.Boolean);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string BooleanColumn = "BooleanColumn";
        }

        public bool BooleanColumn
        {
            get => m_BooleanColumn.GetBoolean();
            set => m_BooleanColumn.Value = value;
        }
    }
}

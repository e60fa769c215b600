using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single date read from a query result: the query gives the column the alias
    /// FieldsName.DateTimeColumn and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterDateTime : TableAdapter
    {
        readonly TableAdapterField m_DateTimeColumn = new(FieldsName.DateTimeColumn, null, DbType.DateTime);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string DateTimeColumn = "DateTimeColumn";
        }

        public System.DateTime DateTimeColumn
        {
            get => m_DateTimeColumn.GetDateTime();
            set => m_DateTimeColumn.Value = value;
        }
    }
}

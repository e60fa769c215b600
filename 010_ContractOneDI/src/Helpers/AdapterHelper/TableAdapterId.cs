using Obberel.DI;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Holds a single id read from a query result: the query gives the column the alias
    /// FieldsName.Id and FillCollection maps it here. It stands for no table.
    /// </summary>
    public class TableAdapterId : TableAdapter
    {
        readonly TableAdapterField m_Id = new(FieldsName.Id, null, DbType.Int32);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
    }
}

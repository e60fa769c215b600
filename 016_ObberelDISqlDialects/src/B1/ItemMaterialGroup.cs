using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Itens
{
    /// <summary>
    /// A material group of the company's items (OMGP), joined to the item by its MatGrp. The table
    /// is the company's own: it is read, never created.
    /// </summary>
    public class ItemMaterialGroup : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OMGP";
        }

        public struct FieldsName
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string Descrip = "Descrip";
        }

        public struct Description
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string Descrip = "Descrip";
        }

        private readonly TableAdapterField m_AbsEntry = new TableAdapterField(FieldsName.AbsEntry, Description.AbsEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Descrip = new TableAdapterField(FieldsName.Descrip, Description.Descrip, 100);

        public ItemMaterialGroup(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int AbsEntry { get { return m_AbsEntry.GetInt32(); } set { m_AbsEntry.Value = value; } }
        public string Descrip { get { return m_Descrip.GetString(); } set { m_Descrip.Value = value; } }
    }
}

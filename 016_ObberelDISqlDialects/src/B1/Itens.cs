using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Itens
{
    /// <summary>
    /// An item of the company (OITM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public class Item : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OITM";
        }

        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string DfltWH = "DfltWH";
            public static readonly string InvntItem = "InvntItem";
            public static readonly string PrchseItem = "PrchseItem";
            public static readonly string SellItem = "SellItem";
            public static readonly string ItemClass = "ItemClass";
            public static readonly string MatGrp = "MatGrp";
            public static readonly string UgpEntry = "UgpEntry";
            public static readonly string validFor = "validFor";
        }

        public struct Description
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string DfltWH = "DfltWH";
            public static readonly string InvntItem = "InvntItem";
            public static readonly string PrchseItem = "PrchseItem";
            public static readonly string SellItem = "SellItem";
            public static readonly string ItemClass = "ItemClass";
            public static readonly string MatGrp = "MatGrp";
            public static readonly string UgpEntry = "UgpEntry";
            public static readonly string validFor = "validFor";
        }

        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50) { IsKey = true };
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, Description.ItemName, 200);
        private readonly TableAdapterField m_ItmsGrpCod = new TableAdapterField(FieldsName.ItmsGrpCod, Description.ItmsGrpCod, DbType.Int32);
        private readonly TableAdapterField m_DfltWH = new TableAdapterField(FieldsName.DfltWH, Description.DfltWH, 8);
        private readonly TableAdapterField m_InvntItem = new TableAdapterField(FieldsName.InvntItem, Description.InvntItem, 1);
        private readonly TableAdapterField m_PrchseItem = new TableAdapterField(FieldsName.PrchseItem, Description.PrchseItem, 1);
        private readonly TableAdapterField m_SellItem = new TableAdapterField(FieldsName.SellItem, Description.SellItem, 1);
        private readonly TableAdapterField m_ItemClass = new TableAdapterField(FieldsName.ItemClass, Description.ItemClass, 1);
        private readonly TableAdapterField m_MatGrp = new TableAdapterField(FieldsName.MatGrp, Description.MatGrp, DbType.Int32);
        private readonly TableAdapterField m_UgpEntry = new TableAdapterField(FieldsName.UgpEntry, Description.UgpEntry, DbType.Int32);
        private readonly TableAdapterField m_validFor = new TableAdapterField(FieldsName.validFor, Description.validFor, 1);

        public Item() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Item(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }
        public int ItmsGrpCod { get { return m_ItmsGrpCod.GetInt32(); } set { m_ItmsGrpCod.Value = value; } }
        public string DfltWH { get { return m_DfltWH.GetString(); } set { m_DfltWH.Value = value; } }
        public string InvntItem { get { return m_InvntItem.GetString(); } set { m_InvntItem.Value = value; } }
        public string PrchseItem { get { return m_PrchseItem.GetString(); } set { m_PrchseItem.Value = value; } }
        public string SellItem { get { return m_SellItem.GetString(); } set { m_SellItem.Value = value; } }
        public string ItemClass { get { return m_ItemClass.GetString(); } set { m_ItemClass.Value = value; } }
        public int MatGrp { get { return m_MatGrp.GetInt32(); } set { m_MatGrp.Value = value; } }
        public int UgpEntry { get { return m_UgpEntry.GetInt32(); } set { m_UgpEntry.Value = value; } }
        public string validFor { get { return m_validFor.GetString(); } set { m_validFor.Value = value; } }
    }
}

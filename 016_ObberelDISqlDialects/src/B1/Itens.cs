/*
 * Maps the company's item master and the tables around it (price lists, item groups, prices per
 * list, stock per warehouse and product trees) to typed TableAdapter classes. Each class names its
 * table in Definition and keeps one TableAdapterField per column. Its properties convert the
 * stored value to a string, int, decimal or enum on read, and back on write. The classes hold no
 * references to one another: records relate only by matching values, such as ItemCode across Item,
 * ItemPrice, ItemWareHouse and ProductTree.Code, or Item.ItmsGrpCod with ItemGroup. Every class
 * here overrides Create with an empty body.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Itens
{
    /// <summary>
    /// The class of an item: a service or a material (a product, a resource of a budget).
    /// </summary>
    public enum ItemClassType
    {
        /// <summary>
        /// None is what the ItemClass getter returns for any stored code other than "1" or "2", and
        /// the setter writes null for it.
        /// </summary>
        None = 0,
        Service = 1,
        Product = 2,
        /// <summary>
        /// Resource shares the value 2 with Product, so the two cannot be told apart at run time:
        /// storing Resource writes "2", and reading it back gives a value equal to Product.
        /// </summary>
        Resource = Product,
    }

    /// <summary>
    /// An item of the company (OITM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Item : TableAdapter
    {
        /// <summary>
        /// TableName is handed to the base constructor together with the company database.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "OITM";
        }

        /// <summary>
        /// These strings are the column names, passed as the first argument of each field below.
        /// B1Helper also uses them as keys into Collumns, for example FieldsName.ItemCode in
        /// GetItem.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string DfltWH = "DfltWH";
            public static readonly string InvntItem = "InvntItem";
            public static readonly string BuyUnitMsr = "BuyUnitMsr";
            public static readonly string InvntryUom = "InvntryUom";
            public static readonly string PrchseItem = "PrchseItem";
            public static readonly string SellItem = "SellItem";
            public static readonly string ItemClass = "ItemClass";
            public static readonly string MatGrp = "MatGrp";
            public static readonly string UgpEntry = "UgpEntry";
            public static readonly string validFor = "validFor";
            public static readonly string ItemType = "ItemType";
        }

        /// <summary>
        /// Description repeats each column name and is passed as the second argument of every field
        /// below.
        /// </summary>
        public struct Description
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string DfltWH = "DfltWH";
            public static readonly string InvntItem = "InvntItem";
            public static readonly string BuyUnitMsr = "BuyUnitMsr";
            public static readonly string InvntryUom = "InvntryUom";
            public static readonly string PrchseItem = "PrchseItem";
            public static readonly string SellItem = "SellItem";
            public static readonly string ItemClass = "ItemClass";
            public static readonly string MatGrp = "MatGrp";
            public static readonly string UgpEntry = "UgpEntry";
            public static readonly string validFor = "validFor";
            public static readonly string ItemType = "ItemType";
        }

        /// <summary>
        /// ItemCode is Item's only key. It is marked through the IsKey initializer rather than the
        /// isKey argument used for the Int32 keys in this file. Text fields take a size, here 50,
        /// in place of a DbType.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50) { IsKey = true };
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, Description.ItemName, 200);
        private readonly TableAdapterField m_ItmsGrpCod = new TableAdapterField(FieldsName.ItmsGrpCod, Description.ItmsGrpCod, DbType.Int32);
        /// <summary>
        /// DfltWH is sized 8, the same as WhsCode in ItemWareHouse, so a default warehouse code
        /// fits that table's key field.
        /// </summary>
        private readonly TableAdapterField m_DfltWH = new TableAdapterField(FieldsName.DfltWH, Description.DfltWH, 8);
        /// <summary>
        /// InvntItem, PrchseItem, SellItem, ItemClass, validFor and ItemType are all
        /// single-character text columns. Only InvntItem and ItemClass convert their value in the
        /// properties below; the rest are handed back as stored.
        /// </summary>
        private readonly TableAdapterField m_InvntItem = new TableAdapterField(FieldsName.InvntItem, Description.InvntItem, 1);
        private readonly TableAdapterField m_BuyUnitMsr = new TableAdapterField(FieldsName.BuyUnitMsr, Description.BuyUnitMsr, 100);
        private readonly TableAdapterField m_InvntryUom = new TableAdapterField(FieldsName.InvntryUom, Description.InvntryUom, 100);
        private readonly TableAdapterField m_PrchseItem = new TableAdapterField(FieldsName.PrchseItem, Description.PrchseItem, 1);
        private readonly TableAdapterField m_SellItem = new TableAdapterField(FieldsName.SellItem, Description.SellItem, 1);
        private readonly TableAdapterField m_ItemClass = new TableAdapterField(FieldsName.ItemClass, Description.ItemClass, 1);
        /// <summary>
        /// MatGrp is the Int32 that matches ItemMaterialGroup.AbsEntry, just as ItmsGrpCod above
        /// matches ItemGroup.ItmsGrpCod.
        /// </summary>
        private readonly TableAdapterField m_MatGrp = new TableAdapterField(FieldsName.MatGrp, Description.MatGrp, DbType.Int32);
        private readonly TableAdapterField m_UgpEntry = new TableAdapterField(FieldsName.UgpEntry, Description.UgpEntry, DbType.Int32);
        private readonly TableAdapterField m_validFor = new TableAdapterField(FieldsName.validFor, Description.validFor, 1);
        private readonly TableAdapterField m_ItemType = new TableAdapterField(FieldsName.ItemType, Description.ItemType, 1);

        /// <summary>
        /// Binds to the company database that Connection.Instance names at construction time.
        /// B1Helper passes the database explicitly through the other constructor instead, so its
        /// lookups can target any company.
        /// </summary>
        public Item() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Item(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OITM.
        /// </summary>
        public override void Create()
        {
        }

        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }
        /// <summary>
        /// Int32 properties like this one read through GetInt32 and write the int straight into the
        /// field's Value, with no range check here.
        /// </summary>
        public int ItmsGrpCod { get { return m_ItmsGrpCod.GetInt32(); } set { m_ItmsGrpCod.Value = value; } }
        public string DfltWH { get { return m_DfltWH.GetString(); } set { m_DfltWH.Value = value; } }
        /// <summary>
        /// Whether the item is kept in stock ("Y"/"N" as stored).
        /// </summary>
        public eYesNo InvntItem { get { return YesNoClass.ToYesNoEnum(m_InvntItem.GetString()); } set { m_InvntItem.Value = value.ToYesNoString(); } }
        public string BuyUnitMsr { get { return m_BuyUnitMsr.GetString(); } set { m_BuyUnitMsr.Value = value; } }
        public string InvntryUom { get { return m_InvntryUom.GetString(); } set { m_InvntryUom.Value = value; } }
        /// <summary>
        /// PrchseItem and SellItem are returned as the raw stored text, unlike InvntItem, so
        /// callers compare the stored characters themselves.
        /// </summary>
        public string PrchseItem { get { return m_PrchseItem.GetString(); } set { m_PrchseItem.Value = value; } }
        public string SellItem { get { return m_SellItem.GetString(); } set { m_SellItem.Value = value; } }
        /// <summary>
        /// Stored as the class's code: 1 a service, 2 a material.
        /// </summary>
        public ItemClassType ItemClass
        {
            get
            {
                // Worked example: a stored "1" reads as Service and "2" as Product. Null, empty or
                // any other text fails both tests and falls through to None.
                var code = m_ItemClass.GetString();
                return code == "1" ? ItemClassType.Service : code == "2" ? ItemClassType.Product : ItemClassType.None;
            }
            // Writing None clears the column to null. Any other member is written as its number in
            // text, so Service gives "1" and Product or Resource gives "2", the very codes the
            // getter reads back.
            set { m_ItemClass.Value = value == ItemClassType.None ? null : ((int)value).ToString(); }
        }
        public int MatGrp { get { return m_MatGrp.GetInt32(); } set { m_MatGrp.Value = value; } }
        public int UgpEntry { get { return m_UgpEntry.GetInt32(); } set { m_UgpEntry.Value = value; } }
        public string validFor { get { return m_validFor.GetString(); } set { m_validFor.Value = value; } }
        /// <summary>
        /// The item's kind as stored: "I" an item, "L" labour, "T" travel.
        /// </summary>
        public string ItemType { get { return m_ItemType.GetString(); } set { m_ItemType.Value = value; } }
    }

    /// <summary>
    /// A price list (OPLN). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class PriceList : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The list number in this table is what ItemPrice.PriceList and the priceList argument
            /// of B1Helper.GetItemPrice refer to.
            /// </summary>
            public static readonly string TableName = "OPLN";
        }

        public struct FieldsName
        {
            public static readonly string ListNum = "ListNum";
            public static readonly string ListName = "ListName";
        }

        public struct Description
        {
            public static readonly string ListNum = "ListNum";
            public static readonly string ListName = "ListName";
        }

        /// <summary>
        /// ListNum, an Int32, is the only key; ListName is text sized 32.
        /// </summary>
        private readonly TableAdapterField m_ListNum = new TableAdapterField(FieldsName.ListNum, Description.ListNum, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ListName = new TableAdapterField(FieldsName.ListName, Description.ListName, 32);

        public PriceList() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public PriceList(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OPLN.
        /// </summary>
        public override void Create()
        {
        }

        public int ListNum { get { return m_ListNum.GetInt32(); } set { m_ListNum.Value = value; } }
        public string ListName { get { return m_ListName.GetString(); } set { m_ListName.Value = value; } }
    }

    /// <summary>
    /// An item group (OITB). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class ItemGroup : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OITB";
        }

        public struct FieldsName
        {
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string ItmsGrpNam = "ItmsGrpNam";
        }

        public struct Description
        {
            public static readonly string ItmsGrpCod = "ItmsGrpCod";
            public static readonly string ItmsGrpNam = "ItmsGrpNam";
        }

        /// <summary>
        /// ItmsGrpCod is the Int32 key that Item.ItmsGrpCod points at; the group name is text sized
        /// 20.
        /// </summary>
        private readonly TableAdapterField m_ItmsGrpCod = new TableAdapterField(FieldsName.ItmsGrpCod, Description.ItmsGrpCod, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ItmsGrpNam = new TableAdapterField(FieldsName.ItmsGrpNam, Description.ItmsGrpNam, 20);

        public ItemGroup() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public ItemGroup(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OITB.
        /// </summary>
        public override void Create()
        {
        }

        public int ItmsGrpCod { get { return m_ItmsGrpCod.GetInt32(); } set { m_ItmsGrpCod.Value = value; } }
        public string ItmsGrpNam { get { return m_ItmsGrpNam.GetString(); } set { m_ItmsGrpNam.Value = value; } }
    }

    /// <summary>
    /// The price of an item in a price list (ITM1). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class ItemPrice : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ITM1";
        }

        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string PriceList = "PriceList";
            public static readonly string Price = "Price";
        }

        public struct Description
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string PriceList = "PriceList";
            public static readonly string Price = "Price";
        }

        /// <summary>
        /// ItemCode and PriceList are both marked as key, so a row is identified by the item and
        /// the list together. B1Helper.GetItemPrice filters on both values and takes the first row
        /// that comes back.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50) { IsKey = true };
        private readonly TableAdapterField m_PriceList = new TableAdapterField(FieldsName.PriceList, Description.PriceList, DbType.Int32, isKey: true);
        /// <summary>
        /// Price is a Decimal field read through GetDecimal, so the amount reaches callers as a
        /// decimal rather than a floating-point number.
        /// </summary>
        private readonly TableAdapterField m_Price = new TableAdapterField(FieldsName.Price, Description.Price, DbType.Decimal);

        public ItemPrice() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public ItemPrice(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for ITM1.
        /// </summary>
        public override void Create()
        {
        }

        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public int PriceList { get { return m_PriceList.GetInt32(); } set { m_PriceList.Value = value; } }
        public decimal Price { get { return m_Price.GetDecimal(); } set { m_Price.Value = value; } }
    }

    /// <summary>
    /// The stock of an item in a warehouse (OITW). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class ItemWareHouse : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OITW";
        }

        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string OnHand = "OnHand";
            public static readonly string IsCommited = "IsCommited";
        }

        public struct Description
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string OnHand = "OnHand";
            public static readonly string IsCommited = "IsCommited";
        }

        /// <summary>
        /// ItemCode and WhsCode are both marked as key, so each row stands for one item in one
        /// warehouse; the two codes are text sized 50 and 8.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50) { IsKey = true };
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, Description.WhsCode, 8) { IsKey = true };
        /// <summary>
        /// OnHand and IsCommited are separate Decimal columns, each read on its own through
        /// GetDecimal; no property in this class combines them.
        /// </summary>
        private readonly TableAdapterField m_OnHand = new TableAdapterField(FieldsName.OnHand, Description.OnHand, DbType.Decimal);
        private readonly TableAdapterField m_IsCommited = new TableAdapterField(FieldsName.IsCommited, Description.IsCommited, DbType.Decimal);

        public ItemWareHouse() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public ItemWareHouse(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OITW.
        /// </summary>
        public override void Create()
        {
        }

        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string WhsCode { get { return m_WhsCode.GetString(); } set { m_WhsCode.Value = value; } }
        public decimal OnHand { get { return m_OnHand.GetDecimal(); } set { m_OnHand.Value = value; } }
        public decimal IsCommited { get { return m_IsCommited.GetDecimal(); } set { m_IsCommited.Value = value; } }
    }

    /// <summary>
    /// A product tree of the company (OITT): Code is the item the tree makes, TreeType its kind
    /// and Qauntity (the ERP's spelling) the quantity it makes. The table is the company's own:
    /// it is read, never created.
    /// </summary>
    public class ProductTree : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OITT";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string TreeType = "TreeType";
            public static readonly string Qauntity = "Qauntity";
        }

        public struct Description
        {
            public static readonly string Code = "Code";
            public static readonly string TreeType = "TreeType";
            public static readonly string Qauntity = "Qauntity";
        }

        /// <summary>
        /// Code is the sole key and is sized 50 like Item.ItemCode, so any item code fits.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, 50) { IsKey = true };
        /// <summary>
        /// TreeType is a single-character text field returned as stored, with no conversion to the
        /// integer constants of ItemTreeType.
        /// </summary>
        private readonly TableAdapterField m_TreeType = new TableAdapterField(FieldsName.TreeType, Description.TreeType, 1);
        /// <summary>
        /// Qauntity is a Decimal field, and its column name and property both keep the same
        /// spelling as FieldsName.Qauntity.
        /// </summary>
        private readonly TableAdapterField m_Qauntity = new TableAdapterField(FieldsName.Qauntity, Description.Qauntity, DbType.Decimal);

        public ProductTree(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OITT.
        /// </summary>
        public override void Create()
        {
        }

        public string Code { get { return m_Code.GetString(); } set { m_Code.Value = value; } }
        public string TreeType { get { return m_TreeType.GetString(); } set { m_TreeType.Value = value; } }
        public decimal Qauntity { get { return m_Qauntity.GetDecimal(); } set { m_Qauntity.Value = value; } }
    }
}

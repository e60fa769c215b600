/*
 * Maps one table row onto typed properties on top of the TableAdapter base class: three text
 * columns (Code, ItemName, Father) and two decimal columns (Price, Quantity). Each property reads
 * and writes a private TableAdapterField rather than a plain backing field. Those fields are built
 * from the FieldsName and FieldsDescription constants. Instances can be bound to the default
 * database or, through the string constructor, to a named company database.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.Itens
{
    public class ProductTreeLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ITT1";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string ItemName = "ItemName";
            public static readonly string Price = "Price";
            public static readonly string Quantity = "Quantity";
            public static readonly string Father = "Father";
        }

        public struct FieldsDescription
        {
            public static readonly string Code = "Code";
            public static readonly string ItemName = "ItemName";
            public static readonly string Price = "Price";
            public static readonly string Quantity = "Quantity";
            public static readonly string Father = "Father";
        }

        /// <summary>
        /// Create is overridden with an empty body, so calling it on this adapter does nothing.
        /// </summary>
        public override void Create() { }

        /// <summary>
        /// The text fields pass a length of 100 as the third argument, while Price and Quantity
        /// pass DbType.Decimal and no length.
        /// </summary>
        readonly TableAdapterField m_Code = new(FieldsName.Code, FieldsDescription.Code, 100);
        readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 100);
        readonly TableAdapterField m_Price = new(FieldsName.Price, FieldsDescription.Price, DbType.Decimal);
        readonly TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        readonly TableAdapterField m_Father = new(FieldsName.Father, FieldsDescription.Father, 100);

        public ProductTreeLine() : base(Definition.TableName) { }

        /// <summary>
        /// Runs the parameterless constructor first, so the table name is passed to the base before
        /// DBName is set to the given company database.
        /// </summary>
        public ProductTreeLine(string pCompanyDb) : this()
        {
            this.DBName = pCompanyDb;
        }

        public string Code
        {
            get => m_Code.GetString();
            set => m_Code.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        public decimal Price
        {
            get => m_Price.GetDecimal();
            set => m_Price.Value = value;
        }

        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }

        public string Father
        {
            get => m_Father.GetString();
            set => m_Father.Value = value;
        }
    }
}

/*
 * Exposes two integer columns of a table as typed properties through the TableAdapter base. Each
 * column is backed by a TableAdapterField declared with DbType.Int32. Instances can be built for
 * the default database or, through the string constructor, bound to a named company database.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.Itens
{
    public class UoMGroupDetail : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "UGP1";
        }

        public struct FieldsName
        {
            public static readonly string UgpEntry = "UgpEntry";
            public static readonly string UomEntry = "UomEntry";
        }
        
        public struct FieldsDescription
        {
            public static readonly string UgpEntry = "Entrada de ausência de grupo de unidades de medida";
            public static readonly string UomEntry = "UomEntry";
        }

        public override void Create() { }

        /// <summary>
        /// Both fields are declared as DbType.Int32 and read back with GetInt32, so the values stay
        /// int from field to property.
        /// </summary>
        readonly TableAdapterField m_UgpEntry = new(FieldsName.UgpEntry, FieldsDescription.UgpEntry, DbType.Int32);
        readonly TableAdapterField m_UomEntry = new(FieldsName.UomEntry, FieldsDescription.UomEntry, DbType.Int32);

        public UoMGroupDetail() : base(Definition.TableName) { }

        public UoMGroupDetail(string pCompanyDb) : this()
        {
            this.DBName = pCompanyDb;
        }

        public int UgpEntry
        {
            get => m_UgpEntry.GetInt32();
            set => m_UgpEntry.Value = value;
        }

        public int UomEntry
        {
            get => m_UomEntry.GetInt32();
            set => m_UomEntry.Value = value;
        }
    }
}

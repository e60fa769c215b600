/*
 * Maps a two-column table, Id and Name, onto properties backed by TableAdapterField instances. The
 * constructor only passes the prefixed table name to the TableAdapter base. Unlike Pattern, it
 * registers no event handlers, so nothing checks Name before a save.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Budget
{
    public class PatternType : TableAdapter
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("PartnerType");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Name = "Nome";
        }

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);

        /// <summary>
        /// The properties read and write the fields' Value directly, so the fields are the only
        /// storage for the record.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }


        public PatternType() : base(Definition.TableName, true)
        {
        }
    }
}

/*
 * Maps two company tables about user-defined fields. UserField describes a field of some table,
 * and UserFieldValuesDefinition lists the valid values such a field accepts. Both classes declare
 * TableID and FieldID the same way and as keys, so a value row ties to a field row through that
 * pair. The value table adds IndexID as a third key so one field can hold several values.
 * Properties pass values straight through their descriptors, and neither class creates its table,
 * since Create is empty in both.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.UserTables
{
    /// <summary>
    /// A valid value of a user field (UFD1). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class UserFieldValuesDefinition : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "UFD1";
        }

        public struct FieldsName
        {
            public static readonly string TableID = "TableID";
            public static readonly string FieldID = "FieldID";
            public static readonly string IndexID = "IndexID";
            public static readonly string FldValue = "FldValue";
            public static readonly string Descr = "Descr";
        }

        public struct Description
        {
            public static readonly string TableID = "TableID";
            public static readonly string FieldID = "FieldID";
            public static readonly string IndexID = "IndexID";
            public static readonly string FldValue = "FldValue";
            public static readonly string Descr = "Descr";
        }

        /// <summary>
        /// TableID is text and FieldID an integer. With IndexID they form a three-part key, so two
        /// valid values of field 3 of one table are two rows that differ only in IndexID.
        /// </summary>
        private readonly TableAdapterField m_TableID = new TableAdapterField(FieldsName.TableID, Description.TableID, 20) { IsKey = true };
        private readonly TableAdapterField m_FieldID = new TableAdapterField(FieldsName.FieldID, Description.FieldID, DbType.Int32, isKey: true);
        /// <summary>
        /// The third key. It tells apart the value rows of one field, since TableID and FieldID
        /// repeat on each of them.
        /// </summary>
        private readonly TableAdapterField m_IndexID = new TableAdapterField(FieldsName.IndexID, Description.IndexID, DbType.Int32, isKey: true);
        /// <summary>
        /// The value and its description are both declared with 254 and sit outside the key.
        /// </summary>
        private readonly TableAdapterField m_FldValue = new TableAdapterField(FieldsName.FldValue, Description.FldValue, 254);
        private readonly TableAdapterField m_Descr = new TableAdapterField(FieldsName.Descr, Description.Descr, 254);

        /// <summary>
        /// Reads the company database from the shared connection when the object is built. Pass one
        /// to the other constructor to read another company.
        /// </summary>
        public UserFieldValuesDefinition() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public UserFieldValuesDefinition(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string TableID { get { return m_TableID.GetString(); } set { m_TableID.Value = value; } }
        public int FieldID { get { return m_FieldID.GetInt32(); } set { m_FieldID.Value = value; } }
        public int IndexID { get { return m_IndexID.GetInt32(); } set { m_IndexID.Value = value; } }
        public string FldValue { get { return m_FldValue.GetString(); } set { m_FldValue.Value = value; } }
        public string Descr { get { return m_Descr.GetString(); } set { m_Descr.Value = value; } }
    }

    /// <summary>
    /// A user field of a company table (CUFD). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class UserField : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "CUFD";
        }

        public struct FieldsName
        {
            public static readonly string TableID = "TableID";
            public static readonly string FieldID = "FieldID";
            public static readonly string AliasID = "AliasID";
        }

        public struct Description
        {
            public static readonly string TableID = "TableID";
            public static readonly string FieldID = "FieldID";
            public static readonly string AliasID = "AliasID";
        }

        /// <summary>
        /// Declared like the first two keys of UserFieldValuesDefinition. Here they are the whole
        /// key, one row per field of a table.
        /// </summary>
        private readonly TableAdapterField m_TableID = new TableAdapterField(FieldsName.TableID, Description.TableID, 20) { IsKey = true };
        private readonly TableAdapterField m_FieldID = new TableAdapterField(FieldsName.FieldID, Description.FieldID, DbType.Int32, isKey: true);
        /// <summary>
        /// AliasID is not a key; it is declared with 50 and read back as plain text.
        /// </summary>
        private readonly TableAdapterField m_AliasID = new TableAdapterField(FieldsName.AliasID, Description.AliasID, 50);

        /// <summary>
        /// Takes the company database from the shared connection at construction time.
        /// </summary>
        public UserField() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public UserField(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty like the other Create overrides, so CUFD is never created or altered from here.
        /// </summary>
        public override void Create()
        {
        }

        public string TableID { get { return m_TableID.GetString(); } set { m_TableID.Value = value; } }
        public int FieldID { get { return m_FieldID.GetInt32(); } set { m_FieldID.Value = value; } }
        public string AliasID { get { return m_AliasID.GetString(); } set { m_AliasID.Value = value; } }
    }
}

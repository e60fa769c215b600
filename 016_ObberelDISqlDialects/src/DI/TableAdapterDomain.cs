using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Obberel.DI
{
    /// <summary>
    /// A lookup table of the values of the enum T: ID (the value) and Description. Create makes
    /// the table and then loads InicialValues, which the subclass fills in OnBeforeLoadValues:
    /// missing rows are added, the others are brought up to date.
    /// </summary>
    public class TableAdapterDomain<T> : TableAdapter where T : struct
    {
        public struct FieldsName
        {
            public static readonly string ID = "ID";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            public static readonly string ID = "Código";
            public static readonly string Description = "Descrição";
        }

        private readonly TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, FieldsDescription.ID, DbType.Int32, 11, 0, true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 254);

        public TableAdapterDomain(string tableName) : base(tableName, false)
        {
            InicialValue = true;
            InicialFieldName = FieldsName.ID;
        }

        public T ID
        {
            get { return (T)Enum.ToObject(typeof(T), m_ID.GetInt32()); }
            set { m_ID.Value = Convert.ToInt32(value); }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
    }
}

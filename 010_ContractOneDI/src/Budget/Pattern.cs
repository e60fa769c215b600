/*
 * Table adapter for a pattern record with Id, Name, Mask, TypeId and ListNum. Each value is held
 * in a TableAdapterField that the matching property reads and writes. The constructor binds the
 * prefixed table name and routes the before-add and before-update events to Validate. A record
 * with a blank Name, a blank Mask, or ListNum 0 therefore makes that handler throw
 * ArgumentException.
 */
using System;
using System.Data;
using System.Text;
using ContractOne.DI;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Budget
{
    public class Pattern : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("Pattern");
        }

        /// <summary>
        /// These strings are the column names used to index Collumns in queries such as
        /// PatternQuery. Changing one changes what the queries look up.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string Mask = "Mask";
            public static readonly string TypeId = "TypeId";
            public static readonly string ListNum = "ListNum";
        }

        /// <summary>
        /// Portuguese display labels, one for each column above.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Name = "Nome";
            public static readonly string Mask = "Mascara";
            public static readonly string TypeId = "Tipo";
            public static readonly string ListNum = "Lista de Preços";
        }

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        readonly TableAdapterField m_Mask = new TableAdapterField(FieldsName.Mask, FieldsDescription.Mask, 30);
        readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        readonly TableAdapterField m_ListNum = new TableAdapterField(FieldsName.ListNum, FieldsDescription.ListNum, DbType.Int32);

        /// <summary>
        /// Each property is a thin wrapper: set writes the field's Value and get converts it back.
        /// The fields are the only storage.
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
        public string Mask
        {
            get { return m_Mask.GetString(); }
            set { m_Mask.Value = value; }
        }
        public int TypeId
        {
            get { return m_TypeId.GetInt32(); }
            set { m_TypeId.Value = value; }
        }
        public int ListNum
        {
            get { return m_ListNum.GetInt32(); }
            set { m_ListNum.Value = value; }
        }

        /// <summary>
        /// Validation runs only through these two events. Setting properties on its own never
        /// checks anything.
        /// </summary>
        public Pattern() : base(Definition.TableName, true)
        {
            this.OnBeforeAdd += new TableAdapterEventHandler(Pattern_OnBeforeSave);
            this.OnBeforeUpdate += new TableAdapterEventHandler(Pattern_OnBeforeUpdate);
        }

        /// <summary>
        /// Add and update share the same checks, so both accept exactly the same data.
        /// </summary>
        private void Pattern_OnBeforeUpdate(object Sender, TableAdapterEventArgs e)
           => Validate();

        private void Pattern_OnBeforeSave(object Sender, TableAdapterEventArgs e)
            => Validate();

        /// <summary>
        /// Checks run in order and stop at the first failure: Name, then Mask, then ListNum.
        /// Whitespace-only text counts as blank, and a ListNum of 0 means no price list was chosen.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrWhiteSpace(Name))
                throw new ArgumentException("O Nome não pode ser vazio.");

            if (string.IsNullOrWhiteSpace(Mask))
                throw new ArgumentException("A Mascara não pode ser vazia.");

            if (ListNum == 0)
                throw new ArgumentException("Selecione um Lista de preços.");
        }
    }
}

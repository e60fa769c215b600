/*
 * Maps one row of the guarantee tax table, holding an Id, a tax code WtCode and its name WtName,
 * and refuses to add a second row with the same code. The duplicate check is attached only to the
 * add event, so updates that change WtCode skip it. The check queries the table through this same
 * adapter for rows with the current WtCode and throws when any exist.
 */
using System;
using System.Data;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Settings
{
    public class GuaranteeTax : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        private TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 200);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("GuaranteeTax");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string WtCode = "WtCode";
            public static readonly string WtName = "WtName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string WtCode = "Imposto";
            public static readonly string WtName = "Nome do Imposto";
        }

        public GuaranteeTax() : base(Definition.TableName, true)
        {
            // Only adds are checked; updates are not.
            OnBeforeAdd += GuaranteeTax_OnBeforeAdd;
        }

        private void GuaranteeTax_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            ValidDuplication();
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the add handler is attached before CopyBy
        /// copies the source's fields.
        /// </summary>
        public GuaranteeTax(GuaranteeTax pGuaranteeTax) : this()
        {
            CopyBy(pGuaranteeTax);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string WtCode
        {
            get { return m_WtCode.GetString(); }
            set { m_WtCode.Value = value; }
        }

        public string WtName
        {
            get { return m_WtName.GetString(); }
            set { m_WtName.Value = value; }
        }

        private void ValidDuplication()
        {
            TableQuery Query = new TableQuery(this, false);
            Query.Where.Add(new QueryParam(m_WtCode, WtCode));

            // Any existing row blocks the add. For example, adding WtCode "A1" when one "A1" row
            // already exists throws with A1 in the message.
            if (this.FillCollection<GuaranteeTax>(Query).Count > 0)
                throw new Exception(string.Format("Já existe o imposto {0} cadastrado no sistema", WtCode));
        }
    }
}

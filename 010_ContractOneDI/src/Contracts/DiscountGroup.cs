/*
 * Maps the discount group table: an id, a required description and two boolean flags, each exposed
 * through a property backed by a TableAdapterField. Saving with an empty description is rejected,
 * and when the table raises its create event one row is added.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts
{
    public class DiscountGroup : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DiscountGroup");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string NotDeduceBaseCalc = "NotDeduceBaseCalc";
            public static readonly string Default = "Default";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string NotDeduceBaseCalc = "Não deduzir na base de cálculo".i18n();
            public static readonly string Default = "Padrão".i18n();
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 300);
        private TableAdapterField m_NotDeduceBaseCalc = new TableAdapterField(FieldsName.NotDeduceBaseCalc, FieldsDescription.NotDeduceBaseCalc, DbType.Boolean);
        private TableAdapterField m_Default = new TableAdapterField(FieldsName.Default, FieldsDescription.Default, DbType.Boolean);


        /// <summary>
        /// Constructor
        /// </summary> 
        public DiscountGroup() : base(Definition.TableName, false)
        {
            // The same check runs before both an add and an update, so neither can store an empty
            // description.
            base.OnBeforeAdd += DiscountGroup_OnBeforeSave;
            base.OnBeforeUpdate += DiscountGroup_OnBeforeSave;
            base.OnAfterCreate += DiscountGroup_OnAfterCreate;
        }

        /// <summary>
        /// Adds one row with a translated placeholder description through a separate adapter
        /// instance, which leaves this instance's field values untouched.
        /// </summary>
        private void DiscountGroup_OnAfterCreate(object Sender, TableAdapterEventArgs e)
        {
            var adapter = DBContractOne.CreateObject<DiscountGroup>();
            adapter.Description = "Sem Descrição".i18n();
            adapter.Add();
        }

        private void DiscountGroup_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            // A null or empty description throws, which aborts the add or update that raised the
            // event.
            if (string.IsNullOrEmpty(Description))
                throw new Exception("Descrição é obrigatório".i18n());
        }

        /// <summary>
        /// Chains to the default constructor first, so the save and create handlers are attached
        /// before the values are copied from pDiscountGroup.
        /// </summary>
        public DiscountGroup(DiscountGroup pDiscountGroup) : this() { base.CopyBy<DiscountGroup>(pDiscountGroup); }

        #region Proprieties

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        /// <summary>
        /// NotDeduceBaseCalc
        /// </summary>
        public bool NotDeduceBaseCalc
        {
            get { return m_NotDeduceBaseCalc.GetBoolean(); }
            set { m_NotDeduceBaseCalc.Value = value; }
        }

        /// <summary>
        /// Default
        /// </summary>
        public bool Default
        {
            get { return m_Default.GetBoolean(); }
            set { m_Default.Value = value; }
        }

        #endregion
    }
}

/*
 * Maps one product expense row (Id, item code, item name, creation date) and owns a list of
 * ProductExpensePeriod children that it saves through its own add, update and remove hooks. Before
 * add or update the item code is validated, and an add also stamps the server date. After an add,
 * every period is pointed at this record's Id and saved; after an update, only periods still
 * marked Added get the Id before all are saved. Removal is refused while any loaded period cannot
 * be edited or removed. Periods start empty, so FillPeriods must run first for that check and the
 * child saves to see stored periods.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
	public class ProductExpense : TableAdapter
    {
        #region Definition
        
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductExpense");
        }

        #endregion

        #region FieldsName

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
        }

        #endregion

        #region FieldsDescription
        
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
        }

        #endregion

        #region Attributes

        /// <summary>
        /// The number after the description on string fields is the field size: 50 for ItemCode and
        /// 200 for ItemName.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        #endregion

        #region Construction

        public ProductExpense()
			: base(Definition.TableName, false)
		{
            // Handlers are attached in the constructor, so every instance, including copies made
            // with the other constructor, validates and cascades to its periods.
            OnBeforeAdd += ProductUnitExpenseConf_OnBeforeAdd;
            OnBeforeUpdate += ProductExpense_OnBeforeUpdate;
            OnBeforeRemove += ProductExpense_OnBeforeRemove;

            OnAfterAdd += ProductExpense_OnAfterAdd;
            OnAfterUpdate += ProductExpense_OnAfterUpdate;

            // Starting with an empty list keeps the hooks and CanEditOrRemove from failing on null
            // before FillPeriods runs.
            Periods = new List<ProductExpensePeriod>();
        }

        /// <summary>
        /// Chains to this() so the handlers and the empty Periods list exist before CopyBy copies
        /// the field values.
        /// </summary>
        public ProductExpense(ProductExpense contractExpense) : this()
        {
            CopyBy(contractExpense);
        }

		private void ProductUnitExpenseConf_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            // The creation date comes from the database server clock and is set only on add;
            // updates keep the stored value.
            CreateDate = DataBaseAdapter.GetServerDate();
        }

      
        private void ProductExpense_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

		
		private void ProductExpense_OnBeforeRemove(object sender, TableAdapterEventArgs e)
		{
            // With an unfilled Periods list, All over no elements is true, so the removal goes
            // ahead.
            if (!CanEditOrRemove())
                throw new Exception($"Não é possível remover a despesa [{ItemCode}]-[{ItemName}].\n" +
                                    $"Existe período com (linha) medição utilizada no faturamento"
                                    );

            // Periods are marked Removed and saved here, before the parent row itself is removed.
            Periods.ForEach(c => c.StateRecord = eState.Removed);
            SaveLines(Periods);
        }



        private void ProductExpense_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // The Id is read after the add, and every period gets it whatever its state, so new
            // children point at the new parent.
            Periods.ForEach(c => c.ProductExpenseId = this.Id);
            SaveLines(Periods);
        }

        private void ProductExpense_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only periods still in the Added state need the parent Id; stored ones already carry
            // it. SaveLines then handles every state in the list.
            Periods.Where(c => eState.Added.Equals(c.StateRecord))
                   .ToList()
                   .ForEach(c => c.ProductExpenseId = this.Id);

            SaveLines(Periods);
        }

        #endregion
        
        #region Properties
        public List<ProductExpensePeriod> Periods { get; set; }
        
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }
        #endregion

        #region Methods
        public void Validate()
        {
            // Only ItemCode is required; ItemName may be empty.
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception("Código do item não informado");
        }

        /// <summary>
        /// Replaces Periods with the stored periods whose ProductExpenseId equals Id, which drops
        /// any unsaved edits to the previous list. With the flag set, the latest PeriodInitial
        /// comes first.
        /// </summary>
        public void FillPeriods(bool orderByPeriodInitialDesc = false)
        {
            var periods = DBContractOne.GetAll<ProductExpensePeriod>(
                new KeyValuePair<string, object>(ProductExpensePeriod.FieldsName.ProductExpenseId, Id));

            if (orderByPeriodInitialDesc)
                Periods = periods.OrderByDescending(c => c.PeriodInitial).ToList();
            else
                Periods = periods;
        }

        /// <summary>
        /// True for an empty list, so a record with no loaded periods counts as editable.
        /// </summary>
        public bool CanEditOrRemove() => Periods.All(p => p.CanEditOrRemove());
        #endregion
    }
}

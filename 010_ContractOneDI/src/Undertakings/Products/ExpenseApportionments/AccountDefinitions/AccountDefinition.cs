/*
 * Maps one row of the AccountDefinition table and holds its child AccountDefinitionItem records in
 * Items. Each property reads and writes a TableAdapterField. The constructor hooks the base class
 * events. Adds and updates run Validate first. After the header is added or updated, the children
 * get this header's Id where needed and the whole list goes to SaveLines. A remove flags every
 * child in Items as Removed and saves that list. Items only holds what FillItems loaded or the
 * caller added, so the handlers act on nothing else.
 */
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public class AccountDefinition : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountDefinition");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string CompanyId = i18n("Empresa");
            public static readonly string ItemCode = i18n("Nº do Item");
            public static readonly string ItemName = i18n("Descrição");
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);

        /// <summary>
        /// Children are not a column of this table. They stay in memory until one of the
        /// after-events or the before-remove event passes them to SaveLines.
        /// </summary>
        public List<AccountDefinitionItem> Items { get; set; }
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int CompanyId
        {
            get
            {
                return m_CompanyId.GetInt32();
            }
            set
            {
                m_CompanyId.Value = value;
            }
        }
        public string ItemCode
        {
            get
            {
                return m_ItemCode.GetString();
            }
            set
            {
                m_ItemCode.Value = value;
            }
        }
        public string ItemName
        {
            get
            {
                return m_ItemName.GetString();
            }
            set
            {
                m_ItemName.Value = value;
            }
        }
        /// <summary>
        /// Replaces Items with every stored AccountDefinitionItem whose AccountDefinitionId equals
        /// the current Id, so Id must be set first. The loaded items' own Lines are not filled
        /// here.
        /// </summary>
        public void FillItems()
        {
            this.Items = DBContractOne.GetAll<AccountDefinitionItem>(new KeyValuePair<string, object>(AccountDefinitionItem.FieldsName.AccountDefinitionId, Id));
        }
        /// <summary>
        /// Items is created before the handlers are hooked, so each handler can iterate it even
        /// when FillItems was never called.
        /// </summary>
        public AccountDefinition() : base(Definition.TableName, true)
        {
            Items = new List<AccountDefinitionItem>();
            this.OnBeforeAdd += AccountDefinition_OnBeforeAdd;
            this.OnBeforeUpdate += AccountDefinition_OnBeforeUpdate;
            this.OnBeforeRemove += AccountDefinition_OnBeforeRemove;
            this.OnAfterAdd += AccountDefinition_OnAfterAdd;
            this.OnAfterUpdate += AccountDefinition_OnAfterUpdate;
        }
        /// <summary>
        /// Chaining to this() gives the copy its own empty Items and its own event hooks before
        /// base.CopyBy runs.
        /// </summary>
        public AccountDefinition(AccountDefinition accDefinition) : this()
        {
            base.CopyBy(accDefinition);
        }
        private void AccountDefinition_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        private void AccountDefinition_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        /// <summary>
        /// Every child is flagged Removed and the list goes through the same SaveLines call used
        /// for adds and updates, so removing the header also carries the removal to each child held
        /// in Items.
        /// </summary>
        private void AccountDefinition_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            Items.ForEach(c => c.StateRecord = eState.Removed);
            this.SaveLines(Items);
        }
        /// <summary>
        /// Runs after the add, so this.Id is read once the header has been stored. Every child in
        /// the list is pointed at that Id before saving.
        /// </summary>
        private void AccountDefinition_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Items.ForEach(c => c.AccountDefinitionId = this.Id);
            this.SaveLines(Items);
        }
        /// <summary>
        /// Only children in the Insert state get the parent Id, and the others keep theirs.
        /// Example: with one loaded item and one newly added item, only the new one is changed, but
        /// both are passed to SaveLines.
        /// </summary>
        private void AccountDefinition_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Items.Where(c => eState.Insert.Equals(c.StateRecord)).ToList().ForEach(c => c.AccountDefinitionId = this.Id);
            this.SaveLines(Items);
        }
        public void Validate()
        {
            var zeroDecimal = Decimal.Zero;
            if (zeroDecimal.Equals(this.CompanyId)) throw new Exception("Empresa não iformado");

            // A null or empty ItemCode throws here.
            if (String.IsNullOrEmpty(this.ItemCode)) throw new Exception("Nº do item não informado");
        }
    }
}

/*
 * Maps one row of the AccountDefinitionItem table. It is the middle level between an
 * AccountDefinition, which it points to through AccountDefinitionId, and its own
 * AccountDefinitionItemLine children in Lines. The wiring follows the header's pattern: adds and
 * updates call Validate first, and after an add every line gets this item's Id. After an update
 * only lines in the Insert state get it, and removing the item flags all lines Removed. In each
 * case the whole Lines list is then passed to SaveLines. Lines starts empty and is loaded only by
 * FillLines, or by the service that also fills each line's balance.
 */
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public class AccountDefinitionItem : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountDefinitionItem");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AccountDefinitionId = "AccountDefinitionId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string AccountDefinitionId = i18n("Definição Conta Contábil");
            public static readonly string ItemCode = i18n("Nº do Item");
            public static readonly string ItemName = i18n("Descrição");
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_AccountDefinitionId = new TableAdapterField(FieldsName.AccountDefinitionId, FieldsDescription.AccountDefinitionId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);

        /// <summary>
        /// In-memory children only. They are written through SaveLines from the event handlers
        /// below, never as a column of this row.
        /// </summary>
        public List<AccountDefinitionItemLine> Lines { get; set; }
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// Set by the parent AccountDefinition's after-add and after-update handlers when this item
        /// is new. It is also the key that AccountDefinition.FillItems filters on.
        /// </summary>
        public int AccountDefinitionId
        {
            get
            {
                return m_AccountDefinitionId.GetInt32();
            }
            set
            {
                m_AccountDefinitionId.Value = value;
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
        /// Loads every AccountDefinitionItemLine whose AccountDefinitionItemId equals the current
        /// Id into Lines, replacing the previous list. AccountingBalance on those lines is not
        /// filled by this call.
        /// </summary>
        public void FillLines()
        {
            this.Lines = DBContractOne.GetAll<AccountDefinitionItemLine>(new KeyValuePair<string, object>(AccountDefinitionItemLine.FieldsName.AccountDefinitionItemId, Id));
        }
        /// <summary>
        /// Lines is created before the handlers are hooked, so the remove and after handlers never
        /// see a null list.
        /// </summary>
        public AccountDefinitionItem() : base(Definition.TableName, true)
        {
            Lines = new List<AccountDefinitionItemLine>();
            this.OnBeforeAdd += AccountDefinitionItem_OnBeforeAdd;
            this.OnBeforeUpdate += AccountDefinitionItem_OnBeforeUpdate;
            this.OnBeforeRemove += AccountDefinitionItem_OnBeforeRemove;
            this.OnAfterAdd += AccountDefinitionItem_OnAfterAdd;
            this.OnAfterUpdate += AccountDefinitionItem_OnAfterUpdate;
        }
        /// <summary>
        /// this() runs first, so the copy starts with a fresh empty Lines and its own event hooks
        /// before base.CopyBy runs.
        /// </summary>
        public AccountDefinitionItem(AccountDefinitionItem accDefinitionItem) : this()
        {
            base.CopyBy(accDefinitionItem);
        }
        private void AccountDefinitionItem_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        private void AccountDefinitionItem_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        /// <summary>
        /// Flags each line Removed before the item itself goes, so a single SaveLines call applies
        /// the removal to every line held in Lines.
        /// </summary>
        private void AccountDefinitionItem_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.StateRecord = eState.Removed);
            this.SaveLines(Lines);
        }
        /// <summary>
        /// The item's Id is read only after the add, and every line, whether new or loaded, is
        /// pointed at it.
        /// </summary>
        private void AccountDefinitionItem_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.AccountDefinitionItemId = this.Id);
            this.SaveLines(Lines);
        }
        private void AccountDefinitionItem_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Lines that were loaded keep their AccountDefinitionItemId. Only those in the Insert
            // state are linked. All lines still go to SaveLines, so their own states decide what
            // is written.
            Lines.Where(c => eState.Insert.Equals(c.StateRecord)).ToList().ForEach(c => c.AccountDefinitionItemId = this.Id);
            this.SaveLines(Lines);
        }
        public void Validate()
        {
            var zeroDecimal = Decimal.Zero;
            if (zeroDecimal.Equals(this.AccountDefinitionId)) throw new Exception("Código da definição da conta contábil não iformado");

            // Throws when ItemCode is null or empty.
            if (String.IsNullOrEmpty(this.ItemCode)) throw new Exception("Nº do item não informado");
        }
    }
}

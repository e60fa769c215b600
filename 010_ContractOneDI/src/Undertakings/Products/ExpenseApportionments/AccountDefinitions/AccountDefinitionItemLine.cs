/*
 * Maps one row of the AccountDefinitionItemLine table: an account code and name under one
 * AccountDefinitionItem. Adds and updates run Validate, and there are no child records or
 * after-event handlers. AccountingBalance is not one of the table's fields. It is filled from a
 * query result by FillByDataRow, using the column name that AccountDefinitionItemLineService gives
 * to the chart of accounts' CurrTotal.
 */
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Data;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public class AccountDefinitionItemLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountDefinitionItemLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AccountDefinitionItemId = "AccountDefinitionItemId";
            public static readonly string AcctCode = "AcctCode";
            public static readonly string AcctName = "AcctName";
            /// <summary>
            /// Column name expected in query results, not in this table. The service aliases
            /// CurrTotal to this name so FillByDataRow can find it.
            /// </summary>
            public static readonly string AccountingBalance = "AccountingBalance";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string AccountDefinitionItemId = i18n("Item de Def. de Conta Contábil");
            public static readonly string AcctCode = i18n("Código da Conta");
            public static readonly string AcctName = i18n("Nome da Conta");
            public static readonly string AccountingBalance = i18n("Saldo Contábil");
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_AccountDefinitionItemId = new TableAdapterField(FieldsName.AccountDefinitionItemId, FieldsDescription.AccountDefinitionItemId, DbType.Int32);
        private readonly TableAdapterField m_AcctCode = new TableAdapterField(FieldsName.AcctCode, FieldsDescription.AcctCode, 20);
        private readonly TableAdapterField m_AcctName = new TableAdapterField(FieldsName.AcctName, FieldsDescription.AcctName, 100);

        /// <summary>
        /// Plain property with no TableAdapterField behind it, so it does not follow the adapter's
        /// column values. It holds whatever FillByDataRow or a caller last set.
        /// </summary>
        public decimal AccountingBalance { get; set; }
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// Set by the owning AccountDefinitionItem's after-add or after-update handler. It is also
        /// the filter key used by FillLines and by the service.
        /// </summary>
        public int AccountDefinitionItemId
        {
            get
            {
                return m_AccountDefinitionItemId.GetInt32();
            }
            set
            {
                m_AccountDefinitionItemId.Value = value;
            }
        }
        public string AcctCode
        {
            get
            {
                return m_AcctCode.GetString();
            }
            set
            {
                m_AcctCode.Value = value;
            }
        }
        public string AcctName
        {
            get
            {
                return m_AcctName.GetString();
            }
            set
            {
                m_AcctName.Value = value;
            }
        }
        /// <summary>
        /// Only the before-add and before-update events are hooked, since a line has nothing to
        /// cascade on remove.
        /// </summary>
        public AccountDefinitionItemLine() : base(Definition.TableName, true)
        {
            this.OnBeforeAdd += AccountDefinitionItemLine_OnBeforeAdd;
            this.OnBeforeUpdate += AccountDefinitionItemLine_OnBeforeUpdate;
        }
        public AccountDefinitionItemLine(AccountDefinitionItemLine itemLine) : this()
        {
            base.CopyBy(itemLine);
        }
        private void AccountDefinitionItemLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void AccountDefinitionItemLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        public void Validate()
        {
            var zeroDecimal = Decimal.Zero;
            if (zeroDecimal.Equals(this.AccountDefinitionItemId)) throw new Exception("Item de def. de conta contábil não informado");

            // Throws when AcctCode is null or empty. This code is also the join key to the chart
            // of accounts in the service.
            if (String.IsNullOrEmpty(this.AcctCode)) throw new Exception("Código da conta não informado");
        }

        /// <summary>
        /// Reads only AccountingBalance from the row. The row must contain the AccountingBalance
        /// column or the DataRow indexer throws, and the ?? falls back to zero when the converted
        /// value is null.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            this.AccountingBalance = row[FieldsName.AccountingBalance]?.To<decimal>() ?? decimal.Zero;
        }
    }
}

/*
 * Maps one row of the BudgetLineConfig table: a price for an item code within one budget, plus
 * registration and alteration timestamps. The constructor attaches before-add and before-update
 * handlers that stamp those timestamps from DataBaseAdapter.GetServerDate(). An add overwrites
 * RegistrationDate and an update overwrites AlterDate, whatever the caller set. The fields are
 * declared ahead of the properties, but the mapping follows the same FieldsName and
 * FieldsDescription pattern as Budget.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Objeto que representa uma lista de preços de um orçamento
    /// </summary>
    public class BudgetLineConfig : TableAdapter
    {
        #region Fields

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BudgetId = new TableAdapterField(FieldsName.BudgetId, FieldsDescription.BudgetId, DbType.Int32);
        /// <summary>
        /// Item code stored as text with length 60; nothing in this class checks it against an
        /// existing item.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 60);
        private readonly TableAdapterField m_Price = new TableAdapterField(FieldsName.Price, FieldsDescription.Price, DbType.Decimal);
        /// <summary>
        /// Both timestamps use DbType.DateTime, so the time of day is kept, unlike Budget's Date
        /// columns.
        /// </summary>
        private readonly TableAdapterField m_RegistrationDate = new TableAdapterField(FieldsName.RegistrationDate, FieldsDescription.RegistrationDate, DbType.DateTime);
        private readonly TableAdapterField m_AlterDate = new TableAdapterField(FieldsName.AlterDate, FieldsDescription.AlterDate, DbType.DateTime);

        #endregion

        #region Properties

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set { m_Id.Value = value; }
        }
        public int BudgetId
        {
            get
            {
                return m_BudgetId.GetInt32();
            }
            set { m_BudgetId.Value = value; }
        }
        public string ItemCode
        {
            get
            {
                return m_ItemCode.GetString();
            }
            set { m_ItemCode.Value = value; }
        }
        /// <summary>
        /// Decimal price; nothing here rejects zero or negative values.
        /// </summary>
        public decimal Price
        {
            get
            {
                return m_Price.GetDecimal();
            }
            set { m_Price.Value = value; }
        }
        public System.DateTime RegistrationDate
        {
            get
            {
                return m_RegistrationDate.GetDateTime();
            }
            set { m_RegistrationDate.Value = value; }
        }
        public System.DateTime AlterDate
        {
            get
            {
                return m_AlterDate.GetDateTime();
            }
            set { m_AlterDate.Value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Table Definition
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BudgetLineConfig");
        }

        /// <summary>
        /// Fields Name.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Here the column names match the property names one for one, unlike a few in Budget.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string BudgetId = "BudgetId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string Price = "Price";
            public static readonly string RegistrationDate = "RegistrationDate";
            public static readonly string AlterDate = "AlterDate";
        }

        /// <summary>
        /// Fields Description.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string BudgetId = "Orçamento";
            public static readonly string ItemCode = "Insumo";
            public static readonly string Price = "Preço";
            public static readonly string RegistrationDate = "Data de cadastro";
            public static readonly string AlterDate = "Data de alteração";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BudgetLineConfig"/> class.
        /// </summary>
        public BudgetLineConfig()
            : base(Definition.TableName, true)
        {
            // Handlers attached in the constructor, so every instance stamps its own dates; no
            // field is validated.
            OnBeforeAdd += BudgetLineConfig_OnBeforeAdd;
            OnBeforeUpdate += BudgetLineConfig_OnBeforeUpdate;
        }

        /// <summary>
        /// Only AlterDate changes on update; RegistrationDate is left as it is.
        /// </summary>
        private void BudgetLineConfig_OnBeforeUpdate(object Sender, TableAdapterEventArgs e)
        {
            AlterDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Only RegistrationDate is stamped on add. AlterDate is not touched, so a new row's
        /// AlterDate holds whatever the caller or the field default gave it until its first update.
        /// </summary>
        private void BudgetLineConfig_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            RegistrationDate = DataBaseAdapter.GetServerDate();
        }

        #endregion
    }
}

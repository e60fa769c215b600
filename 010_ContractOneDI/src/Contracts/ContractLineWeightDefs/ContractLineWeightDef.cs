/*
 * Maps one row of a weight table that links a contract line to an account-definition item with a
 * decimal weight. Each stored property reads and writes a TableAdapterField declared below. The
 * default constructor binds the adapter to the table named by Definition.TableName and hooks
 * OnBeforeAdd, so Validate runs before every add and rejects a zero weight. ItemCode and ItemName
 * have no backing field, so they travel only on the object; the service fills them. FieldsName and
 * FieldsDescription supply the column names and labels used to build the fields and the service's
 * queries.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;

namespace ContractOne.DI.Contracts.ContractLineWeightDefs
{
    public class ContractLineWeightDef : TableAdapter
    {
        /// <summary>
        /// Id is the only field built with the two extra boolean flags; the other fields use the
        /// shorter constructor.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_AccountDefinitionItemId = new TableAdapterField(FieldsName.AccountDefinitionItemId, FieldsDescription.AccountDefinitionItemId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, System.Data.DbType.Decimal, 18, 2);

        public ContractLineWeightDef() : base(Definition.TableName, true)
        {
            // Because of this hook, any add of a zero-weight row throws from Validate before the
            // add goes ahead.
            OnBeforeAdd += ContractLineWeightDef_OnBeforeAdd;
        }

        /// <summary>
        /// This copy constructor binds the copy to its table and hooks OnBeforeAdd, so a copy is validated on add.
        /// </summary>
        public ContractLineWeightDef(ContractLineWeightDef weightDef) : this()
        {
            base.CopyBy(weightDef);
        }

        private void ContractLineWeightDef_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Props

        /// <summary>
        /// These are plain auto-properties with no TableAdapterField, so they are not read or
        /// written through the table columns.
        /// </summary>
        public string ItemCode { get; set; }
        public string ItemName { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public int AccountDefinitionItemId
        {
            get { return m_AccountDefinitionItemId.GetInt32(); }
            set { m_AccountDefinitionItemId.Value = value; }
        }

        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }
        #endregion

        /// <summary>
        /// Decimal equality ignores scale, so 0M and 0.00M both match and throw. Only zero is
        /// rejected: a weight of -1.5 passes, and so does 0.01.
        /// </summary>
        public void Validate()
        {
            var zero = 0M;
            if (zero.Equals(Weight))
                throw new Exception(LanguageExtension.i18n("Peso não informado"));

        }

        #region Definition-FieldsName-FieldsDescription

        public struct Definition
        {
            /// <summary>
            /// The stored table name is whatever Prefix.DefaultTableName returns for this string,
            /// not the bare class name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineWeightDef");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string AccountDefinitionItemId = "AccountDefinitionItemId";
            public static readonly string Weight = "Weight";

            // Só existe no código c#
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Id");
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string AccountDefinitionItemId = "AccountDefinitionItemId";
            public static readonly string Weight = LanguageExtension.i18n("Peso");
            // Só existe no código c#
            public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
        }
        #endregion
    }
}

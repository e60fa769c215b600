/*
 * Maps one BudgetWorkLine record onto a TableAdapter in the same pattern as BudgetWork: one
 * TableAdapterField per column, named from FieldsName and FieldsDescription, behind typed
 * properties. BudgetId is an Int32 column read with GetInt32. This class holds no reference to a
 * BudgetWork object, so any link to one exists only through that number.
 */
using System;

using Obberel.DI;

namespace ContractOne.DI.ContractOneWs.WorkPlans
{
    public class BudgetWorkLine : TableAdapter
    {
        public struct Definition {
            public static String TableName = Prefix.DefaultTableName("BudgetWorkLine");
        }
        public struct FieldsName {
			public static readonly String Id = "Id";
            public static readonly String BudgetId = "BudgetId";
            public static readonly String CostCenter = "CostCenter";
            public static readonly String CostCenterName = "CostCenterName";
            public static readonly String InitialValue = "InitialValue";
            public static readonly String ApprovedValue = "ApprovedValue";
        }
        public struct FieldsDescription {
			public static readonly String Id = "Id";
            public static readonly String BudgetId = "BudgetId";
            public static readonly String CostCenter = "CostCenter";
            public static readonly String CostCenterName = "CostCenterName";
            public static readonly String InitialValue = "InitialValue";
            public static readonly String ApprovedValue = "ApprovedValue";
        }
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// This Int32 column takes no number argument, unlike Id. BudgetWork.Lines does not fill it
        /// in, so its value is whatever a caller assigns.
        /// </summary>
        private readonly TableAdapterField m_BudgetId = new TableAdapterField(FieldsName.BudgetId, FieldsDescription.BudgetId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CostCenter = new TableAdapterField(FieldsName.CostCenter, FieldsDescription.CostCenter, 8);
        private readonly TableAdapterField m_CostCenterName = new TableAdapterField(FieldsName.CostCenterName, FieldsDescription.CostCenterName, 200);
        /// <summary>
        /// Both amounts are DbType.Decimal columns read with GetDecimal, and they are independent.
        /// Setting ApprovedValue leaves InitialValue as it was, and nothing here compares one with
        /// the other or derives one from it.
        /// </summary>
        private readonly TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_ApprovedValue = new TableAdapterField(FieldsName.ApprovedValue, FieldsDescription.ApprovedValue, System.Data.DbType.Decimal);
        /// <summary>
        /// The base receives Definition.TableName, so the table name is the one
        /// Prefix.DefaultTableName built from "BudgetWorkLine".
        /// </summary>
        public BudgetWorkLine() : base(Definition.TableName, false)
        {
        }
        public Int32 Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public Int32 BudgetId {
            get { return m_BudgetId.GetInt32(); }
            set { m_BudgetId.Value = value; }
        }
        public string CostCenter {
            get { return m_CostCenter.GetString(); }
            set { m_CostCenter.Value = value; }
        }
        public string CostCenterName {
            get { return m_CostCenterName.GetString(); }
            set { m_CostCenterName.Value = value; }
        }
        public decimal InitialValue {
            get { return m_InitialValue.GetDecimal(); }
            set { m_InitialValue.Value = value; }
        }
        public decimal ApprovedValue {
            get { return m_ApprovedValue.GetDecimal(); }
            set { m_ApprovedValue.Value = value; }
        }
    }
}

/*
 * Maps one WorkPlanLine record onto a TableAdapter and groups its WorkPlanLineItem children in the
 * Items list. The Int32 columns WorkPlanId and BudgetLineId hold numbers only, with no object
 * reference to a WorkPlan or BudgetWorkLine. The one amount, ValueAproved, is a decimal column
 * read with GetDecimal.
 */
using System;
using System.Collections.Generic;

using Obberel.DI;

namespace ContractOne.DI.ContractOneWs.WorkPlans
{
    public class WorkPlanLine : TableAdapter
    {
        public struct Definition {
            public static String TableName = Prefix.DefaultTableName("WorkPlanLine");
        }
        /// <summary>
        /// FieldsName lists CostCenterName before CostCenter, in the same order as the m_ fields
        /// below. FieldsDescription repeats the same strings.
        /// </summary>
        public struct FieldsName {
			public static readonly String Id = "Id";
            public static readonly String WorkPlanId = "WorkPlanId";
            public static readonly String BudgetLineId = "BudgetLineId";
            public static readonly String CostCenterName = "CostCenterName";
            public static readonly String CostCenter = "CostCenter";
            public static readonly String ValueAproved = "ValueAproved";
        }
        public struct FieldsDescription {
			public static readonly String Id = "Id";
            public static readonly String WorkPlanId = "WorkPlanId";
            public static readonly String BudgetLineId = "BudgetLineId";
            public static readonly String CostCenterName = "CostCenterName";
            public static readonly String CostCenter = "CostCenter";
            public static readonly String ValueAproved = "ValueAproved";
        }
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_WorkPlanId = new TableAdapterField(FieldsName.WorkPlanId, FieldsDescription.WorkPlanId, System.Data.DbType.Int32);
        /// <summary>
        /// Only callers set BudgetLineId. Assigning it does not copy CostCenter, CostCenterName or
        /// any amount from a BudgetWorkLine.
        /// </summary>
        private readonly TableAdapterField m_BudgetLineId = new TableAdapterField(FieldsName.BudgetLineId, FieldsDescription.BudgetLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CostCenterName = new TableAdapterField(FieldsName.CostCenterName, FieldsDescription.CostCenterName, 200);
        /// <summary>
        /// CostCenter passes 100 here, while BudgetWorkLine passes 8 for its CostCenter column.
        /// </summary>
        private readonly TableAdapterField m_CostCenter = new TableAdapterField(FieldsName.CostCenter, FieldsDescription.CostCenter, 100);
        private readonly TableAdapterField m_ValueAproved = new TableAdapterField(FieldsName.ValueAproved, FieldsDescription.ValueAproved, System.Data.DbType.Decimal);
        /// <summary>
        /// Field initializers run before this base call, and Items is assigned in the body
        /// afterwards, so a new line starts with an empty item list rather than null.
        /// </summary>
        public WorkPlanLine() : base(Definition.TableName, false)
        {
            Items = new List<WorkPlanLineItem>();
        }
        /// <summary>
        /// Items is kept outside the column fields. Adding an item does not set its WorkPlanLineId,
        /// and ValueAproved is not computed from the items' LineTotal.
        /// </summary>
        public List<WorkPlanLineItem> Items { get; set; }
        public Int32 Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public Int32 WorkPlanId {
            get { return m_WorkPlanId.GetInt32(); }
            set { m_WorkPlanId.Value = value; }
        }
        public Int32 BudgetLineId {
            get { return m_BudgetLineId.GetInt32(); }
            set { m_BudgetLineId.Value = value; }
        }
        public string CostCenterName {
            get { return m_CostCenterName.GetString(); }
            set { m_CostCenterName.Value = value; }
        }
        public string CostCenter {
            get { return m_CostCenter.GetString(); }
            set { m_CostCenter.Value = value; }
        }
        public decimal ValueAproved {
            get { return m_ValueAproved.GetDecimal(); }
            set { m_ValueAproved.Value = value; }
        }
    }
}

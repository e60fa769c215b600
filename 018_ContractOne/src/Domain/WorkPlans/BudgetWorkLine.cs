/*
 * Holds one cost-center line of a budget with its initial and approved amounts, filled from a
 * dynamic record, identified by Id and validated on both amounts.
 */
using System;
using ContractOne.Domain.Helper;

namespace ContractOne.Domain.WorkPlans
{
    public class BudgetWorkLine
    {
        public int Id { get; set; }
        public int BudgetId { get; set; }
        public string CostCenter { get; set; }
        public decimal InitialValue { get; set; }
        public decimal ApprovedValue { get; set; }
        public string CostCenterName { get; set; }

        public void FillDynamicField(dynamic dynamic)
        {
            // Each member goes through ToString before conversion, so boxed numbers and numeric
            // strings both work; a null member throws, and Convert.ToDecimal parses with the
            // current culture.
            Id = Convert.ToInt32(((object)dynamic.Id).ToString());
            BudgetId = Convert.ToInt32(((object)dynamic.BudgetId).ToString());
            ApprovedValue = Convert.ToDecimal(((object)dynamic.ApprovedValue).ToString());
            InitialValue = Convert.ToDecimal(((object)dynamic.InitialValue).ToString());
            CostCenterName = ((object)dynamic.CostCenterName).ToString();
            CostCenter = ((object)dynamic.CostCenter).ToString();
        }

		public string GetIdentity() => Id.ToString();
        public string TableName() => AddonHelper.AddonPrefix("BudgetWorkLine");

        public void Validate()
        {
            // Each amount is checked with ValueNotInformed and its property name.
            Validation.AssertNotNull(InitialValue, MessageSystem.ValueNotInformed, nameof(InitialValue));
            Validation.AssertNotNull(ApprovedValue, MessageSystem.ValueNotInformed, nameof(ApprovedValue));
        }
    }
}

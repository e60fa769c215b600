/*
 * Carries additional-expense values in a command. It inherits every field of
 * MeasurementAdditionalExpense, and FillBy copies the seven properties across from an existing
 * expense.
 */
namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses
{
    public class CreateMeasurementAdditionalExpenseCommand : MeasurementAdditionalExpense
    {
        /// <summary>
        /// Overridden with an empty body, so calling Create on a command does nothing.
        /// </summary>
        public override void Create()
        {
        }

        public void FillBy(MeasurementAdditionalExpense additionalExpense)
        {
            Id = additionalExpense.Id;
            MeasurementId = additionalExpense.MeasurementId;
            ExpnsCode = additionalExpense.ExpnsCode;
            ExpnsName = additionalExpense.ExpnsName;
            Percent = additionalExpense.Percent;
            LineTotal = additionalExpense.LineTotal;
            Comments = additionalExpense.Comments;
        }
    }
}

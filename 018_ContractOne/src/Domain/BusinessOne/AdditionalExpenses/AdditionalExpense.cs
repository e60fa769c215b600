/*
 * Plain data holder pairing a numeric expense code with its name.
 */
namespace ContractOne.Domain.BusinessOne.AdditionalExpenses
{
    public class AdditionalExpense
    {
        public int ExpnsCode { get; set; }

        public string ExpnsName { get; set; }
    }
}

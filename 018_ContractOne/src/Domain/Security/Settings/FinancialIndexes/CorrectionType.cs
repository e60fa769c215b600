/*
 * Plain data holder pairing an integer ID with a description.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes
{
    public class CorrectionType
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}

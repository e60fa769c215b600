/*
 * Plain id-and-description record for quotation types.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;


public class QuotationType
{
    public int ID { get; set; }

    public string Description { get; set; }
}

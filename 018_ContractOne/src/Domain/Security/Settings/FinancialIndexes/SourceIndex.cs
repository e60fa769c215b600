/*
 * Plain id-and-description record for index sources.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;


public class SourceIndex
{
    public int ID { get; set; }

    public string Description { get; set; }
}

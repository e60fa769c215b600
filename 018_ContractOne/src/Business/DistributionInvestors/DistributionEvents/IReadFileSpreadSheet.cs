/*
 * Takes a nullable path in ReadFile and exposes a file name and the parsed event parameters
 * through read-only properties.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public interface IReadFileSpreadSheet
    {
        void ReadFile(string? filePath);
        string FileName { get; }
        List<IDistributionEventParameter> DistributionEventParameters { get; }
    }
}

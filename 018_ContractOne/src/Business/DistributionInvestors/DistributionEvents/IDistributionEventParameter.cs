/*
 * Holds the data for creating a distribution event: description, release type, origin, reference
 * date, contract and line identifiers, names, value and installments. It also carries a
 * spreadsheet path, the user, a line note, the contract number and a process error. The same type
 * is the item returned by event creation and by the spreadsheet reader.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public interface IDistributionEventParameter
    {
        string Description { get; set; }
        int ReleaseTypeId { get; set; }
        /// <summary>
        /// Origin is typed as an enum here, while IDistributionEventFilters.Origin is a plain int.
        /// </summary>
        DistributionEventOriginEnum Origin { get; set; }
        DateTime ReferenceDate { get; set; }
        int ContractId { get; set; }
        int TransId { get; set; }
        int LineId { get; set; }
        string ShortName { get; set; }
        string LongName { get; set; }
        decimal EventValue { get; set; }
        int Installments { get; set; }
        string SpreadsheetFilePath { get; set; }
        string UserName { get; set; }
        string LineObservation { get; set; }

        string ContractNumber { get; set; }
        string ProcessError { get; set; }
    }
}

namespace ContractOne.DI.Reports.Interfaces
{
    /// <summary>
    /// Parameters of a report; each report service casts it to its own parameter class.
    /// </summary>
    public interface IReportParameter
    {
    }
}

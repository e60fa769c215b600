namespace ContractOne.DI.Reports.Interfaces
{
    /// <summary>
    /// A row of a report, filled by the report service's FillReports.
    /// </summary>
    public interface IReportModel
    {
    }
}

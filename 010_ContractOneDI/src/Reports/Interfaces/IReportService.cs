/*
 * Declares a generic report fill. TT must implement IReportModel and have a parameterless
 * constructor, and the parameter defaults to null.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Reports.Interfaces
{
    public interface IReportService
    {

        IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new();
    }
}

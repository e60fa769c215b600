/*
 * Declares report data retrieval from a name/value parameter list, as a whole DataSet or as a
 * single DataTable.
 */
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Reports
{
    public interface IReportData
    {

        DataSet GetReportDataSet(IList<KeyValuePair<string, object>> pParams);

        DataTable GetReportTable(IList<KeyValuePair<string, object>> pParams);
    }
}

/*
 * Two DataTable extensions. One rebuilds a table so that its Sel column holds bool. The other
 * keeps a single row per group, preferring approved or waiting rows.
 */
using System;
using System.Data;
using System.Linq;
using Obberel.Framework;

namespace ContractOne.DI.Helpers
{
    public static class DataTableFormat
    {
        public static DataTable FormatColumnSel(this DataTable dt)
        {
            DataTable output = dt.Clone();

            // The type can be changed here because the clone has no rows yet. Each row imported
            // below has its Sel value converted to bool.
            output.Columns["Sel"].DataType = typeof(bool);

            foreach (DataRow row in dt.Rows)
            {
                output.ImportRow(row);
            }

            return output;
        }

        public static DataTable GetFirstAfterGroup(this DataTable data, string columnGroup, string columnOrderBy, string columnFlowStatus)
        {
            Func<DataRow, bool> isApprovedOrWaiting = r =>
                r[columnFlowStatus].To<Int32>() == (int) DocFlowStatus.Approved ||
                r[columnFlowStatus].To<Int32>() == (int) DocFlowStatus.WaitingApproval;

            // Each group is sorted by columnOrderBy, and the first approved or waiting row in it
            // is kept; if the group has neither, its first row is kept. For example, a group whose
            // statuses in sort order are Approved and WaitingApproval after some other status
            // keeps the Approved row. An empty table is returned as it is.
            if(data.Rows.Count > 0)
            return (from x in data.AsEnumerable().GroupBy(r => new { grouped = r[columnGroup] })
                    select (from x2 in x
                               orderby x2[columnOrderBy]
                               select x2).First(x2 => !x.Any(isApprovedOrWaiting) || isApprovedOrWaiting(x2))).CopyToDataTable();
            return data;
        }
    }
}

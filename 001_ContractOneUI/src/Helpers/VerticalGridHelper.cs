/*
 * Adds read-only rows to a DevExpress vertical grid and splits the grid's width among its records.
 */
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

using System.Collections.Generic;

namespace ContractOne.UI.Helpers
{
    public class VerticalGridHelper
    {

        private int defaultRowHeaderWidth = 80;

        public VerticalGridHelper()
        {
        }

        public void FormatVerticalGridControl(VGridControl vGridControl, List<KeyValuePair<string, string>> columns)
        {
            foreach (var column in columns)
                AddVerticalGridControlRow(vGridControl, column.Key, column.Value);
        }

        private void AddVerticalGridControlRow(VGridControl vGridControl, string rowName, string caption)
        {
            EditorRow row = new EditorRow(rowName);
            row.Properties.Caption = caption;
            row.Properties.ReadOnly = true;
            vGridControl.Rows.Add(row);
        }

        public void RecalcWidth(VGridControl vGridControl)
        {
            // For example, with Width 500 and 4 records: (500-80)/4-1 gives 104 pixels per record,
            // and the header gets 500-4*105-3 = 77. With no records the room is 0 and the header
            // takes Width-3.
            int roomForData = vGridControl.RecordCount > 0 ? (vGridControl.Width - defaultRowHeaderWidth) / vGridControl.RecordCount - 1 : 0;
            vGridControl.RowHeaderWidth = vGridControl.Width - vGridControl.RecordCount * (roomForData + 1) - 3;
            // Records get the computed width only when it exceeds RecordMinWidth; otherwise
            // horizontal scrolling is forced.
            if (roomForData > vGridControl.RecordMinWidth)
            {
                vGridControl.RecordWidth = roomForData;
                vGridControl.ScrollVisibility = ScrollVisibility.Auto;
            }
            else
                vGridControl.ScrollVisibility = ScrollVisibility.Horizontal;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.Logs;

namespace Obberel.UI.Helpers.Extentions
{
    /// <summary>
    /// The change history of a record: every stored version of it (oldest first) with the date,
    /// machine and user of the change, read from its log table.
    /// </summary>
    public class ChangeLogForm : Form
    {
        public ChangeLogForm(TableAdapter record) : this(new TableAdapterLog(record))
        {
        }

        public ChangeLogForm(TableAdapterLog log)
        {
            Text = "Log de alterações";
            Size = new Size(900, 420);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGrid { Dock = DockStyle.Fill };
            var view = new GridView { GridControl = grid };
            grid.MainView = view;
            Controls.Add(grid);
            view.OptionsBehavior.Editable = false;
            grid.DataSource = log.GetData();
            view.PopulateColumns();
            view.FormatGrid(log.Table.Collumns);
            view.BestFitColumns();
        }
    }
}

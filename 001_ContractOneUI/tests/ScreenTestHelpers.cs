using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// What the screen tests share: a form's controls found by name or listed, the add-on's UI let run a while, and
    /// statements on the company database with their values passed as parameters (Marker(n) stands for the n-th).
    /// </summary>
    internal static class ScreenTestHelpers
    {
        internal static Control Find(Control form, string name) => form.Controls.Find(name, true).Single();

        internal static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        internal static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Typing into a row's cell through its editor and leaving it.</summary>
        internal static void TypeCell(DevExpress.XtraGrid.Views.Grid.GridView view, int row, string field, object value)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
            Pump(50);
        }

        internal static string Marker(int index) => SqlDialectFactory.Generator.ParameterMarker(index);

        internal static bool Execute(string sql, params object[] values) { Connection.Instance.SqlServerExecute(sql, Parameters(values)); return true; }

        internal static int Scalar(string sql, params object[] values) => Rows(sql, values).Select(Convert.ToInt32).FirstOrDefault();

        internal static List<object> Rows(string sql, params object[] values) =>
            Connection.Instance.SqlServerQuery(sql, Parameters(values)).Rows.Cast<DataRow>().Select(r => r[0]).ToList();

        internal static List<TableAdapterField> Parameters(object[] values) =>
            values.Select((v, i) => new TableAdapterField("p" + i, null, v is int ? DbType.Int32 : DbType.String)
            { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList();
    }
}

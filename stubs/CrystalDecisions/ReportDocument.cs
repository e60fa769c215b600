// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine.ReportDocument) as the add-on's report screens call it: load a report file, take parameters and data sources, export or show a plain text rendering of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Keeps parameters by case-insensitive name and copies of each data source's tables,
    /// renumbering blank or repeated table names, then renders the report file's name, the
    /// parameters and the tab-separated rows as plain text for viewing or export.
    /// </summary>
    public class ReportDocument : IDisposable
    {
        readonly SortedDictionary<string, object> _parameters = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly DataSet _data = new DataSet("Report");

        public string FileName { get; private set; }

        public bool IsLoaded => FileName != null;

        public IDictionary<string, object> Parameters => _parameters;

        public DataSet Data => _data;

        public void Load(string filename)
        {
            if (!File.Exists(filename)) throw new FileNotFoundException("Report file not found.", filename);
            FileName = filename;
        }

        public void SetParameterValue(string name, object value) => _parameters[name] = value;

        public void SetDataSource(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables) SetDataSource(table);
        }

        public void SetDataSource(DataTable dataTable)
        {
            var copy = dataTable.Copy();
            if (string.IsNullOrEmpty(copy.TableName) || _data.Tables.Contains(copy.TableName))
                copy.TableName = "Table" + _data.Tables.Count;
            _data.Tables.Add(copy);
        }

        public void SetDataSource(IEnumerable enumerable)
        {
            var table = new DataTable();
            var items = enumerable.Cast<object>().ToList();
            var props = items.Count == 0 ? new System.Reflection.PropertyInfo[0] : items[0].GetType().GetProperties();
            foreach (var p in props) table.Columns.Add(p.Name, typeof(object));
            foreach (var item in items) table.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            SetDataSource(table);
        }

        /// <summary>Plain text rendering: the report's name, its parameters and every data source's rows.</summary>
        public string Render()
        {
            var sb = new StringBuilder();
            sb.AppendLine(Path.GetFileNameWithoutExtension(FileName ?? "report"));
            foreach (var p in _parameters) sb.AppendLine($"{p.Key}: {p.Value}");
            foreach (DataTable table in _data.Tables)
            {
                sb.AppendLine();
                sb.AppendLine(table.TableName);
                sb.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows) sb.AppendLine(string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v))));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The formatType argument is ignored here and in ExportToDisk: every format gets the same
        /// UTF-8 text rendering, whereas Crystal Reports writes the requested format, such as PDF
        /// or Excel.
        /// </summary>
        public Stream ExportToStream(ExportFormatType formatType) => new MemoryStream(Encoding.UTF8.GetBytes(Render()));

        public void ExportToDisk(ExportFormatType formatType, string fileName) => File.WriteAllText(fileName, Render(), Encoding.UTF8);

        public void Close() => FileName = null;

        public void Dispose() => Close();
    }
}

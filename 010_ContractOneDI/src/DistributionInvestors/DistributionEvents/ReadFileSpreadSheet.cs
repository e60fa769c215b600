using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// Reads the event spreadsheet: row 1 holds the headers, each later row is one event with the
    /// columns in the order of the import error list (contract Nº, alternative Nº, release type
    /// code, undertaking code, value, reference date, instalments, observation). An .xlsx is read
    /// from its first sheet; a .csv is read with ';' or ',' as separator.
    /// </summary>
    public class ReadFileSpreadSheet : IReadFileSpreadSheet
    {
        private const int FIRST_ROW = 1;

        public string FileName { get; private set; }

        public List<IDistributionEventParameter> DistributionEventParameters { get; } = new List<IDistributionEventParameter>();

        public void ReadFile(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            FileName = fileInfo.Name;

            var rows = fileInfo.Extension.Equals(".csv", StringComparison.OrdinalIgnoreCase)
                ? ReadCsv(fileInfo)
                : ReadXlsx(fileInfo);

            foreach (var cells in rows)
            {
                // Rows with every cell empty are skipped, so trailing blank lines add nothing.
                if (cells.All(c => string.IsNullOrWhiteSpace(Convert.ToString(c, CultureInfo.InvariantCulture))))
                    continue;

                DistributionEventParameters.Add(new DistributionEventParameter
                {
                    Description = FileName,
                    Origin = DistributionEventOriginEnum.Spreadsheet,
                    SpreadsheetFilePath = filePath,
                    ContractId = ToInt(Cell(cells, 0)),
                    ContractNumber = ToText(Cell(cells, 1)),
                    ReleaseTypeId = ToInt(Cell(cells, 2)),
                    UndertakingCode = ToText(Cell(cells, 3)),
                    EventValue = ToDecimal(Cell(cells, 4)),
                    ReferenceDate = ToDate(Cell(cells, 5)),
                    Installments = ToInt(Cell(cells, 6)),
                    LineObservation = ToText(Cell(cells, 7))
                });
            }
        }

        private static List<object[]> ReadXlsx(FileInfo fileInfo)
        {
            var rows = new List<object[]>();
            using (var package = new ExcelPackage(fileInfo))
            {
                var workSheet = package.Workbook.Worksheets.FirstOrDefault();
                // Dimension is null when the sheet has no cells.
                if (workSheet?.Dimension == null)
                    return rows;

                for (var row = FIRST_ROW + 1; row <= workSheet.Dimension.End.Row; row++)
                {
                    var cells = new object[workSheet.Dimension.End.Column];
                    for (var column = 1; column <= cells.Length; column++)
                        cells[column - 1] = workSheet.Cells[row, column].Value;
                    rows.Add(cells);
                }
            }
            return rows;
        }

        private static List<object[]> ReadCsv(FileInfo fileInfo)
        {
            var lines = File.ReadAllLines(fileInfo.FullName);
            if (lines.Length == 0)
                return new List<object[]>();

            var separator = lines[0].Contains(';') ? ';' : ',';
            return lines.Skip(FIRST_ROW).Select(l => l.Split(separator).Select(c => (object)c.Trim().Trim('"')).ToArray()).ToList();
        }

        private static object Cell(object[] cells, int index) => index < cells.Length ? cells[index] : null;

        private static string ToText(object value) => Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim();

        private static int ToInt(object value)
        {
            if (value == null || value is string s && string.IsNullOrWhiteSpace(s))
                return 0;
            return value is string text ? int.Parse(text.Trim(), CultureInfo.InvariantCulture) : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text values are read in the Brazilian form (1.234,56) or with a point as decimal
        /// separator when there is no comma.
        /// </summary>
        private static decimal ToDecimal(object value)
        {
            if (value == null || value is string s && string.IsNullOrWhiteSpace(s))
                return 0;
            if (value is string text)
                return text.Contains(',')
                    ? decimal.Parse(text.Trim(), NumberStyles.Number, new CultureInfo("pt-BR"))
                    : decimal.Parse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Excel keeps dates as numbers (OLE automation dates) unless the cell holds text; text is
        /// read as dd/MM/yyyy.
        /// </summary>
        private static DateTime ToDate(object value)
        {
            switch (value)
            {
                case DateTime date:
                    return date;
                case double number:
                    return DateTime.FromOADate(number);
                case string text when !string.IsNullOrWhiteSpace(text):
                    return DateTime.Parse(text.Trim(), new CultureInfo("pt-BR"));
                default:
                    return DateTime.MinValue;
            }
        }
    }
}

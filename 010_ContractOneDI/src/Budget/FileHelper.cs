/*
 * Supports importing spreadsheet data through OLE DB. It builds the connection string for a file
 * and SELECT text over a named sheet. Guard methods throw localized exceptions when a file, its
 * extension, or a loaded sheet's shape is not as expected. Filter and FilterXml are file dialog
 * filter strings in description|pattern form.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;

namespace ContractOne.DI.Budget
{
    public class FileHelper
    {
        public static readonly string Filter = "Excel Worksheets | *.xlsx;*.xls";
        public static readonly string FilterXml = "XML Files (*.xml)|*.xml";

        /// <summary>
        /// A ".xlsx" extension gets the ACE 12.0 provider with Excel 12.0 properties. Any other
        /// extension gets Jet 4.0 with Excel 8.0. HDR=Yes makes the first sheet row the column
        /// names. The comparison is case-sensitive, so ".XLSX" takes the Jet branch.
        /// </summary>
        public static string GetConnectionString(string fileName)
        {
            string connection = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                "Data Source=" + fileName + ";" +
                                @"Extended Properties=""Excel 12.0;HDR=Yes;IMEX=0""";
            string connection2003 =
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source=" + fileName + ";" +
                @"Extended Properties=""Excel 8.0;HDR=Yes;IMEX=0""";

            return Path.GetExtension(fileName) == ".xlsx" ? connection : connection2003;
        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside the [ ] quoting used by the
        /// queries. A null name stays null, and interpolation renders it as empty.
        /// </summary>
        private static string EscapeSheetName(string sheetName)
            => sheetName?.Replace("]", "]]");

        public static string GetQueryToImport(string sheetName)
            => $"SELECT * FROM [{EscapeSheetName(sheetName)}]";

        /// <summary>
        /// Builds an IN list from ids, so [3, 7] gives "... WHERE Id in (3,7)". Each id is compared
        /// with ids.Last() to choose between a trailing comma and the closing parenthesis.
        /// </summary>
        public static string GetQueryToReimport(string sheetName, List<int> ids)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"SELECT * FROM [{EscapeSheetName(sheetName)}] WHERE Id in (");

            foreach (int id in ids)
                sb.Append(ids.Last() != id ? $"{id}," : $"{id})");

            return sb.ToString();
        }

        /// <summary>
        /// Same construction as GetQueryToReimport, but it filters the DocumentImportId column with
        /// the headerIds list.
        /// </summary>
        public static string GetQueryToReimportLines(string sheetName, List<int> headerIds)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"SELECT * FROM [{EscapeSheetName(sheetName)}] WHERE DocumentImportId in (");

            foreach (int id in headerIds)
                sb.Append(headerIds.Last() != id ? $"{id}," : $"{id})");

            return sb.ToString();
        }

        /// <summary>
        /// The empty-name check runs first, so File.Exists is only reached with a non-empty path.
        /// Both messages go through LanguageExtension.i18n.
        /// </summary>
        public static void ValidFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new Exception(LanguageExtension.i18n("Arquivo não informado"));

            if (!File.Exists(fileName))
                throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
        }

        /// <summary>
        /// The extension comparison ignores case, so "DATA.XLSX" passes for ".xlsx". extensionName
        /// fills the {0} placeholder in the message.
        /// </summary>
        public static void ValidFile(string path, string extension, string extensionName)
        {
            ValidFile(path);

            if (!string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase))
                throw new Exception(LanguageExtension.i18n("O tipo de arquivo selecionado não é suportado. Necessário selecionar um arquivo {0}.", extensionName));
        }

        public static void ValidSheetColumns(DataTable sheet, int qtdColumns)
        {
            if (sheet.Columns.Count != qtdColumns)
                throw new Exception(LanguageExtension.i18n("Planilha {0} não está no formato correto", sheet.TableName));
        }
        /// <summary>
        /// Accepts either of two column counts, qtdColumns or qtdColumnsWithWhsCode. Any other
        /// count throws.
        /// </summary>
        public static void ValidSheetLinesColumns(DataTable sheet, int qtdColumns, int qtdColumnsWithWhsCode)
        {
            if (sheet.Columns.Count != qtdColumns && sheet.Columns.Count != qtdColumnsWithWhsCode)
                throw new Exception(LanguageExtension.i18n("Planilha {0} não está no formato correto", sheet.TableName));
        }

        public static void ValidSheet(DataTable sheet)
        {
            // Throws for a null table or one with zero rows. Only a table that exists and has data
            // passes.
            if (Verify.IsNull(sheet) || Verify.IsNullOrZero(sheet.Rows.Count))
                throw new Exception(LanguageExtension.i18n("Planilha não contêm dados."));
        }
    }
}

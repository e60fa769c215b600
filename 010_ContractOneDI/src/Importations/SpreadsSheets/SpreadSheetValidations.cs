/*
 * Checks spreadsheet data before import. Each method returns nothing when its check passes and
 * throws a plain Exception with a localized message when it fails. ValidFile and ValidSheet guard
 * the file and the presence of rows. The ValidSheetColumns overloads compare the table's columns
 * with what is expected, and ValidFields checks one cell of a row against the database type it
 * must hold.
 */
using System.Data;
using System.Text;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.Framework;

namespace ContractOne.DI.Importations.SpreadsSheets
{
    public class SpreadSheetValidations : ISpreadSheetValidations
    {
        public void ValidFields(DataRow row, string fieldName, DbType type)
        {
            // If the table has no column with this name, the DataRow indexer throws before any of
            // the checks below run.
            object value = row[fieldName];

            if (Verify.IsStringNull(value))
                throw new Exception(LanguageExtension.i18n("Campo [{0}] não informado.", [fieldName]));
            // After the null test, only the check matching type applies. For any DbType other than
            // String, Int32, Decimal or DateTime, the null test is the whole validation.
            if (type == DbType.String && Verify.IsNullOrEmpty(value.To<string>()))
                throw new Exception(LanguageExtension.i18n("Campo [{0}] não pode ser vazio.", [fieldName]));
            if (type == DbType.Int32 && Verify.IsNullOrZero(value.To<int>()))
                throw new Exception(LanguageExtension.i18n("Campo [{0}] não informado ou igual a zero.", [fieldName]));
            if (type == DbType.Decimal && Verify.IsNullOrZero(value.To<decimal>()))
                throw new Exception(LanguageExtension.i18n("Campo [{0}] não informado ou igual a zero.", [fieldName]));
            if (type == DbType.DateTime && !Verify.IsValidDate(value.To<DateTime>()))
                throw new Exception(LanguageExtension.i18n("Campo [{0}] não informado ou com data inválida.", [fieldName]));
        }
        public void ValidFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
        }
        public void ValidSheet(DataTable sheet)
        {
            if(Verify.IsNull(sheet) || Verify.IsNullOrZero(sheet.Rows.Count))
                throw new Exception(LanguageExtension.i18n("Planilha não contêm dados."));
        }
        public void ValidSheetColumns(DataTable sheet, int qtdColumns)
        {
            // Requires an exact count, so an extra column fails just as a missing one does.
            if (sheet.Columns.Count != qtdColumns)
                throw new Exception(LanguageExtension.i18n("Planilha {0} não está no formato correto", [sheet.TableName]));
        }
        public void ValidSheetColumns(DataTable sheet, List<string> tableFields)
        {
            List<string> sheetColumnNames = new List<string>();
            List<string> incorrectFields = new List<string>();
            StringBuilder sb = new StringBuilder(LanguageExtension.i18n("Planilha [{0}] não está no formato correto{1}", [sheet.TableName, Environment.NewLine]));

            foreach (DataColumn column in sheet.Columns)
                sheetColumnNames.Add(column.ColumnName);

            // Collects every required field that has no sheet column of exactly the same name. The
            // comparison is case-sensitive, and sheet columns not in tableFields are ignored. With
            // tableFields Code and Date and sheet columns Code and date, Date is reported missing.
            incorrectFields
                .AddRange(tableFields
                .Where(tf => !sheetColumnNames
                .Any(c => c.Equals(tf))));

            FillStringBuilder(incorrectFields, sb, LanguageExtension.i18n("As seguintes colunas (campos) não foram informadas na planilha:"));

            if (incorrectFields.Any())
                throw new Exception(sb.ToString());
        }

        private void FillStringBuilder(List<string> incorrectFields, StringBuilder sb, string msg)
        {
            // Appends the heading and one line per missing field only when there is something to
            // report, leaving the builder unchanged otherwise.
            if (incorrectFields.Any())
            {
                sb.AppendLine(msg);
                incorrectFields.ForEach(c => sb.AppendLine(c));
                sb.AppendLine();
            }
        }        
    }
}

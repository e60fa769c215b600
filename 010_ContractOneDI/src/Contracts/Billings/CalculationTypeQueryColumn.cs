/*
 * Defines what a user-written SQL calculation query must work with: five parameter names it may
 * use, two result column names it must return, and a help text built from both. The nested structs
 * hold these names as static strings, so the help text and any code that binds the query read the
 * same values. The instance properties carry the values for one contract line and its date range.
 */
using ContractOne.Common.Localizations;
using System;
using System.Text;

namespace ContractOne.DI.Contracts.Billings
{
    public class CalculationTypeQueryColumn
    {
        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime InitialReferenceDate { get; set; }
        public DateTime FinalReferenceDate { get; set; }

        /// <summary>
        /// Parameter names include the leading "@" of SQL parameter syntax, while result column
        /// names are plain aliases like those in the example query.
        /// </summary>
        public struct QueryColumns
        {
            public static readonly string ContractId = "@contract_id";
            public static readonly string ContractLineId = "@contract_line_id";
            public static readonly string DueDate = "@due_date";
            public static readonly string InitialReferenceDate = "@initial_reference_date";
            public static readonly string FinalReferenceDate = "@final_reference_date";
        }

        public struct QueryResultColumns
        {
            public static readonly string BaseValue = "base_value";
            public static readonly string Total = "total";
        }

        /// <summary>
        /// Each line goes through LanguageExtension.i18n, with the parameter or column name passed
        /// as the {0} argument. The empty lines separate the result, parameter and example
        /// sections, and the example SELECT is appended without localization.
        /// </summary>
        public static string GetInformation()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(LanguageExtension.i18n("Considerações:"));
            stringBuilder.AppendLine(LanguageExtension.i18n("• A consulta deverá retornar duas colunas:"));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Valor base)", QueryResultColumns.BaseValue));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Total do cálculo)", QueryResultColumns.Total));
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine(LanguageExtension.i18n("Parâmetros:"));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Código do contrato)", QueryColumns.ContractId));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Código da linha do contrato)", QueryColumns.ContractLineId));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Data de vencimento inicial)", QueryColumns.DueDate));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Data de referência inicial)", QueryColumns.InitialReferenceDate));
            stringBuilder.AppendLine(LanguageExtension.i18n("• {0} (Data de referência final)", QueryColumns.FinalReferenceDate));
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine(LanguageExtension.i18n("Exemplo:"));
            stringBuilder.AppendLine("SELECT 0.00 AS total, 0.00 AS base_value;");

            return stringBuilder.ToString();
        }
    }
}

/*
 * Describes a user-written SQL query in three parts: the parameter tokens the query may contain,
 * the column aliases its result must return, and a help text listing both. GetInformation is
 * static and builds that text only from the two name structs and literal strings. It never reads
 * the three instance properties, which hold an undertaking id and a reference date range.
 */
using System;
using System.Text;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.CondominiumStatements
{
    public class CalculationTypeQueryColumn
    {
        public int UndertakingId { get; set; }
        public DateTime InitialReferenceDate { get; set; }
        public DateTime FinalReferenceDate { get; set; }

        public struct QueryColumns
        {
            public static readonly string UndertakingId = "@UndertakingId";
            public static readonly string ReferenceDateInitial = "@ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "@ReferenceDateFinal";
            public static readonly string DreId = "@AbsId";
        }

        /// <summary>
        /// Result column aliases the query must return. The hard-coded example in GetInformation
        /// uses exactly these eight names, so renaming one here also means editing that example by
        /// hand.
        /// </summary>
        public struct QueryResultColumns
        {
            public static readonly string IdentificationCode = "IdentificationCode";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Description = "Description";
            public static readonly string RecordType = "RecordType";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DocValue = "DocValue";
            public static readonly string Status = "Status";
        }

        /// <summary>
        /// Builds the text in three blocks separated by blank lines: result columns, parameters,
        /// then an example. Each bullet passes one struct value as the only argument for its {0}
        /// slot, so the name comes from the struct while the label around it goes through i18n. The
        /// line saying eight columns is literal and must be changed by hand whenever
        /// QueryResultColumns gains or loses a member.
        /// </summary>
        public static string GetInformation()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(LanguageExtension.i18n("Considerações:"));
            builder.AppendLine(LanguageExtension.i18n("• A consulta deverá retornar oito colunas:"));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Código Ident.)", new object[] { QueryResultColumns.IdentificationCode }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Empreendimento)", new object[] { QueryResultColumns.UndertakingId }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Descrição)", new object[] { QueryResultColumns.Description }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Tipo de Registro)", new object[] { QueryResultColumns.RecordType }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Referência Inicial)", new object[] { QueryResultColumns.ReferenceDateInitial }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Referência Final)", new object[] { QueryResultColumns.ReferenceDateFinal }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Valor)", new object[] { QueryResultColumns.DocValue }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Status)", new object[] { QueryResultColumns.Status }));
            builder.AppendLine("");

            builder.AppendLine(LanguageExtension.i18n("Parâmetros:"));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Código do contrato)", new object[] { QueryColumns.UndertakingId }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Data de referência inicial)", new object[] { QueryColumns.ReferenceDateInitial }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (Data de referência final)", new object[] { QueryColumns.ReferenceDateFinal }));
            builder.AppendLine(LanguageExtension.i18n("• {0} (ID da DRE que será executada)", new object[] { QueryColumns.DreId }));
            builder.AppendLine("");

            builder.AppendLine(LanguageExtension.i18n("Exemplo:"));
            // Appended as is, without i18n. Its two date tokens sit inside single quotes while
            // @UndertakingId does not, and the example does not use the @AbsId token.
            builder.AppendLine("SELECT 1 AS IdentificationCode, 1 AS UndertakingId, 'Teste 1' AS Description, 'A' AS RecordType, '28/10/2022' AS ReferenceDateInitial, '28/10/2022' AS ReferenceDateFinal, 1234.23 AS DocValue, 1 AS Status  from \"IV_C1_CondominiumStatement\" Where \"UndertakingId\" = @UndertakingId and  \"ReferenceDateInitial\" = '@ReferenceDateInitial' and  \"ReferenceDateFinal\" = '@ReferenceDateFinal'; ");

            return builder.ToString();
        }
    }
}

/*
 * Sets the rules for the SQL that a query-based approval range may hold and builds help text about
 * them. A query names the document through the "@documentId" placeholder and must return an
 * integer column named "result". GetInformation lists those rules and appends a sample query
 * chosen by the document kind. DocumentId holds the number that the range service puts in place of
 * the placeholder.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts.Additivies;
using System.Text;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPatternRangeQueryColumn
    {
        /// <summary>
        /// Set by the caller before the query runs; ApprovalPatternRangeService replaces every
        /// occurrence of the placeholder text with this number.
        /// </summary>
        public int DocumentId { get; set; }

        public struct QueryColumns
        {
            /// <summary>
            /// Matched as plain text, including the @, both by ValidateQuery and by the replace
            /// step before execution.
            /// </summary>
            public static readonly string DocumentId = "@documentId";
        }

        public struct QueryResultColumns
        {
            /// <summary>
            /// Column read from the first row of the query result; it must be an int holding 0 or
            /// 1.
            /// </summary>
            public static readonly string Result = "result";
        }

        /// <summary>
        /// Builds the help text in a fixed order: rules, parameter, then one example. Any place
        /// without its own case falls back to the contract example.
        /// </summary>
        public static string GetInformation(ApprovalPlaceEnum place)
        {
            var sb = new StringBuilder();
            sb.AppendLine(LanguageExtension.i18n("Considerações:"));
            sb.AppendLine(LanguageExtension.i18n("• A consulta deverá retornar uma coluna [{0}] do tipo inteiro (0 ou 1)", QueryResultColumns.Result));
            sb.AppendLine(LanguageExtension.i18n("• 0 (zero): o documento será aprovado"));
            sb.AppendLine(LanguageExtension.i18n("• 1 (zero): o documento seguirá o fluxo pré-definido (sequência, aprovação ou reprovação)"));
            sb.AppendLine("");
            sb.AppendLine(LanguageExtension.i18n("Parâmetros:"));
            sb.AppendLine(LanguageExtension.i18n("• {0} (Código/Id do documento)", QueryColumns.DocumentId));
            sb.AppendLine("");
            sb.AppendLine(LanguageExtension.i18n("Exemplo:"));
            sb.AppendLine();

            switch (place)
            {
                case ApprovalPlaceEnum.Contract:
                    sb.AppendLine(QueryStringToContract());
                    break;

                case ApprovalPlaceEnum.Measurement:
                    sb.AppendLine(QueryStringToMeasurement());
                    break;

                case ApprovalPlaceEnum.ContractAdditive:
                    sb.AppendLine(QueryStringToAdditive());
                    break;

                // The quotation example reads the purchase order table.
                case ApprovalPlaceEnum.Quotation:
                    sb.AppendLine(QueryStringToQuotation());
                    break;

                default:
                    sb.AppendLine(QueryStringToContract());
                    break;
            }

            return sb.ToString();
        }

        private static string QueryStringToContract()
        {
            // Each example counts the rows whose Id equals the placeholder and whose CardCode
            // equals a fixed code. The outer CASE then maps any count above 0 to 1 and a count of
            // 0 to 0, so one matching row gives result 1. Table and column names come from the
            // entity's Definition and FieldsName members.
            return $@"SELECT CASE
                       WHEN T0.""result"" > 0 THEN 1
                       ELSE 0
                       END ""result""
                     FROM
                     (SELECT COUNT(T0.""Id"") AS ""result""
                      FROM ""{Contract.Definition.TableName}"" T0
                      WHERE T0.""{Contract.FieldsName.Id}"" = @documentId
                      AND T0.""{Contract.FieldsName.CardCode}"" = 'FOR000011') T0";
        }
        private static string QueryStringToMeasurement()
        {
            // Same shape as the contract example, over the measurement table and its columns.
            return $@"SELECT CASE
                       WHEN T0.""result"" > 0 THEN 1
                       ELSE 0
                       END ""result""
                     FROM
                     (SELECT COUNT(T0.""Id"") AS ""result""
                      FROM ""{Measurement.Definition.TableName}"" T0
                      WHERE T0.""{Measurement.FieldsName.Id}"" = @documentId
                      AND T0.""{Measurement.FieldsName.CardCode}"" = 'FOR000011') T0";
        }
        private static string QueryStringToAdditive()
        {
            // Same shape as the contract example, over the contract additive table and its
            // columns.
            return $@"SELECT CASE
                       WHEN T0.""result"" > 0 THEN 1
                       ELSE 0
                       END ""result""
                     FROM
                     (SELECT COUNT(T0.""Id"") AS ""result""
                      FROM ""{ContractAdditive.Definition.TableName}"" T0
                      WHERE T0.""{ContractAdditive.FieldsName.Id}"" = @documentId
                      AND T0.""{ContractAdditive.FieldsName.CardCode}"" = 'FOR000011') T0";
        }
        private static string QueryStringToQuotation()
        {
            // Same shape as the contract example, over the purchase order table and its columns.
            return $@"SELECT CASE
                       WHEN T0.""result"" > 0 THEN 1
                       ELSE 0
                       END ""result""
                     FROM
                     (SELECT COUNT(T0.""Id"") AS ""result""
                      FROM ""{PurchaseOrder.Definition.TableName}"" T0
                      WHERE T0.""{PurchaseOrder.FieldsName.Id}"" = @documentId
                      AND T0.""{PurchaseOrder.FieldsName.CardCode}"" = 'FOR000011') T0";
        }
    }
}

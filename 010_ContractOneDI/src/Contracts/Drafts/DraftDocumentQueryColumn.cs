/*
 * Produces help text for writing draft document queries: it names the @documentId parameter and
 * appends example SQL chosen by draft type. The examples are built by concatenating the
 * placeholder name into the SQL, so each one ends with a filter on @documentId rather than on a
 * concrete id. Installment drafts get one single-table example; contract drafts and any
 * unrecognised type get a contract header query followed by a contract lines query.
 */
namespace ContractOne.DI.Contracts.Drafts;

using ContractOne.Common.Localizations;
using System.Text;
using Interfaces;

public class DraftDocumentQueryColumn : IDraftDocumentQueryColumn
{
    public int DocumentId { get; set; }

    public string Name { get; set; }
    
    /// <summary>
    /// Builds the text line by line: a parameter header, the placeholder line, a blank line, an
    /// example header and another blank line, then the examples. The default branch shares the
    /// contract case, so an unknown enum value still yields the contract examples.
    /// </summary>
    public string GetInformation(DraftDocumentTypeEnum draftDocType)
    {
        StringBuilder info = new StringBuilder();
        info.AppendLine(LanguageExtension.i18n("Parâmetros:"));
        info.AppendLine(LanguageExtension.i18n("• {0} (Código/Id do documento)", QueryColumns.DocumentId));
        info.AppendLine("");
        info.AppendLine(LanguageExtension.i18n("Exemplo:"));
        info.AppendLine();

        switch (draftDocType)
        {
            case DraftDocumentTypeEnum.Installment:
                info.AppendLine(GetInstallmentQuery());
                break;

            case DraftDocumentTypeEnum.Contract:
            default:
                info.AppendLine(GetContractQuery());
                info.AppendLine();
                info.AppendLine(GetContractLineQuery());
                break;
        }

        return info.ToString();
    }

    public string GetContractQuery()
    {
        // Returns one row per contract. The CASE turns ContractTypeId 1 into 'Fornecedor', 2 into
        // 'Cliente' and any other value into 'Nao Determinado'. The inner joins to classification,
        // company source and status drop a contract that is missing any of those rows, while the
        // left join on OPRJ keeps contracts with no matching project and leaves the project name
        // null.
        return @"SELECT ""T0"".""Id"" AS ""Nº Contrato"",
                               CASE
                                   WHEN ""T0"".""ContractTypeId""=1 THEN 'Fornecedor'
                                   WHEN ""T0"".""ContractTypeId""=2 THEN 'Cliente'
                                   ELSE 'Nao Determinado'
                               END AS ""TipoContrato"",
                               ""T0"".""AlternateNumber"" AS ""Nº Alternativo"",
                               ""T0"".""ContractStatusId"" AS ""Id Status"",
                               ""T8"".""Description"" AS ""Status"",
                               ""T0"".""ClassificationId"" AS ""Id Classificação"",
                               ""T2"".""Name"" AS ""Classificação"",
                               ""T0"".""ProjectId"" AS ""Id Projeto"",
                               ""T5"".""PrjName"" AS ""Projeto"",
                               ""T0"".""CompanyId"" AS ""Id Empresa"",
                               ""T3"".""BusinessPlaceName"" AS ""Nome Empresa"",
                               ""T0"".""CardCode"" AS ""Codigo PN"",
                               ""T0"".""CardName"" AS ""Razao Social"",
                               ""T0"".""DateStart"" AS ""Data Inicio"",
                               ""T0"".""DateEnd"" AS ""Data Final"",
                               ""T0"".""DateConclusion"" AS ""Data Conclusão"",
                               ""T0"".""ObjectOfTheContract"" AS ""Objeto do Contrato""
                      FROM ""IV_C1_Contract"" ""T0""
                      INNER JOIN ""IV_C1_Classification"" ""T2"" ON ""T0"".""ClassificationId"" = ""T2"".""Id""
                      INNER JOIN ""IV_C1_CompanySource"" ""T3"" ON ""T0"".""CompanyId"" = ""T3"".""Id""
                      INNER JOIN ""IV_C1_ContractStatus"" ""T8"" ON ""T0"".""ContractStatusId"" = ""T8"".""ID""
                      LEFT  JOIN ""OSLP"" ""T4"" ON ""T0"".""SlpCode"" = ""T4"".""SlpCode""
                      LEFT  JOIN ""OPRJ"" ""T5"" ON ""T0"".""ProjectId"" = ""T5"".""PrjCode""
                      WHERE ""T0"".""Id"" = " + QueryColumns.DocumentId + ";";
    }

    public string GetContractLineQuery()
    {
        // Returns one row per contract line, so a contract without lines returns no rows, and the
        // inner join to billing type drops lines whose BillingType has no match. Project and
        // dimension names come from left joins and are null when the codes have no match.
        return @"SELECT ""T1"".""ItemCode"" AS ""Codigo Item"",
                             ""T1"".""ItemName"" AS ""Descrição Item"",
                             ""T1"".""MeasureUnitId"" AS ""Und"",
                             ""T1"".""Quantity"" AS ""Quantidade"",
                             ""T1"".""PriceUnit"" AS ""Preço Unitário"",
                             ""T1"".""LineTotal"" AS ""Total Linha"",
                             ""T1"".""QuantityBalance"" AS ""Saldo Quantidade"",
                             ""T1"".""LineTotalBalance"" AS ""Saldo Valor"",
                             ""T1"".""BillingType"" AS ""Id Tipo Faturamento"",
                             ""T9"".""Description"" AS ""Tipo Faturamento"",
                             ""T1"".""DueDateBase"" AS ""Data Base Vencimento"",
                             ""T1"".""BirthdayDate"" AS ""Data Aniversário"",
                             ""T1"".""ReferenceDate"" AS ""Data Referência"",
                             ""T1"".""PrjCode"" AS ""Id Projeto Item"",
                             ""T6"".""PrjName"" AS ""Descrição Projeto Item"",
                             ""T1"".""OcrCode"" AS ""Id Dimensão 1"",
                             ""T7"".""PrcName"" AS ""Descrição Dimensão 1""
                      FROM ""IV_C1_Contract"" ""T0""
                      INNER JOIN ""IV_C1_ContractLine"" ""T1"" ON ""T0"".""Id"" = ""T1"".""ContractId""
                      INNER JOIN ""IV_C1_BillingType"" ""T9"" ON ""T1"".""BillingType"" = ""T9"".""ID""
                      LEFT  JOIN ""OPRJ"" ""T6"" ON ""T1"".""PrjCode"" = ""T6"".""PrjCode""
                      LEFT  JOIN ""OPRC"" ""T7"" ON ""T1"".""OcrCode"" = ""T7"".""PrcCode""
                      WHERE ""T0"".""Id"" = " + QueryColumns.DocumentId + ";";
    }
    
    public string GetInstallmentQuery()
    {
        // Minimal example that reads id, due date and total from the installment view, filtered by
        // the same placeholder.
        return @"SELECT ""Id"", ""DueDate"", ""DocTotal"" FROM IV_C1_Installment WHERE ""Id"" = " + QueryColumns.DocumentId + ";";
    }

    /// <summary>
    /// The help text and every example query use this one name, so changing it here changes all of
    /// them together.
    /// </summary>
    public struct QueryColumns
    {
        public static readonly string DocumentId = "@documentId";
    }
}

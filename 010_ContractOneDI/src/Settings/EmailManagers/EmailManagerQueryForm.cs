/*
 * Builds the help text for the custom query editor. It gives localized notes that only SELECT is
 * allowed and that the query must return the contract id column, then an example query. The
 * example selects approved contracts whose end date lies between today and 30 days ahead.
 * CheckSystem picks T-SQL or HANA syntax from Connection.Instance.IsHana.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.EmailManagers.Results;
using Obberel.DI;

namespace ContractOne.DI.Settings.EmailManagers;

public class EmailManagerQueryForm
{
    /// <summary>
    /// The window in days used by both example queries, counted from the current date.
    /// </summary>
    private const int DAYS_TO_EXPIRE = 30;
    
    public static string GetInformation()
    {
        var sb = new System.Text.StringBuilder();
        
        sb.AppendLine(Common.Localizations.LanguageExtension.i18n("Considerações"));
        sb.AppendLine(Common.Localizations.LanguageExtension.i18n("Somente é permitido o comando SELECT no script personalizado."));
        sb.AppendLine(Common.Localizations.LanguageExtension.i18n("O script personalizado deve retornar a coluna [{0}] com o número do contrato.", EmailManagerContractResult.FieldsName.ContractId));
        sb.AppendLine("");
        sb.AppendLine(Common.Localizations.LanguageExtension.i18n("Exemplo:"));
        sb.AppendLine("");
        CheckSystem(sb);

        return sb.ToString();
    }

    /// <summary>
    /// Appends to the caller's builder and does not return a new string, so GetInformation gets the
    /// example after its notes.
    /// </summary>
    public static void CheckSystem(System.Text.StringBuilder sb)
    {
        if (Connection.Instance.IsHana)
            sb.AppendLine(QueryContractStringHana());
        else
            sb.AppendLine(QueryContractStringSql());
    }

    /// <summary>
    /// Names are left unquoted here; the HANA version wraps them in double quotes. The approved
    /// status is written in as its integer value, so the example query carries a literal number.
    /// </summary>
    public static string QueryContractStringSql() =>
        $@"SELECT T0.{Contract.FieldsName.Id} AS {EmailManagerContractResult.FieldsName.ContractId}
                    FROM {Contract.Definition.TableName} T0
                    WHERE T0.{Contract.FieldsName.ContractStatusId} = {(int)ContractStatusEnum.Approved}
                    AND T0.{Contract.FieldsName.DateEnd} BETWEEN CAST(GETDATE() AS DATE) AND DATEADD(DAY, {DAYS_TO_EXPIRE}, CAST(GETDATE() AS DATE))";

    public static string QueryContractStringHana() =>
        $@"SELECT T0.""{Contract.FieldsName.Id}"" AS ""{EmailManagerContractResult.FieldsName.ContractId}""
                    FROM ""{Contract.Definition.TableName}"" T0
                    WHERE T0.""{Contract.FieldsName.ContractStatusId}"" = {(int)ContractStatusEnum.Approved}
                    AND T0.""{Contract.FieldsName.DateEnd}"" BETWEEN CURRENT_DATE AND ADD_DAYS(CURRENT_DATE, {DAYS_TO_EXPIRE})";
}

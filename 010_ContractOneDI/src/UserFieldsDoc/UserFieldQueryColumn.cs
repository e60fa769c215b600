/*
 * Names the result columns a user-field query is expected to return and builds a localized help
 * text describing them.
 */
using System.Text;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.UserFieldsDoc;

public class UserFieldQueryColumn
{
	public struct QueryResultColumns
	{
		/// <summary>
		/// ExecuteQuery requires this column and checks its data type against the query's return
		/// type.
		/// </summary>
		public static readonly string Code = "CODE";
		/// <summary>
		/// No code shown here checks for this column.
		/// </summary>
		public static readonly string Description = "DESCRIPTION";
	}
	
    /// <summary>
    /// Each line of help text is localized through i18n, except the CODE column name itself.
    /// </summary>
    public static string GetInformation()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine($"{"Considerações".i18n()}:");
        stringBuilder.AppendLine($"• {"A consulta deverá retornar no mínimo uma coluna".i18n()}:");
        stringBuilder.AppendLine($"• {QueryResultColumns.Code} ({"Código".i18n()})");
        stringBuilder.AppendLine($"");
        stringBuilder.AppendLine($"{"A coluna CODE deverá retornar o valor conforme o tipo do campo de usuário".i18n()}");
        stringBuilder.AppendLine($"{"Se o tipo for numérico, a coluna CODE deverá retornar valor do tipo inteiro.".i18n()}");
        stringBuilder.AppendLine($"{"Se o tipo for alfanumérico, a coluna CODE deverá retornar valor do tipo texto.".i18n()}");

        return stringBuilder.ToString();
    }
}

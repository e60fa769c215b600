/*
 * Truncates text to at most maxWidth characters and turns null into an empty string. For example,
 * "abcdef" with 4 gives "abcd".
 */
namespace ContractOne.Domain.Exeptions;

public static class StringExtessions
{
    public static string MaxWidth(this string field, int maxWidth)
    {
        if (field == null)
            return string.Empty;

        if (field.Length <= maxWidth)
        {
            return field;
        }

        return field.Substring(0, maxWidth);
    }
}

/*
 * Maps a Quantity column and builds the COUNT query that fills it.
 */
namespace ContractOne.Domain.Common;

public class Count
{
    public int Quantity { get; set; }

    public static string CreateQuery(string table)
    {
        // Inner double quotes are doubled, so a"b is emitted as "a""b", a single quoted
        // identifier.
        return $"SELECT COUNT(*) as Quantity " +
               $"FROM \"{table?.Replace("\"", "\"\"")}\"";
    }
}

using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using LinqToDB.Data;

namespace ContractOne.Infra.Linq2Db.Helpers;

/// <summary>
/// Turns a list of ids into a row source that queries join like a table. The ids travel as one
/// JSON array parameter, read by the database's own JSON table function, so a long list neither
/// grows the SQL text nor hits the parameter limit.
/// </summary>
public static class IdSetSource
{
    public sealed class IdRow
    {
        public int Id { get; set; }
    }

    public static IQueryable<IdRow> FromJsonHana(DataConnection db, IEnumerable<int> ids)
    {
        var json = ToJson(ids);
        return db.FromSql<IdRow>($"SELECT \"ID\" AS \"Id\" FROM JSON_TABLE({json}, '$[*]' COLUMNS (\"ID\" INTEGER PATH '$')) JT");
    }

    public static IQueryable<IdRow> FromJsonSqlServer(DataConnection db, IEnumerable<int> ids)
    {
        var json = ToJson(ids);
        return db.FromSql<IdRow>($"SELECT CAST([value] AS INT) AS [Id] FROM OPENJSON({json})");
    }

    private static string ToJson(IEnumerable<int> ids) => "[" + string.Join(",", ids ?? Enumerable.Empty<int>()) + "]";
}

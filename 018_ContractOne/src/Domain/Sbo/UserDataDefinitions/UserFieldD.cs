/*
 * Defines a user-field record and the SQL built from it. UserFieldD stores type, document type and
 * line type as integers, exposing them as enums, and Validate enforces naming and mandatory rules.
 * The extension methods keep a name-to-value dictionary on an IUserFieldDColumn entity and turn a
 * list of field definitions into literal SELECT and UPDATE text. Column names pass through
 * Prefix.UserFieldName, so dictionary keys must use the prefixed form to match. Values are written
 * into the SQL text as literals, formatted by type, and the Hana and non-Hana date forms are
 * chosen at run time.
 */
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public class UserFieldD
{
    public int Id { get; set; }
    public string FieldName { get; set; }
    public string FieldDescription { get; set; }
    public int UFDocLineId { get; set; }
    public string SboTableName { get; set; }
    public int Type { get; set; }

    /// <summary>
    /// Casts the stored integer to System.Data.DbType; the constructor defaults it to
    /// DbType.String, so a new field needs EditSize before Validate passes.
    /// </summary>
    public DbType TypeEnum
    {
        get => (DbType)Type;
        set => Type = (int)value;
    }

    public bool Mandatory { get; set; }
    public int EditSize { get; set; }
    public bool OnSap { get; set; }
    public string DefaultVal { get; set; }
    public int DocumentType { get; set; }
    public ApprovalPlaceEnum DocumentTypeEnum
    {
        get => (ApprovalPlaceEnum)DocumentType;
        set => DocumentType = (int)value;
    }
    public int DocumentLineType { get; set; }
    public UserFieldDocumentLineTypeEnum DocumentLineTypeEnum
    {
        get => (UserFieldDocumentLineTypeEnum)DocumentLineType;
        set => DocumentLineType = (int)value;
    }
    public string ValidValues { get; set; }
    public bool Required { get; set; }
    public string LinkedTable { get; set; }
    public bool CopyToMeasurement { get; set; }
    public int FieldBaseId { get; set; }
    public string UserFieldQueryId { get; set; }
    public string Validation { get; set; }
    
    public UserFieldD()
    {
        Mandatory = false;
        SboTableName = "";
        Type = (int)DbType.String;
        OnSap = false;
        DefaultVal = "";
    }
    
    [NotColumn]
    public object Value { get; set; }

    /// <summary>
    /// The checks run in a fixed order and the first failure throws, so the space check reports its
    /// own message before the broader pattern check. A String field with EditSize 0 fails. A
    /// mandatory field must be OnSap and have a default that is not blank, so "  " fails.
    /// </summary>
    public void Validate()
    {
        // The pattern allows only ASCII letters, digits and underscore, so "Total_1" passes and
        // "Total-1" fails.
        var rx = new Regex("^[a-zA-Z0-9_]*$");
        
        if (string.IsNullOrEmpty(FieldName))
            throw new Exception(MessageService.Message(MessageSystem.NoFieldName));

        if (FieldName.Contains(" "))
            throw new Exception(MessageService.Message(MessageSystem.NoSpaceOnFieldName));

        if (string.IsNullOrEmpty(FieldDescription))
            throw new Exception(MessageService.Message(MessageSystem.EmptyFieldDescription));

        if (Type == (int)DbType.String && EditSize == 0)
            throw new Exception(MessageService.Message(MessageSystem.EmptyFieldSize));
        
        if (!rx.IsMatch(FieldName))
            throw new Exception(MessageService.Message(MessageSystem.InvalidFieldName));
        
        if (Mandatory)
        {
            if (!OnSap)
                throw new Exception(MessageService.Message(MessageSystem.MandatoryOnSap));

            if (string.IsNullOrEmpty(DefaultVal) || string.IsNullOrWhiteSpace(DefaultVal))
                throw new Exception(MessageService.Message(MessageSystem.EmptyDefaltVal));
        }
    }
}

public static class UserFieldDExtension
{
    /// <summary>
    /// Registers the key with default(T) when it is missing and then overwrites it only for a
    /// non-null value, so passing null creates the key with a null entry but never clears an
    /// existing value. UserFieldColumns must already exist; InitializeUserFieldColumns creates it.
    /// </summary>
    public static void SeUserFieldColumn<T>(this IUserFieldDColumn entity, string fieldName, T fieldValue)
    {
        if (!entity.UserFieldColumns.ContainsKey(fieldName))
        {
            entity.UserFieldColumns.Add(fieldName, default(T));
        }

        if (fieldValue != null)
        {
            entity.UserFieldColumns[fieldName] = fieldValue;
        }
    }

    public static void InitializeUserFieldColumns(this IUserFieldDColumn entity)
    {
        if (entity.UserFieldColumns == null)
        {
            entity.UserFieldColumns = new Dictionary<string, object>();
        }
    }
    
    /// <summary>
    /// Each prefixed field name is double-quoted and the id is written as an integer literal. For
    /// example, two fields whose prefixed names are A and B, with table T, key DocEntry and id 5,
    /// give SELECT "A","B" FROM "T" WHERE "DocEntry" = 5;
    /// </summary>
    public static string BuildSelectQuery(this List<UserFieldD> userFields, string tableName, string primaryKey, int id)
    {
        var columns = userFields.Select(c => "\"" + Prefix.UserFieldName(c.FieldName) + "\"");
        var columnsString = string.Join(",", columns);

        return $"SELECT {columnsString} FROM \"{tableName}\" WHERE \"{primaryKey}\" = {id};";
    }

    public static string BuildUpdateQuery(this Dictionary<string, object> userFieldColumns, List<UserFieldD> userFields, string tableName, string primaryKey, int id)
    {
        var columns = GetColumnsToUpdate(userFieldColumns, userFields);

        // An empty string means nothing qualified for update, and callers should not run it.
        if (!columns.Any())
            return string.Empty;

        var setColumns = string.Join(",", columns);

        return $"UPDATE \"{tableName}\" SET {setColumns} WHERE \"{primaryKey}\" = {id};";
    }

    /// <summary>
    /// Keys with no matching definition, null values and values whose text is empty are skipped.
    /// Each remaining value is formatted by the field's DbType, and types outside the listed cases
    /// produce no column. For example, an Int32 field with value 7 yields "K" = 7.
    /// </summary>
    public static IEnumerable<string> GetColumnsToUpdate(Dictionary<string, object> userFieldColumns, List<UserFieldD> userFields)
    {
        var columns = new List<string>();

        foreach (var column in userFieldColumns)
        {
            var userField = userFields.FirstOrDefault(c => Prefix.UserFieldName(c.FieldName) == column.Key);

            if (userField == null || column.Value == null || 
                string.IsNullOrEmpty(column.Value.ToString()))
            {
                continue;
            }

            var columnPart = $"\"{column.Key}\" = ";

            switch (userField.TypeEnum)
            {
                case DbType.Boolean:
                case DbType.Int16:
                case DbType.Int32:
                    columns.Add($"{columnPart}{FormatInteger(column.Value)}");
                    break;

                case DbType.Decimal:
                    columns.Add($"{columnPart}{FormatDecimal(column.Value)}");
                    break;

                case DbType.String:
                    // Doubling single quotes keeps the text inside the literal: O'Neil becomes
                    // 'O''Neil'.
                    columns.Add($"{columnPart}'{column.Value.ToString().Replace("'", "''")}'");
                    break;

                case DbType.DateTime:
                    var dateValue = Convert.ToDateTime(column.Value);
                    // Both forms carry only the date, so the time of day is not stored; the date
                    // parts are formatted into the text in yyyy-MM-dd order.
                    var sortDateValue = Runtime.IsHana 
                        ? $"CAST(TO_VARCHAR('{dateValue:yyyy-MM-dd HH:mm:ss}', 'yyyy-MM-dd') AS date)"
                        : $"CONVERT(datetime, '{dateValue:yyyy-MM-dd}', 121)";
                    columns.Add($"{columnPart}{sortDateValue}");
                    break;
            }
        }

        return columns;
    }

    private static string FormatInteger(object value)
    {
        // Booleans become 1 or 0; other values convert to Int64 with the invariant culture, so 7
        // yields 7 and the text "42" yields 42.
        if (value is bool flag)
            return flag ? "1" : "0";

        return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    private static string FormatDecimal(object value)
    {
        // A decimal's ToString uses the current culture and may print 1,5; swapping the comma for
        // a dot and parsing invariantly gives 1.5 for the SQL text. A value with both separators,
        // such as 1.234,56, becomes 1.234.56 and does not parse.
        var number = decimal.Parse(value.ToString().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture);
        return number.ToString(CultureInfo.InvariantCulture);
    }
}

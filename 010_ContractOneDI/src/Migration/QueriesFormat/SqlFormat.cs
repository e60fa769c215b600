/*
 * Picks between the HANA and SQL Server formatters on each call by reading IsHana from the shared
 * connection instance. The DDL and existence methods rebuild both formatters through
 * CreateFormatters before dispatching. FormatQuery and FunctionFormat are string extensions that
 * return the query untouched on SQL Server. FormatFieldsBlob uses them to turn HANA memo and
 * boolean columns into cast expressions. The class also sets the service-layer address from
 * settings and supplies current-date expressions for each back end.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Migration.QueriesFormat.QueriesInterface;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOne.DI.Migration.QueriesFormat;

public static class SqlFormat
{
    /// <summary>
    /// Static state shared by all callers; each dispatching method assigns what it uses before use,
    /// so no call depends on an earlier one.
    /// </summary>
    private static IHanaFormat _hana;
    private static ISqlServerFormat _sqlServer;

    private static void CreateFormatters()
    {
        _hana = new HanaFormat();
        _sqlServer = new SqlServerFormat();
    }

    #region Formater

    public static string FormatQuery(this string query)
    {
        if (!IsHana()) return query;
        _hana = new HanaFormat();
        return _hana.FormatQuery(query);
    }

    public static string DropColumn(string companyDb, string tableName, string fieldName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.DropColumn(companyDb, tableName, fieldName)
            : _sqlServer.DropColumn(companyDb, tableName, fieldName);
    }

    /// <summary>
    /// The SQL Server variant takes no database name, so its rename runs against the current
    /// database.
    /// </summary>
    public static string RenameColumn(string companyDb, string tableName, string oldColumnName, string newColumnName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.RenameColumn(companyDb, tableName, oldColumnName, newColumnName)
            : _sqlServer.RenameColumn(tableName, oldColumnName, newColumnName);
    }

    public static string FunctionFormat(this string query, string oldFunction, string newFunction)
    {
        if (!IsHana()) return query;
        _hana = new HanaFormat();
        return _hana.FunctionFormat(query, oldFunction, newFunction);
    }

    /// <summary>
    /// Pairs are applied in list order, and each sees the previous result: [("A","B"),("B","C")]
    /// turns A into C on HANA. An empty list returns the query unchanged.
    /// </summary>
    public static string FunctionsFormat(this string query, List<KeyValuePair<string, string>> functions)
    {
        foreach (var function in functions)
        {
            query = FunctionFormat(query, function.Key, function.Value);
        }

        return query;
    }
    #endregion

    #region Blob

    public static bool IsHana() => Connection.Instance.IsHana;

    /// <summary>
    /// On SQL Server both filters yield empty collections, so every column is added as is. A column
    /// that is both size 4000 and boolean is treated as a blob, since that check comes first.
    /// </summary>
    public static void FormatFieldsBlob<T>(T adapter, TableQuery tbQry) where T : TableAdapter
    {
        var cols = adapter.Collumns;
        var clsBlob = ColumnsBlob(cols);
        var clsBoolen = ColumnsBoolean(cols);

        foreach (TableAdapterField column in cols)
        {
            if (clsBlob.Contains(column))
                AddFieldBlob(column, tbQry, tbQry.Alias);
            else if (clsBoolen.Contains(column))
                AddFieldBoolean(column, tbQry, tbQry.Alias);
            else
                tbQry.Fields.Add(column);
        }
    }

    public static void AddFieldBlob(TableAdapterField column, TableQuery tbQry, string alias)
    {
        // With alias T0 and column Fine, HANA gets CAST("T0"."Fine" AS NVARCHAR(4000)), because
        // FormatQuery rewrites the bracketed form.
        var f = new TableAdapterField(column.Name, column.Description, column.DbType)
        {
            FieldType = eFieldType.eQuery,
            Value = FormatQuery($"CAST([{tbQry.Alias}].[{column.Name}] AS NVARCHAR({4000}))")
        };

        tbQry.Fields.Add(f);
    }

    public static void AddFieldBoolean(TableAdapterField column, TableQuery tbQry, string alias)
    {
        // Quotes are written directly, so FormatQuery has no brackets to change. FunctionFormat
        // then swaps BIT for BOOLEAN, giving CAST("T0"."Active" AS BOOLEAN) for alias T0 and
        // column Active.
        var f = new TableAdapterField(column.Name, column.Description, column.DbType)
        {
            FieldType = eFieldType.eQuery,
            Value = FunctionFormat(
                FormatQuery($"CAST(\"{alias}\".\"{column.Name}\" AS BIT)"), "BIT", "BOOLEAN")
        };

        tbQry.Fields.Add(f);
    }

    private static IEnumerable<TableAdapterField> ColumnsBlob(TableAdapterFieldCollection fields)
    {
        // SQL Server needs no casts, so the empty collection makes every Contains check in
        // FormatFieldsBlob fail.
        if (!IsHana()) return new TableAdapterFieldCollection();
        return fields.Where(c => c.Size == 4000);
    }
    private static IEnumerable<TableAdapterField> ColumnsBoolean(TableAdapterFieldCollection fields)
    {
        if (!IsHana()) return new TableAdapterFieldCollection();
        return fields.Where(c => c.DbType == DbType.Boolean);
    }
    #endregion

    #region ExistQueries

    public static string ExistProcedureQuery(string companyDb, string procedureName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.ExistProcedureQuery(companyDb, procedureName)
            : _sqlServer.ExistProcedureQuery(procedureName);
    }

    public static string ExistViewQuery(string companyDb, string viewName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.ExistViewQuery(companyDb, viewName)
            : _sqlServer.ExistViewQuery(viewName);
    }

    public static string ExistColumn(string tableName, string columnName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.ExistColumn(tableName, columnName)
            : _sqlServer.ExistColumn(tableName, columnName);

    }

    public static string GetColumnSize(string tableName, string columnName)
    {
        CreateFormatters();
        return IsHana()
            ? _hana.GetColumnSize(tableName, columnName)
            : _sqlServer.GetColumnSize(tableName, columnName);

    }
    #endregion

    /// <summary>
    /// Returns true only on HANA with the setting enabled. In that case an empty server throws;
    /// otherwise both service-layer base URLs are set to the server plus the fixed suffix, on every
    /// such call.
    /// </summary>
    public static bool UseServiceLayer(Setting setting)
    {
        var use = IsHana() && setting.UseServiceLayer;
        if (use)
        {
            const string https = ":50001/b1s/v1";
            if(string.IsNullOrEmpty(setting.ServiceLayerServer))
                throw new Exception("Servidor hana não informado. \nInforme o endereço do servidor hana em [Parâmetros Gerais]");
            var url =  setting.ServiceLayerServer + https;
            SapHanaServiceLayerClient.Service.ServiceLayerSettings.BaseUrlAddonServiceLayer = url;
            SapHanaServiceLayerClient.Service.ServiceLayerSettings.BaseUrlSapServiceLayer = url;
        }
        return use;
    }

    public static bool UseServiceLayer()
    {
        var setting = Setting.GetSetting();
        return UseServiceLayer(setting);
    }

    /// <summary>
    /// HANA needs a FROM clause, hence the subselect on DUMMY; SQL Server calls GetDate() directly.
    /// </summary>
    public static string GetCurrentDateQuery() => IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";

    /// <summary>
    /// The field holds the expression from GetCurrentDateQuery as an eQuery value instead of a
    /// client-side DateTime; fieldDesc defaults to empty.
    /// </summary>
    public static TableAdapterField GetCurrentDateField(string fieldName, string fieldDesc = "")
    {
        return new TableAdapterField(fieldName, fieldDesc, DbType.DateTime)
        {
            FieldType = eFieldType.eQuery,
            Value = GetCurrentDateQuery()
        };
    }
}

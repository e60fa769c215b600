/*
 * Builds approval-script SQL in two dialects, chosen by Runtime.IsHana. It produces a starter
 * script template, the temp-table setup for #Document and #Line, and the INSERT statements that
 * load a DocumentTemp and its lines into those tables. GetFullScript replaces the --@docTemp and
 * --@lineTemp markers of a stored script with those INSERTs, document first. The HANA path differs
 * in the DO prefix, the FROM DUMMY on each SELECT and the date format.
 */
namespace ContractOne.Domain.ScriptsApproval;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;

public class ScriptApprovalQuery : IScriptApprovalQuery
{
    #region Global Class
    /// <summary>
    /// Read once in the constructor, so every script this instance builds uses the dialect in
    /// effect at construction time.
    /// </summary>
    private bool _IsHana;
    #endregion

    #region Construtor
    public ScriptApprovalQuery()
    {
        this._IsHana = Runtime.IsHana;
    }
    #endregion

    /// <summary>
    /// Runs inside a HANA block. It looks for #Document among the current connection's temporary
    /// tables and creates both tables only when it is absent; otherwise it empties both, so the
    /// script can run again on the same connection. Only #Document is checked, so #Line is taken to
    /// exist whenever #Document does.
    /// </summary>
    private string GetScriptCreateTableHana() => $@"DECLARE IsExistsUserTab INTEGER;
	               IsExistsUserTab := 0;
				
	               SELECT COUNT(*) INTO IsExistsUserTab 
	               FROM M_TEMPORARY_TABLES
	               WHERE TABLE_NAME = UPPER('#Document')
	               AND Connection_ID=CURRENT_CONNECTION;
                   
                   IF :IsExistsUserTab = 0 THEN

                    CREATE LOCAL TEMPORARY TABLE #Document(
                                                      CardCode            nvarchar(15),
                                                      CardName            nvarchar(200),
						              Requester           nvarchar(200),
						              RequesterDepartment int,
                                                      DocumentsOwner      int,
                                                      DocObjectCode       int,
                                                      DocDate             DateTime,
						              DocDueDate          DateTime,
                                                      RequriedDate        DateTime,
						              TaxDate             DateTime,
                                                      Project             nvarchar(200)
					                 );

                    CREATE LOCAL TEMPORARY TABLE #Line(
						                  ItemCode        nvarchar(40),
						                  ItemDescription nvarchar(250),
						                  Quantity        decimal,
                                                  ProjectCode     nvarchar(20),
						                  Price           decimal,
                                                  RequiredDate    DateTime,
						                  CostingCode     nvarchar(20),
						                  CostingCode2    nvarchar(20),
						                  CostingCode3    nvarchar(20),
						                  CostingCode4    nvarchar(20),
						                  CostingCode5    nvarchar(20),
                                                  FreeText        nvarchar(100)
						                );
                  ELSE
                    DELETE FROM #Document;
		            DELETE FROM #Line;
                  END IF;";

    /// <summary>
    /// Creates both tables without an existence check. The column order here and in the HANA
    /// version must match the value order in InsertValuesInDocument and InsertValuesInLine, because
    /// those INSERTs give no column list.
    /// </summary>
    private string GetScriptCreateTableMsSql() => @"CREATE TABLE #Document(
                                                      CardCode            nvarchar(15),
                                                      CardName            nvarchar(200),
						              Requester           nvarchar(200),
						              RequesterDepartment int,
                                                      DocumentsOwner      int,
                                                      DocObjectCode       int,
                                                      DocDate             DateTime,
						              DocDueDate          DateTime,
                                                      RequriedDate        DateTime,
						              TaxDate             DateTime,
                                                      Project             nvarchar(200)
					                 );

                    CREATE TABLE #Line(
						                  ItemCode        nvarchar(40),
						                  ItemDescription nvarchar(250),
						                  Quantity        decimal,
                                                  ProjectCode     nvarchar(20),
						                  Price           decimal,
                                                  RequiredDate    DateTime,
						                  CostingCode     nvarchar(20),
						                  CostingCode2    nvarchar(20),
						                  CostingCode3    nvarchar(20),
						                  CostingCode4    nvarchar(20),
						                  CostingCode5    nvarchar(20),
                                                  FreeText        nvarchar(100)
						                );";

    /// <summary>
    /// Only the non-HANA path gets DROP statements. On HANA an empty string is returned, since
    /// there the tables are kept and cleared by the create script.
    /// </summary>
    private string GetScriptDropTable()
    {
        if (!this._IsHana)
        {
            return @"DROP TABLE #Document;
                                       DROP TABLE #Line;";
        }

        return string.Empty;
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a SQL literal: a'b becomes a''b. Null
    /// stays null, which the interpolating callers print as the empty literal ''.
    /// </summary>
    private static string EscapeQuote(string value) => value?.Replace("'", "''");

    /// <summary>
    /// HANA gets a dashed date and the other path a compact eight-digit one; both put the
    /// four-digit year first.
    /// </summary>
    private string FormatDate(DateTime value) =>
        value.ToString(this._IsHana ? "yyyy-MM-dd" : "yyyyMMdd", CultureInfo.InvariantCulture);

    public string GetScriptModel()
    {
        // On HANA, DO makes the BEGIN...END an anonymous block; the other path runs BEGIN...END as
        // it is.
        var preFixScriptSql = this._IsHana ? "DO " : string.Empty;

        if (!this._IsHana)
        {
            this.GetScriptCreateTableMsSql();
        }
        else
        {
            this.GetScriptCreateTableHana();
        }

        this.GetScriptDropTable();

        var query = $@"{preFixScriptSql}BEGIN

                    --Implementação de usuário

                    --Exemplo
                    SELECT CASE 
                            WHEN T0.[CostingCode2] = 'TESTE1' AND {ScriptApproval.USER_CODE} = 'manager' THEN 1 --Código do Modelo
                            ELSE 0
                           END
                    FROM [IV_C1_LineTemp] T0
                    WHERE T0.[ProcessId] = {ScriptApproval.PROCESS_ID};

                    --Fim Implementação de usuário
                    
                   END; ";

        return query.ToSQLAnsi();
    }

    public string GetFullScript(DocumentTemp docTemp, string script)
    {
        var query = InsertValuesInDocument(docTemp, script);

        query = InsertValuesInLine(docTemp.LinesTemp, query);

        return query;
    }

    private string InsertValuesInDocument(DocumentTemp docTemp, string query)
    {
        var sbInsert = new StringBuilder();

        sbInsert.AppendLine("INSERT INTO #Document");
        sbInsert.AppendLine("SELECT");
        sbInsert.AppendLine($"'{EscapeQuote(docTemp.CardCode)}',");
        // A null or empty CardName takes this branch and prints as '', the same result EscapeQuote
        // gives for null.
        if (string.IsNullOrEmpty(docTemp.CardName))
        {
            sbInsert.AppendLine($"'{docTemp.CardName}',");
        }
        else
        {
            sbInsert.AppendLine($"'{docTemp.CardName.Replace("'", "''")}',");
        }

        sbInsert.AppendLine($"'{EscapeQuote(docTemp.Requester)}',");
        sbInsert.AppendLine($"{docTemp.RequesterDepartment},");
        sbInsert.AppendLine($"{docTemp.DocumentsOwner},");
        sbInsert.AppendLine($"{docTemp.DocObjectCode},");
        // The dates use an ISO format that each database parses the same way whatever the
        // client culture.
        sbInsert.AppendLine($"'{this.FormatDate(docTemp.DocDate)}',");
        sbInsert.AppendLine($"'{this.FormatDate(docTemp.DocDueDate)}',");
        sbInsert.AppendLine($"'{this.FormatDate(docTemp.RequiredDate)}',");
        sbInsert.AppendLine($"'{this.FormatDate(docTemp.TaxDate)}',");
        sbInsert.AppendLine($"'{EscapeQuote(docTemp.Project)}'");

        // HANA requires a FROM clause on a SELECT, so the single-row DUMMY table supplies it.
        if (this._IsHana)
        {
            sbInsert.AppendLine("FROM DUMMY");
        }

        sbInsert.AppendLine(";");

        return query.Replace("--@docTemp", sbInsert.ToString());
    }

    private string InsertValuesInLine(List<LineTemp> lines, string query)
    {
        var sbInsert = new StringBuilder();

        foreach (var line in lines)
        {
            var sbInsertLine = new StringBuilder();
            // Price is converted by the To<string> extension, and any comma is then turned into a
            // dot. This gives the literal a dot decimal separator, as Quantity gets from
            // InvariantCulture: 12,5 becomes 12.5.
            var priceConvert = line.Price.To<string>().Replace(",", ".");

            sbInsertLine.AppendLine("INSERT INTO #Line");
            sbInsertLine.AppendLine("SELECT");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.ItemCode)}',");
            // Same null-or-empty handling as CardName: an empty description prints as ''.
            if (string.IsNullOrEmpty(line.ItemDescription))
            {
                sbInsertLine.AppendLine($"'{line.ItemDescription}',");
            }
            else
            {
                sbInsertLine.AppendLine($"'{line.ItemDescription.Replace("'", "''")}',");
            }

            sbInsertLine.AppendLine($"{line.Quantity.ToString(CultureInfo.InvariantCulture)},");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.ProjectCode)}',");
            sbInsertLine.AppendLine($"{priceConvert},");
            sbInsertLine.AppendLine($"'{this.FormatDate(line.RequiredDate)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.CostingCode)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.CostingCode2)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.CostingCode3)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.CostingCode4)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.CostingCode5)}',");
            sbInsertLine.AppendLine($"'{EscapeQuote(line.FreeText)}'");

            if (this._IsHana)
            {
                sbInsertLine.AppendLine("FROM DUMMY");
            }

            sbInsertLine.AppendLine(";");

            sbInsert.AppendLine(sbInsertLine.ToString());
        }

        return query.Replace("--@lineTemp", sbInsert.ToString());
    }
}

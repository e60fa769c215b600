/*
 * Finds the expense and revenue G/L accounts for an item, first from user-defined determination
 * rules and then from the item's own G/L method. When any ODMC row is active, the rule table OGAR
 * is queried for the period category of the filter year, matching each filter value or its
 * wildcard. Extra conditions are added on UDF columns whose values GetCustomDetermination reads
 * from the partner, item or item group. The first rule row with the account the contract type
 * needs wins; otherwise a query on OITM picks accounts by GLMethod. Each helper opens its own
 * transaction from the connection control, and filter values are embedded in SQL text after quote
 * doubling.
 */
using ContractOne.Business.AccountingDeterminations;
using ContractOne.Domain;
using ContractOne.Domain.Common;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.AccountingDeterminations
{
    public class AccountingDeterminationService : IAccountingDeterminationService
    {
        private readonly IConnectionControl _connectionControl;

        public AccountingDeterminationService(IConnectionControl connectionControl)
        {
            _connectionControl = connectionControl;
        }

        public Business.AccountingDeterminations.AccountingDetermination GetAccountingDetermination(IAccountingDeterminationFilter filter, string companyDb, ContractTypeEnum contracType)
        {
            // Both the rule query and the fallback item query run on this data connection.
            using (var conn = _connectionControl.StartTrans())
            {
                var context = conn.DataConnection();

                //Verificar se está sendo chamado path da existencia de path de contábils customizadas pelo usuário
                const string sqlCountPathCustom = @"SELECT COUNT(*) AS [Quantity] FROM [ODMC] WHERE [Active] ='Y' ";
                var quantityPathCustom = context.Query<Count>(sqlCountPathCustom.ToSQLAnsi()).FirstOrDefault();
                // The rule path is skipped entirely when no ODMC row is active or the count query
                // returns nothing.
                if (quantityPathCustom != null && quantityPathCustom.Quantity > 0)
                {
                    //Verifica o grupo contabil
                    string queryPaths = $@"Select Max([Category]) AS [Text] FROM [OFPR] WHERE [F_RefDate] = (SELECT  Min([F_RefDate]) FROM [OFPR] WHERE YEAR([F_RefDate]) ={filter.Period})";
                    // A null result falls back to the year as text, but a category made only of
                    // spaces trims to empty and reaches the throw below, since the fallback
                    // applies only to null.
                    var groupAccouting = context.Query<TypeString>(queryPaths.ToSQLAnsi()).FirstOrDefault()?.Text?.Trim() ?? filter.Period.ToString();       //O grupo contábil é o próprio ano desde o dia 01/01 do ano
                    if (string.IsNullOrEmpty(groupAccouting))
                        throw new Exception($"Período contábil não configurado para o ano [{filter.Period}]");

                    //Recupera todas as contas customizadas para a determinação das contábeis
                    string queryDetermination = $@"SELECT
                                                                T.[DfltExpn] AS [ExpenseAccount],
                                                                T.[DfltIncom] AS [RevenueAccount]
                                                                FROM 
                                                                [OGAR] T
                                                                WHERE T.[PeriodCat] ='{EscapeSqlValue(groupAccouting)}'
                                                                AND   T.[Active]    ='Y'
                                                                AND  (T.[ItemCode]  ='{EscapeSqlValue(filter.ItemCode)}'   OR T.[ItemCode]='!^|')
                                                                AND  (T.[ItmsGrpCod]='{EscapeSqlValue(filter.ItmsGrpCod)}' OR T.[ItmsGrpCod]='-1')
                                                                AND  (T.[WhsCode]   ='{EscapeSqlValue(filter.WhsCode)}'    OR T.[WhsCode]='!^|')
                                                                AND  (T.[BPGrpCod]  ='{EscapeSqlValue(filter.BpGrpCod)}'   OR T.[BPGrpCod]=-1)
                                                                AND  (T.[CardCode]  ='{EscapeSqlValue(filter.CardCode)}'   OR T.[CardCode]='!^|')
                                                                AND  (T.[Usage]     ='{EscapeSqlValue(filter.Usage)}'      OR T.[Usage]='-1')
                                                                AND  (T.[CmpPrivate]='{EscapeSqlValue(filter.CmpPrivate)}' OR T.[CmpPrivate]='A') ";

                    // Each resolved UDF rule contributes one extra equality on its UDF column, and
                    // only rules whose source value is non-empty come back.
                    var customDetermination = GetCustomDetermination(companyDb, filter, conn);
                    if (customDetermination.Any())
                        customDetermination.ForEach(cs =>
                        {
                            // Example: a rule resolved to Field UDF2 and Value "X" appends AND
                            // T.[UDF2] = 'X', narrowing the rows to those with that UDF value.
                            if (!string.IsNullOrEmpty(cs.Value?.ToString()))
                            {
                                queryDetermination = $"{queryDetermination} AND T.[{cs.Field}] = '{EscapeSqlValue(cs.Value.ToString())}'";
                            }
                        });


                    var accountingDetermination = context.Query<Business.AccountingDeterminations.AccountingDetermination>(queryDetermination.ToSQLAnsi());
                    //Verifica se é um custumer ou supplier para pegar a conta analítica corretamente. Lembrando que venda e compra de serviço é  diferente. Só é esperado Serviço no momento.

                    var lastAccountingDeterminationInner = ContractTypeEnum.Provider.Equals(contracType)
                        ? accountingDetermination.FirstOrDefault(c => !string.IsNullOrEmpty(c.ExpenseAccount))
                        : accountingDetermination.FirstOrDefault(c => !string.IsNullOrEmpty(c.RevenueAccount));

                    // When no row carries the needed account, control falls through to the
                    // item-based query instead of failing.
                    if (lastAccountingDeterminationInner != null)
                        return lastAccountingDeterminationInner;
                }

                // GLMethod L reads the item-warehouse records for the item's default warehouse, or
                // any of its warehouses when DfltWH is null; C reads the item group and W the
                // default warehouse. Max collapses several matches to one account, and any other
                // method yields nulls for both accounts.
                string sqlSecondaryQuery = $@" SELECT
                                                                    (Case		
                                                                                                    When T0.[GLMethod] ='L' Then 
                                                                                                        (Select Max(TDI.[ExpensesAc]) From [OITW]  TDI Where TDI.[ItemCode] = T0.[ItemCode]  and (TDI.[WhsCode] = T0.[DfltWH]  OR ISNULL(T0.[DfltWH] ,'#')='#'))
                                                                                                    When T0.[GLMethod] ='C' Then
                                                                                                            (Select Max(TG.[ExpensesAc]) From [OITB]  TG Where TG.[ItmsGrpCod] = T0.[ItmsGrpCod]  )
                                                                                                    When T0.[GLMethod] ='W' Then 
                                                                                                        (Select Max(TD.[ExpensesAc]) From [OWHS]  TD Where TD.[WhsCode] = T0.[DfltWH]  )
                                                                                            end) as [ExpenseAccount] ,
                                                                    (Case								
                                                                                                    When T0.[GLMethod] ='L' Then
                                                                                                        (Select Max(TDI2.[RevenuesAc]) From [OITW]  TDI2 Where TDI2.[ItemCode] = T0.[ItemCode]  and (TDI2.[WhsCode] =T0.[DfltWH]  OR ISNULL(T0.[DfltWH] ,'#')='#'))
                                                                                                    When T0.[GLMethod] ='C' Then
                                                                                                            (Select Max(TG2.[RevenuesAc]) From [OITB]  TG2 Where TG2.[ItmsGrpCod] = T0.[ItmsGrpCod]  )
                                                                                                    When T0.[GLMethod] ='W' Then 
                                                                                                        (Select Max(TD2.[RevenuesAc]) From [OWHS]  TD2 Where TD2.[WhsCode] = T0.[DfltWH]  )
                                                                                                    END) as [RevenueAccount] 
                                                                                            FROM [OITM]  T0	
                                                                                                                                                                                                                                    WHERE T0.[ItemCode] ='{EscapeSqlValue(filter.ItemCode)}'                                                                                                                                   ";

                // An unknown item code gives no row, which the throw below reports.
                var lastAccountingDetermination = context.Query<Business.AccountingDeterminations.AccountingDetermination>(sqlSecondaryQuery.ToSQLAnsi().IfNullOrIsNull()).FirstOrDefault();
                // One non-empty account is enough here, whatever the contract type, so a provider
                // may receive a row with only a revenue account.
                if (lastAccountingDetermination == null || (string.IsNullOrEmpty(lastAccountingDetermination.ExpenseAccount)
                                                            && string.IsNullOrEmpty(lastAccountingDetermination.RevenueAccount)))
                    throw new Exception($"Não foi encontrada a determinação de conta contábil para o Item de Código [{filter.ItemCode}]");

                return lastAccountingDetermination;
            }
        }

        /// <summary>
        /// Reads active ODMC rows flagged as UDF, with DmcAlias as TableAndField and blank Field
        /// and Value to be filled per rule; rules that cannot be resolved are dropped.
        /// </summary>
        private List<AccountingDeterminationCustom> GetCustomDetermination(string companyDb, IAccountingDeterminationFilter filter, IConnectionControl conn)
        {
            using (var connection = _connectionControl.StartTrans())
            {
                var context = connection.DataConnection();
                const string sqlCountPathCustom = @"SELECT [DmcId] As [Id], [DmcAlias] as [TableAndField],'' As [Field], '' as [Value] FROM [ODMC] WHERE [Active] = 'Y' AND [IsUDF] = 'Y'";
                var accountingDets = context.Query<AccountingDeterminationCustom>(sqlCountPathCustom.ToSQLAnsi());

                var determinationsCustom = new List<AccountingDeterminationCustom>();
                foreach (AccountingDeterminationCustom accountingDetermination in accountingDets)
                {
                    AccountingDeterminationCustom accountingDeterminationCustom = GetDeterminationValue(accountingDetermination, filter);
                    if (accountingDeterminationCustom != null)
                        determinationsCustom.Add(accountingDeterminationCustom);
                }

                return determinationsCustom;
            }
        }

        /// <summary>
        /// Returns the same object it was given after setting Field and Value, or null when the
        /// table is unsupported or the source value is empty.
        /// </summary>
        private AccountingDeterminationCustom GetDeterminationValue(AccountingDeterminationCustom determinationCustom, IAccountingDeterminationFilter filter)
        {
            using (var conn = _connectionControl.StartTrans())
            {
                var context = conn.DataConnection();
                // TableAndField is expected as table, hyphen, field suffix, so "OITM-Class" reads
                // column U_Class from OITM; an alias without a hyphen makes the index 1 access
                // throw.
                string table = determinationCustom.TableAndField.Split("-")[0];
                string field = "U_" + determinationCustom.TableAndField.Split("-")[1];

                string campo = "";
                // Only business partners by CardCode, items by ItemCode and item groups by
                // ItmsGrpCod are supported, and the table and column names come from the ODMC
                // alias.
                switch (table)
                {
                    case "OCRD":
                        string queryOCRD = $"SELECT [{field}] AS [Text] FROM {table} WHERE [CardCode] = '{EscapeSqlValue(filter.CardCode)}'";
                        campo = context.Query<TypeString>(queryOCRD.ToSQLAnsi()).FirstOrDefault()?.Text;
                        if (string.IsNullOrEmpty(campo)) return null;
                        break;

                    case "OITM":
                        string queryOITM = $"SELECT [{field}] AS [Text] FROM {table} WHERE [ItemCode] = '{EscapeSqlValue(filter.ItemCode)}'";
                        campo = context.Query<TypeString>(queryOITM.ToSQLAnsi()).FirstOrDefault()?.Text;
                        if (string.IsNullOrEmpty(campo)) return null;
                        break;

                    case "OITB":

                        string queryOITB = $"SELECT [{field}] AS [Text] FROM {table} WHERE [ItmsGrpCod] = '{EscapeSqlValue(filter.ItmsGrpCod)}'";
                        campo = context.Query<TypeString>(queryOITB.ToSQLAnsi()).FirstOrDefault()?.Text;
                        if (string.IsNullOrEmpty(campo)) return null;
                        break;
                    default:
                        return null;
                }

                var fieldUdf = GetFieldUdf(determinationCustom);
                determinationCustom.Field = fieldUdf;
                determinationCustom.Value = campo;
                return determinationCustom;
            }
        }

        /// <summary>
        /// Maps ODMC ids 12 through 16 to the rule table columns UDF1 through UDF5; any other id
        /// yields null because FirstOrDefault returns a default pair.
        /// </summary>
        private string GetFieldUdf(AccountingDeterminationCustom determinationCustom)
        {
            Dictionary<int, string> keyValuePairs = new Dictionary<int, string>
            {
                { 12, "UDF1" },
                { 13, "UDF2" },
                { 14, "UDF3" },
                { 15, "UDF4" },
                { 16, "UDF5" }
            };
            return keyValuePairs.FirstOrDefault(x => x.Key == determinationCustom.Id).Value;
        }

        private static string EscapeSqlValue(object value)
        {
            // Doubles single quotes so a value stays inside its SQL string literal, so A'B becomes
            // A''B; null gives null, which interpolation turns into empty text.
            return value?.ToString()?.Replace("'", "''");
        }
    }
}

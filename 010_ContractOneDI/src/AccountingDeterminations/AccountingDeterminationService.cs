/*
 * Resolves the expense and revenue accounts for an item by querying the company database. If ODMC
 * has active rows, GetAccountingDetermination finds the period category for the filter's year and
 * queries OGAR rows matching the filter. It adds one condition per user-defined criterion resolved
 * through GetCustomDetermination, GetDeterminationValue and GetFieldUdf, then returns the first
 * row holding the account the contract type needs. When that path yields nothing, it reads the
 * accounts from the item master by GLMethod and throws if neither is found.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.AccountingDeterminations
{
    public class AccountingDeterminationService : IAccountingDeterminationService
    {
        public AccountingDetermination GetAccountingDetermination(IAccountingDeterminationFilter filter, string companyDb,
                                                                  ContractTypeEnum contracType)
        {
            // On HANA the prefix is the quoted schema, so {db}."ODMC" becomes "DB1"."ODMC";
            // otherwise a trailing dot gives "DB1".."ODMC", the database..table form with the
            // schema left out.
            string db = Connection.Instance.IsHana ? $"\"{companyDb}\"" : $"\"{companyDb}\".";

            // Only active ODMC rows are counted; with none, the OGAR search is skipped and the
            // item-master query below decides the accounts.
            string queryCountDetermination = $"SELECT COUNT(*) FROM {db}.\"ODMC\" WHERE \"Active\"='Y' ";

            var countDetermination = Connection.Instance.SqlExecuteScalar<int>(queryCountDetermination.ToHana());

            if (countDetermination > 0)
            {
                string queryCategory = $"Select Max(\"Category\") As \"Category\" FROM OFPR " +
                                       $"WHERE \"F_RefDate\" = (SELECT  Min(\"F_RefDate\") FROM OFPR WHERE YEAR(\"F_RefDate\") ={filter.Period})";

                var category = Connection.Instance.SqlExecuteScalar<string>(queryCategory.ToHana());

                // A null result (no period in that year) falls back to the year itself, so Period
                // 2024 gives category "2024". A blank Category trims to an empty string, which is
                // not null and reaches the throw below.
                category = category?.Trim() ?? filter.Period.ToString();

                if (string.IsNullOrEmpty(category))
                    throw new Exception($"Período contábil não configurado para o ano [{filter.Period}]");

                // Each condition accepts either the filter's value or the fixed value written
                // after OR, so a row holding that fixed value in a column matches any filter value
                // there. A null filter string escapes to null and interpolates as an empty
                // literal, leaving only fixed-value rows to match. Usage is an int and goes in
                // without escaping.
                var queryDetermination = $"SELECT\n                                               " +
                                                $"T.\"DfltExpn\" AS \"ExpenseAccount\",\n             " +
                                                $"T.\"DfltIncom\" AS \"RevenueAccount\"\n             " +
                                                $"FROM \n                                                 {db}.OGAR T\n                                 " +
                                                $" WHERE T.\"PeriodCat\" ='{EscapeLiteral(category)}'\n               " +
                                                $" AND   T.\"Active\"    ='Y'\n                           " +
                                                $" AND  (T.\"ItemCode\"  ='{EscapeLiteral(filter.ItemCode)}'   OR T.\"ItemCode\"='!^|')\n     " +
                                                $" AND  (T.\"ItmsGrpCod\"='{EscapeLiteral(filter.ItmsGrpCod)}' OR T.\"ItmsGrpCod\"='-1')\n    " +
                                                $" AND  (T.\"WhsCode\"   ='{EscapeLiteral(filter.WhsCode)}'    OR T.\"WhsCode\"='!^|')\n      " +
                                                $" AND  (T.\"BPGrpCod\"  ='{EscapeLiteral(filter.BpGrpCod)}'   OR T.\"BPGrpCod\"=-1)\n        " +
                                                $" AND  (T.\"CardCode\"  ='{EscapeLiteral(filter.CardCode)}'   OR T.\"CardCode\"='!^|')\n     " +
                                                $" AND  (T.\"Usage\"     ='{filter.Usage}'      OR T.\"Usage\"='-1')\n         " +
                                                $" AND  (T.\"CmpPrivate\"='{EscapeLiteral(filter.CmpPrivate)}' OR T.\"CmpPrivate\"='A')";

                // Each resolved criterion with a non-empty Value narrows the query; for Id 13 and
                // value X this appends AND T."UDF2" = 'X'.
                List<AccountingDeterminationCustom> custom = GetCustomDetermination(companyDb, filter);

                if (custom.Any())
                {
                    custom.ForEach(cs =>
                    {
                        if (!string.IsNullOrEmpty(cs.Value?.ToString()))
                            queryDetermination += $" AND T.\"{cs.Field}\" = '{EscapeLiteral(cs.Value.ToString())}'";
                    });
                }

                DataTable dataTable = Connection.Instance.SqlServerQuery(queryDetermination.ToHana());
                AccountingDetermination determination = DBContractOne.CreateObject<AccountingDetermination>();

                var lstdetermination = determination.FillCollection<AccountingDetermination>(dataTable.Rows);

                // Provider contracts take the first row with an expense account, every other
                // contract type the first row with a revenue account. The query has no ORDER BY,
                // so among several matches the database's return order decides.
                var determinationFisrt = ContractTypeEnum.Provider.Equals(contracType) ?
                                        lstdetermination.FirstOrDefault(c => !string.IsNullOrEmpty(c.ExpenseAccount)) :
                                        lstdetermination.FirstOrDefault(c => !string.IsNullOrEmpty(c.RevenueAccount));

                // A null here (no row, or none with the needed account) falls through to the
                // item-master query instead of failing.
                if (determinationFisrt != null)
                {
                    return determinationFisrt;
                }
            }

            // Item-master path: GLMethod 'L' takes the item's warehouse account for its default
            // warehouse, or for any of its warehouses when DfltWH is null. 'C' takes the item
            // group's account and 'W' the default warehouse's account. MAX picks one value when
            // several rows match, and any other GLMethod leaves the column null.
            string queryDeterminationAux = $" SELECT\n                                                                     " +
                                                     $"  (Case\t\t\n    " +

                                                     $"     When T0.\"GLMethod\"='L' Then \n    " +

                                                     $"        (Select Max(TDI.\"ExpensesAc\") From \"OITW\" TDI Where TDI.\"ItemCode\"=T0.\"ItemCode\" and (TDI.\"WhsCode\"=T0.\"DfltWH\" OR ISNULL(T0.\"DfltWH\",'#')='#'))\n  " +
                                                     $"     When T0.\"GLMethod\"='C' Then\n    " +
                                                     $"        (Select Max(TG.\"ExpensesAc\") From \"OITB\" TG Where TG.\"ItmsGrpCod\"=T0.\"ItmsGrpCod\" )\n    " +
                                                     $" \t" +
                                                     $"     When T0.\"GLMethod\"='W' Then \n    " +
                                                     $"        (Select Max(TD.\"ExpensesAc\") From \"OWHS\" TD Where TD.\"WhsCode\"=T0.\"DfltWH\" )\n    " +
                                                     $" \t" +
                                                     $"   end) as \"ExpenseAccount\",\n    " +
                                                     $" \t" +
                                                     $"   (Case\t\t\t\n    " +

                                                     $"       When T0.\"GLMethod\"='L' Then\n     " +
                                                     $"          (Select Max(TDI2.\"RevenuesAc\") From \"OITW\" TDI2 Where TDI2.\"ItemCode\"=T0.\"ItemCode\" and (TDI2.\"WhsCode\"=T0.\"DfltWH\" OR ISNULL(T0.\"DfltWH\",'#')='#'))\n " +

                                                     $"       When T0.\"GLMethod\"='C' Then\n    " +
                                                     $"          (Select Max(TG2.\"RevenuesAc\") From \"OITB\" TG2 Where TG2.\"ItmsGrpCod\"=T0.\"ItmsGrpCod\" )\n    " +
                                                     $" \t" +
                                                     $"       When T0.\"GLMethod\"='W' Then \n    " +
                                                     $"        (Select Max(TD2.\"RevenuesAc\") From \"OWHS\" TD2 Where TD2.\"WhsCode\"=T0.\"DfltWH\" )\n    " +
                                                     $" \t" +
                                                     $"   END) as \"RevenueAccount\"\n    " +
                                                     $" \t\t\n    " +
                                                     $" FROM \"OITM\" T0\t\n    " +
                                                     $" WHERE T0.\"ItemCode\"='{EscapeLiteral(filter.ItemCode)}'   " + 
                                                     $"                                                                                                              ";

            DataTable dataTableAux = Connection.Instance.SqlServerQuery(queryDeterminationAux.ToHana());
            AccountingDetermination determinationAux = DBContractOne.CreateObject<AccountingDetermination>();

            var lstdeterminationAux = determinationAux.FillCollection<AccountingDetermination>(dataTableAux.Rows);
            var validaFirst = lstdeterminationAux.FirstOrDefault();

            // Throws when the item is not found or both accounts are empty; a row with only one
            // account is returned whatever the contract type.
            if (validaFirst == null || (string.IsNullOrEmpty(validaFirst.ExpenseAccount) && string.IsNullOrEmpty(validaFirst.RevenueAccount)))
            {
                throw new Exception($"Não foi encontrada a determinação de conta contábil para o Item de Código [{filter.ItemCode}]");
            }

            return validaFirst;
        }

        /// <summary>
        /// Loads active ODMC criteria flagged as UDF, aliasing DmcId and DmcAlias onto
        /// AccountingDeterminationCustom and selecting empty Field and Value placeholders for
        /// GetDeterminationValue to fill. Criteria without a resolved value are left out, so an
        /// empty list adds no condition.
        /// </summary>
        private List<AccountingDeterminationCustom> GetCustomDetermination(string companyDb, IAccountingDeterminationFilter filter)
        {
            string db = Connection.Instance.IsHana ? $"\"{companyDb}\"" : $"\"{companyDb}\".";

            string queryCustom = $"SELECT \"DmcId\" As \"Id\",\"DmcAlias\" as \"TableAndField\",'' As \"Field\", '' as \"Value\" FROM {db}.ODMC WHERE \"Active\"='Y' AND \"IsUDF\" = 'Y'";

            AccountingDeterminationCustom ctm = DBContractOne.CreateObject<AccountingDeterminationCustom>();

            DataTable dataTable = Connection.Instance.SqlServerQuery(queryCustom.ToHana());
            var custom = ctm.FillCollection<AccountingDeterminationCustom>(dataTable.Rows);

            List<AccountingDeterminationCustom> lstCustom = new();
            foreach (AccountingDeterminationCustom determinationCustom in custom)
            {
                var value = GetDeterminationValue(determinationCustom, filter);

                if (value != null)
                {
                    lstCustom.Add(value);
                }
            }

            return lstCustom;
        }

        private AccountingDeterminationCustom GetDeterminationValue(AccountingDeterminationCustom determinationCustom, IAccountingDeterminationFilter filter)
        {
            // "OCRD-Region" gives table OCRD and column U_Region; an alias with no hyphen makes
            // index 1 throw IndexOutOfRangeException.
            string table = determinationCustom.TableAndField.Split('-')[0];
            string column = "U_" + determinationCustom.TableAndField.Split('-')[1];

            string queryValue = string.Empty;
            string value;

            // Each supported table is read by its own key from the filter: OCRD by CardCode, OITM
            // by ItemCode, OITB by ItmsGrpCod.
            switch (table)
            {
                case "OCRD":
                    queryValue = $"SELECT \"{column}\" FROM {table} WHERE \"CardCode\" = '{EscapeLiteral(filter.CardCode)}'";

                    value = Connection.Instance.SqlExecuteScalar<string>(queryValue.ToHana());

                    // An empty or missing value drops the criterion, so it adds no OGAR condition.
                    if (string.IsNullOrEmpty(value))
                        return null;

                    string fieldUdf = GetFieldUdf(determinationCustom);
                    // The instance passed in is changed and returned, not copied.
                    determinationCustom.Field = fieldUdf;
                    determinationCustom.Value = value;
                    return determinationCustom;
                case "OITM":
                    queryValue = $"SELECT \"{column}\" FROM {table} WHERE \"ItemCode\" = '{EscapeLiteral(filter.ItemCode)}'";

                    value = Connection.Instance.SqlExecuteScalar<string>(queryValue.ToHana());

                    if (string.IsNullOrEmpty(value))
                        return null;

                    fieldUdf = GetFieldUdf(determinationCustom);
                    determinationCustom.Field = fieldUdf;
                    determinationCustom.Value = value;
                    return determinationCustom;
                case "OITB":
                    queryValue = $"SELECT \"{column}\" FROM {table} WHERE \"ItmsGrpCod\" = '{EscapeLiteral(filter.ItmsGrpCod)}'";

                    value = Connection.Instance.SqlExecuteScalar<string>(queryValue.ToHana());

                    if (string.IsNullOrEmpty(value))
                        return null;

                    fieldUdf = GetFieldUdf(determinationCustom);
                    determinationCustom.Field = fieldUdf;
                    determinationCustom.Value = value;
                    return determinationCustom;
                // Criteria on any other table are dropped.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps criterion Id 12–16 to the OGAR columns UDF1–UDF5, so Id 14 gives "UDF3". An Id
        /// outside that range yields the default pair, whose Value is null.
        /// </summary>
        private string GetFieldUdf(AccountingDeterminationCustom determinationCustom)
        {
            Dictionary<int, string> udfColumnByCriterionId = new()
            {
                { 12,"UDF1" },
                { 13,"UDF2" },
                { 14,"UDF3" },
                { 15,"UDF4" },
                { 16,"UDF5" }
            };

            var fieldUdf = udfColumnByCriterionId.FirstOrDefault(x => x.Key == determinationCustom.Id).Value;

            return fieldUdf;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal: A'B becomes A''B.
        /// Null stays null and interpolates as empty text.
        /// </summary>
        private static string EscapeLiteral(string value) => value?.Replace("'", "''");
    }
}

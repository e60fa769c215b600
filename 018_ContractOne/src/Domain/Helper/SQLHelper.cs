/*
 * Builds SQL text by string concatenation. It wraps inner queries for paging, produces comma lists
 * and IN clauses, and derives column lists by reflection from an entity's public properties. The
 * two reflection helpers skip the same kinds of property, so a bracketed column list and its
 * "column = @parameter" pairs stay aligned.
 */
using System.Text;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Helper
{
    public static class SQLHelper
    {
        /// <summary>
        /// The inner query must expose a ROWNUM column. Rows after skip up to skip + take are kept,
        /// so skip 20 and take 10 keep ROWNUM 21 to 30. The result then passes through ToSQLAnsi.
        /// </summary>
        public static string BuildSkipTakeClausuleWthiRowNumber(string query, int skip, int take)
        {
            var builder = new StringBuilder();

            var takeSkip = skip + take;

            builder.Append("SELECT * FROM ( ");
            builder.Append(query);
            builder.Append($") as [QTD] WHERE [QTD].[ROWNUM] > {skip} AND [QTD].[ROWNUM] <= {takeSkip} ");

            query = builder.ToString();
            return query.ToSQLAnsi();
        }

        /// <summary>
        /// The query is wrapped as [PRJ] and ordered by PrjCode, so the inner query must expose
        /// that column. OFFSET/FETCH cannot be used without an ORDER BY.
        /// </summary>
        public static string BuildingSQLWithPagination(string query, int Skip, int Take)
        {
            var _builder = new StringBuilder();

            _builder.Append("SELECT * FROM ( ");
            _builder.Append(query);
            _builder.Append(" ) as [PRJ] ");
            _builder.Append("ORDER BY [PRJ].[PrjCode] ");
            _builder.Append("OFFSET ");
            _builder.Append(Take);
            _builder.Append(" ROWS ");
            _builder.Append("FETCH NEXT ");
            _builder.Append(Skip);
            _builder.Append(" ROWS ONLY");

            return _builder.ToString();
        }

        /// <summary>
        /// Items are joined by their ToString form with no quoting, so [1, 2, 3] gives "1,2,3". An
        /// empty list throws, because LastIndexOf returns -1 and Remove(-1) is out of range.
        /// </summary>
        public static string BuildClausuleIn<T>(List<T> list)
        {
            StringBuilder inClausule = new StringBuilder();

            list.ForEach(x => { inClausule.Append($"{x},"); });

            string _readyClausule = inClausule.ToString();
            // Cutting from the last comma removes only the trailing separator.
            var lastIndex = _readyClausule.LastIndexOf(',');
            return _readyClausule.Remove(lastIndex);
        }

        /// <summary>
        /// The public overloads limit the private generic version to strings and ints.
        /// </summary>
        public static string ToClausuleIn(this IEnumerable<string> list, string column)
        {
            return ToClausuleIn(list.ToList(), column);
        }

        public static string ToClausuleIn(this IEnumerable<int> list, string column)
        {
            return ToClausuleIn(list.ToList(), column);
        }

        private static string ToClausuleIn<T>(List<T> list, string filedName)
        {
            StringBuilder inClausule = new StringBuilder();

            list.ForEach(x =>
            {
                // Strings are quoted with embedded single quotes doubled, so it's becomes 'it''s'.
                // Other values are written raw.
                if (x is string text)
                {
                    inClausule.Append($"'{text.Replace("'", "''")}',");
                }
                else
                {
                    inClausule.Append($"{x},");
                }

            });

            string _readyClausule = inClausule.ToString();
            var lastIndex = _readyClausule.LastIndexOf(',');
            _readyClausule = _readyClausule.Remove(lastIndex);
            // The result has a leading space: ids 1 and 2 with column "col" give " col IN ( 1,2
            // )". An empty list throws, as in BuildClausuleIn.
            return $" {filedName} IN ( {_readyClausule} )";
        }

        /// <summary>
        /// A null instance is replaced by new T(), since only its runtime type is read. A property
        /// is dropped if it has an attribute whose full name ends in Attributes.NoMappedProperty,
        /// if it is Id while includeId is false, or if its type is in System.Collections, is
        /// System.Object, or is a ContractOne.Domain type. For example, Id, Name and Items give
        /// "[Name]".
        /// </summary>
        public static string GetProperties<T>(this T classe, bool includeId, string before = "[",  string after = "]") where T : class, new()
        {

            if (classe == null)
            {
                classe = new T();
            }

            //Without Map properties
            var listNames = classe.GetType().GetProperties().Select(prop =>
            {

                if (prop.CustomAttributes.Any(x => x.AttributeType.FullName.EndsWith("Attributes.NoMappedProperty"))) { return string.Empty; }
                if (prop.Name == "Id" && !includeId) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("System.Collections")) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("System.Object")) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("ContractOne.Domain")) { return string.Empty; }
                return before + prop.Name + after;
            });

            // Skipped properties come back as empty strings from Select and must be removed before
            // joining.
            listNames = listNames.Where(x=> !string.IsNullOrEmpty(x));

            return string.Join(", ", listNames);
        }

        public static string GetPropertiesUpdate<T>(this T classe, bool includeId, string before = "[", string after = "]") where T : class, new()
        {

            if (classe == null)
            {
                classe = new T();
            }

            var listNames = classe.GetType().GetProperties().Select(prop =>
            {
                if (prop.CustomAttributes.Any(x => x.AttributeType.FullName.EndsWith("Attributes.NoMappedProperty"))) { return string.Empty; }
                if ((prop.Name == "Id") && !includeId) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("System.Collections")) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("System.Object")) { return string.Empty; }
                if (prop.PropertyType.FullName.StartsWith("ContractOne.Domain")) { return string.Empty; }
                return $"{before}{prop.Name}{after} = @{prop.Name}";
            });

            listNames = listNames.Where(x => !string.IsNullOrEmpty(x));

            return string.Join(", ", listNames);
        }
    }
}

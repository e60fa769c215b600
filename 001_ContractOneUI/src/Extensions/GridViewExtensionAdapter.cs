/*
 * Builds a grid formatting parameter from a whole table. Each overload loads every row of table
 * type T and keeps one row per value of reverseColumnName. It maps that value to the text of the
 * first showColumnName column, passed through i18n. The result pairs this map with
 * sourceColumnName, and the overloads differ only in how the table object gets its database.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.UI.Extensions
{
    public static class GridViewExtensionAdapter
    {
        public static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(DataBaseAdapter dataBase,
            string sourceColumnName, string reverseColumnName, params string[] showColumnName) where T : TableAdapter, new()
        {
            // The table object comes from the given adapter here, while the second overload
            // creates it directly and sets DBName.
            var tabela = dataBase.CreateObject<T>();
            TableQuery sql = new TableQuery(tabela);
            List<T> resultList = tabela.FillCollection<T>(sql);

            // Only the first name in showColumnName is used; an empty array makes First throw
            // InvalidOperationException.
            string Value = showColumnName.First();
            // DistinctBy keeps ToDictionary from throwing on rows that share a reverseColumnName
            // value.
            var properties = resultList.DistinctBy(x => x.Collumns[reverseColumnName].Value)
                .ToDictionary(x => x.Collumns[reverseColumnName].Value,
                    d => d.Collumns[Value].GetString().i18n());
            return new KeyValuePair<string, Dictionary<object, string>>(sourceColumnName, properties);
        }

        public static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(string dataBase,
            string sourceColumnName, string reverseColumnName, params string[] showColumnName) where T : TableAdapter, new()
        {
            var tabela = new T()
            {
                DBName = dataBase
            };
            TableQuery sql = new TableQuery(tabela);
            List<T> resultList = tabela.FillCollection<T>(sql);

            string Value = showColumnName.First();
            var properties = resultList.DistinctBy(x => x.Collumns[reverseColumnName].Value)
                .ToDictionary(x => x.Collumns[reverseColumnName].Value,
                    d => d.Collumns[Value].GetString().i18n());
            return new KeyValuePair<string, Dictionary<object, string>>(sourceColumnName, properties);
        }
    }
}

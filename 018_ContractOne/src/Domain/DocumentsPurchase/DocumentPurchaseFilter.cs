/*
 * Builds SQL text around a caller-supplied query. AddFilters wraps the query as a derived table
 * under the alias given to SetTableAlias, then adds one condition for each criterion that is
 * filled in. String values are embedded as quoted literals with their single quotes doubled. Dates
 * go through GetFormatDate, which writes a HANA or a SQL Server form depending on Runtime.IsHana.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Users;
using System;
using System.Collections.Generic;
using System.Text;

namespace ContractOne.Domain.DocumentsPurchase
{
    public class DocumentPurchaseFilter
    {

        public int? ProcessId { get; set; }
        public int? CompanyId { get; set; }
        public string PrjCode { get; set; }
        public DateTime DateAddStart { get; set; }
        public DateTime DateAddEnd { get; set; }
        public int ObjType { get; set; }
        public DateTime DateNeedStart { get; set; }
        public DateTime DateNeedEnd { get; set; }
        public int Skip { get; set; }
        public int Take { get; set; }
        public string Status { get; set; }
        public int DocEntry { get; set; }
        public string UserCode { get; set; }
        public int UserId { get; set; }
        public string RequesterName { get; set; }
        public bool isDraft { get; set; }
        public int OwnerCode { get; set; }
        public string Comments { get; internal set; }


        public DocumentPurchaseFilter()
        {
            // Take starts at the user-settings maximum per search, and the alias starts empty.
            Take = UserSettings.DEFAULT_MAX_RECORDS_PER_SEARCH;
            _Alias = string.Empty;
        }

        /// <summary>
        /// The alias appears both after AS and as the prefix of every column, so SetTableAlias must
        /// run before AddFilters. With alias T, ProcessId 5 and query Q, the result is SELECT *
        /// FROM (Q) AS T WHERE T.[ProcessId] = 5.
        /// </summary>
        string _Alias { get; set; }

        public string AddFilters(string query)
        {

            List<string> whereConditions = new List<string>();

            StringBuilder command = new StringBuilder("SELECT * FROM (" + query + ") AS " + _Alias);


            // A null ProcessId compares as false, so both null and non-positive values add no
            // condition.
            if (ProcessId > 0)
                whereConditions.Add($"{_Alias}.[ProcessId] = {ProcessId}");

            // RequesterName is applied here only for draft and purchase-request object types, and
            // further down only for purchase orders. Any other object type ignores it.
            if (!String.IsNullOrWhiteSpace(RequesterName) && ((ObjType == (int)ObjectType.oDrafts) || (ObjType == (int)ObjectType.oPurchaseRequest)))
            {
                // Single quotes are doubled, so a'b becomes 'a''b'.
                whereConditions.Add(_Alias + ".[RequesterName] = '" + RequesterName.Replace("'", "''") + "'");
            }


            if (CompanyId.HasValue)
                whereConditions.Add($"{_Alias}.[BPLId] = {CompanyId}");

            if (!string.IsNullOrEmpty(PrjCode))
                whereConditions.Add(_Alias + ".[PrjCode] = '" + PrjCode.Replace("'", "''") + "'");

            // A date range applies only when both ends are set. DateTime.MinValue on either end
            // turns it off, and .Date drops the time part of each bound.
            if (DateAddStart != DateTime.MinValue && DateAddEnd != DateTime.MinValue)
                whereConditions.Add($"{_Alias}.[DateAdd] BETWEEN {GetFormatDate(DateAddStart.Date)} AND {GetFormatDate(DateAddEnd.Date)}");

            if (DateNeedStart != DateTime.MinValue && DateNeedEnd != DateTime.MinValue)
                whereConditions.Add($"{_Alias}.[DateNeed] BETWEEN {GetFormatDate(DateNeedStart.Date)} AND {GetFormatDate(DateNeedEnd.Date)}");

            if (!String.IsNullOrEmpty(RequesterName) && (ObjType == (int)ObjectType.oPurchaseOrders))
            {
                whereConditions.Add(_Alias + ".[RequesterName] = '" + RequesterName.Replace("'", "''") + "'");
            }


            // The first condition gets WHERE and each later one gets AND. With no conditions, the
            // wrapped query is returned without any filter.
            bool firstCondition = true;

            foreach (var condition in whereConditions)
            {
                if (firstCondition)
                {
                    command.Append(" WHERE ");
                    firstCondition = false;
                }

                else
                {
                    command.Append(" AND ");
                }

                command.Append($"{condition}");
            }

            return command.ToString();
        }


        /// <summary>
        /// On HANA the date becomes a TO_TIMESTAMP call with a YYYY-MM-DD pattern, and month and
        /// day are written without padding (month 3 appears as 3). Otherwise it is a quoted
        /// yyyy-MM-dd literal.
        /// </summary>
        private static string GetFormatDate(DateTime dateTime)
        {
            if (Runtime.IsHana)
                return ($" TO_TIMESTAMP('{ dateTime.Year}-{ dateTime.Month}-{dateTime.Day}', 'YYYY-MM-DD') ");

            return "'" + dateTime.Date.ToString("yyyy-MM-dd") + "'";

        }

        public void SetTableAlias(string alias)
        {
            _Alias = alias;
        }

    }
}

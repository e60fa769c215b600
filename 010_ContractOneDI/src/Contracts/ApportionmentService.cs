/*
 * Finds the apportionment rows that apply to a contract line on a given day, and builds the
 * default full-share row for a line. GetEffectiveApportionments first calls
 * GeteCurrentEffectiveDate to find the latest effective day before the given date's LastHour, then
 * loads that line's rows dated on that day, newest first. CreateDefaultApportionment copies line
 * and contract data into a new row set to 100 percent.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using Obberel.Framework;
using ContractOne.DI.Helpers.AdapterHelper;

namespace ContractOne.DI.Contracts
{
    public class ApportionmentService
    {
        /// <summary>
        /// Returns only the rows that fall on the chosen effective day; rows with an earlier
        /// effective date are not returned.
        /// </summary>
        public List<Apportionment> GetEffectiveApportionments(int pContractId, int pContractLineId, DateTime pCurrentDate)
        {
            DateTime effectiveDate = GeteCurrentEffectiveDate(pContractId, pContractLineId, pCurrentDate);

            Apportionment apportionment = DBContractOne.CreateObject<Apportionment>();

            TableQuery tableQuery = new TableQuery(apportionment, false);
            // Rows are matched on a range from effectiveDate.FirstHour() to
            // effectiveDate.LastHour() rather than on equality, so the stored time of day does not
            // need to equal the computed date.
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.EffectiveDate], eCondition.Between, effectiveDate.FirstHour(), effectiveDate.LastHour()));
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.ContractId], pContractId));
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.ContractLineId], pContractLineId));

            tableQuery.OrderBy.Add(new OrderBy(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.EffectiveDate]), eOrder.Descending));

            return apportionment.FillCollection<Apportionment>(tableQuery);
        }

        /// <summary>
        /// Returns the date part of the latest EffectiveDate earlier than currentDate.LastHour()
        /// for the line. If the line has no such row, currentDate is returned unchanged, with its
        /// time of day.
        /// </summary>
        public DateTime GeteCurrentEffectiveDate(int pContractId, int pContractLineId, DateTime currentDate)
        {
            Apportionment apportionment = DBContractOne.CreateObject<Apportionment>();

            TableQuery tableQuery = new TableQuery(apportionment, false, "T0");
            tableQuery.Fields.Add(apportionment.Collumns[Apportionment.FieldsName.EffectiveDate]);

            // The alias renames the selected column to the name that TableAdapterDateTime reads,
            // so FillCollection can map the result into DateTimeColumn. It is set on this fresh
            // adapter only.
            apportionment.Collumns[Apportionment.FieldsName.EffectiveDate].Alias = TableAdapterDateTime.FieldsName.DateTimeColumn;

            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.EffectiveDate], eCondition.Smaller, currentDate.LastHour()));
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.ContractId], pContractId));
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.ContractLineId], pContractLineId));

            tableQuery.OrderBy.Add(new OrderBy(new QueryParam(apportionment.Collumns[Apportionment.FieldsName.EffectiveDate]), eOrder.Descending));

            // Descending order with Top 1 keeps only the most recent date. With rows effective on
            // days 3 and 7 and currentDate on day 9, the result is day 7; with currentDate on day
            // 5, it is day 3.
            tableQuery.Top = 1;
            List<TableAdapterDateTime> dates = apportionment.FillCollection<TableAdapterDateTime>(tableQuery);

            // Starts from currentDate so that an empty result still gives a date. The loop runs at
            // most once because of Top 1.
            DateTime effectiveDate = currentDate;
            foreach (TableAdapterDateTime tableAdapterDateTime in dates)
                effectiveDate = tableAdapterDateTime.DateTimeColumn.Date;

            return effectiveDate;
        }

        /// <summary>
        /// Builds a row, without saving it, that gives the whole line to the contract's partner:
        /// Percentage is 100, and Quantity and Value equal the line balances, which is what
        /// CalcQuantity and CalcValue give at 100 percent. Id is not set.
        /// </summary>
        public Apportionment CreateDefaultApportionment( Contract contract, ContractLine line)
        {
            Apportionment apportionment = DBContractOne.CreateObject<Apportionment>();
            // The effective date is the server date cut to midnight, in line with the date-only
            // values that GeteCurrentEffectiveDate returns.
            apportionment.EffectiveDate = DataBaseAdapter.GetServerDate().Date;
            apportionment.ContractLineId = line.Id;
            apportionment.LineNum = line.LineNum;
            apportionment.ItemCode = line.ItemCode;
            apportionment.ItemName = line.ItemName;
            apportionment.Percentage = 100;
            apportionment.PriceUnit = line.PriceUnit;
            apportionment.Quantity = line.QuantityBalance;
            apportionment.Value = line.LineTotalBalance;
            apportionment.Usages = line.UsageId;
            apportionment.WhsCode = line.WhsCode;
            apportionment.ContractId = contract.Id;
            apportionment.CardCode = contract.CardCode;
            apportionment.CardName = contract.CardName;
            apportionment.CompanyId = contract.CompanyId;

            return apportionment;
        }
    }
}

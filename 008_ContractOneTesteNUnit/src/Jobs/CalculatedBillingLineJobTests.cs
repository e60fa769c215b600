/*
 * Checks that the billing-calculation query lists a contract line for a month only until a
 * measurement of that month covers the line. The classification, contract, line and measurement
 * are inserted as raw rows with fixed ids inside a transaction that is never completed, so they
 * all roll back. The same query runs before and after the measurement rows are added, with one
 * filter covering the whole month. Execute binds its values as :p0, :p1 and so on.
 */
using System;
using System.Data;
using System.Linq;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// Faturamento Calculado lists an active contract's line billed by calculation for its month until the line is
/// released (the release makes the line's measurement of that month), and no longer after it.
/// </summary>
[TestFixture, NonParallelizable]
public class CalculatedBillingLineJobTests
{
    /// <summary>
    /// One id, 936301, is used in every table; since the tables differ, the rows do not collide.
    /// </summary>
    private const int ClassificationId = 936301, ContractId = 936301, LineId = 936301, MeasurementId = 936301;

    [Test]
    public void A_calculated_line_is_listed_for_its_month_until_its_measurement_of_that_month_is_made()
    {
        ProgramStart.Start(out _);
        // The month is May 2093. The filter runs from its first day to its last, 1 May to 31 May
        // 2093.
        var month = new DateTime(2093, 5, 1);
        var filters = new BillingFilters(0, "", ContractId, "", "", month, month.AddMonths(1).AddDays(-1), 0, "");
        // The query runs anew on each call and looks only for this line's id, so other rows in the
        // database do not affect the result.
        bool Listed() => new BillContractLineQuery().GetBillCalculationViewModel(filters).Any(c => c.DocId == LineId);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            Execute(@"INSERT INTO ""IV_C1_Classification"" (""Id"", ""Name"", ""TypeId"") VALUES (:p0, 'Jobs', 2)", ClassificationId);
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""ClassificationId"", ""CardCode"", ""CardName"", ""AvailableProduct"") VALUES (:p0, 2, 4, :p1, 'C0001', 'Cliente', 0)",
                ContractId, ClassificationId);
            // DueDateBase is 10 March 2093, two months before the tested month, and BirthdayDate
            // is 1 May 2094, a year after it.
            Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""LineNum"", ""ItemCode"", ""Quantity"", ""PriceUnit"", ""LineTotal"", ""BillingType"", ""RecurrenceType"", ""DueDateBase"", ""BirthdayDate"") VALUES (:p0, :p1, 1, 'SRV001', 1, 500, 500, 4, 2, :p2, :p3)",
                LineId, ContractId, month.AddMonths(-2).AddDays(9), month.AddYears(1));
            Assert.That(Listed(), Is.True, "a new calculated line is listed for its month");

            // what the release leaves: the line's measurement of that month, sent to approval
            Execute(@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""ContractId"", ""StatusId"", ""ReferenceDateInitial"", ""ReferenceDateFinal"") VALUES (:p0, :p1, 2, :p2, :p3)",
                MeasurementId, ContractId, month, month.AddMonths(1).AddDays(-1));
            // The measurement line ties the measurement to the contract line. The measurement and
            // its line share id 936301.
            Execute(@"INSERT INTO ""IV_C1_MeasurementLine"" (""Id"", ""MeasurementId"", ""ContractLineId"") VALUES (:p0, :p1, :p2)", MeasurementId, MeasurementId, LineId);
            Assert.That(Listed(), Is.False, "released for that month, it is no longer listed");
        }
    }

    /// <summary>
    /// Any value that is not a DateTime is bound as Int32, so callers pass only ints and dates, and
    /// the SQL carries its strings as literals.
    /// </summary>
    private static void Execute(string sql, params object[] values) =>
        Connection.Instance.SqlServerExecute(sql, values.Select((v, i) => new TableAdapterField("p" + i, null, v is DateTime ? DbType.DateTime : DbType.Int32)
        { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList());
}

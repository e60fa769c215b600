/*
 * Drives the cash-flow hook end to end against a database holding rows this class adds. The test
 * saves the four cash-flow settings flags, sets its own mix, and adds a company, two contracts and
 * four instalments. It then works the client's forms: it presses the hook's button, confirms a
 * branch, and presses it twice more. In a finally block it removes the rows and writes the saved
 * flags back. Lines flattens the result matrix into pipe-joined strings, and StatusText reads the
 * hook's messages, so both can be compared as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ContractOne.UI.SboForms;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using SAPbouiCOM;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The add-on's hook on the client's cash-flow form, created as Startup creates it and driven through the
    /// client stand-in's forms as the client opens them: "Contratos" without a branch confirmed gives the hook's message;
    /// with one confirmed it lists the customer instalments one by one and the supplier ones summed by date, and a second
    /// press replaces those lines.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CashFlowHookTests
    {
        /// <summary>
        /// The instalment Ids are CustomerId + i, which gives four Ids in a row from this value.
        /// CompanyId and CustomerId share a value but live in different tables.
        /// </summary>
        private const int CustomerId = 936101, SupplierId = 936102, CompanyId = 936101;
        private static readonly DateTime Due = new DateTime(2093, 5, 10);
        private static readonly string[] Flags = { "CashFlowIncludeCustomerContract", "CashFlowIncludeCustomerContractDetail", "CashFlowIncludeSupplierContract", "CashFlowIncludeSupplierContractDetail" };

        /// <summary>
        /// The body runs inside OnUi and returns a tuple, so the assertions run after the UI work
        /// and the cleanup have finished.
        /// </summary>
        [Test]
        public void Contratos_lists_the_contracts_instalments_once_for_the_confirmed_branch()
        {
            var result = AddOn.Instance.OnUi(() =>
            {
                // Each flag's current value is read so the finally block can restore it, matched
                // by index into Flags.
                var flags = Flags.Select(f => Scalar<int>($@"SELECT ""{f}"" FROM ""IV_C1_Setting""")).ToList();
                // Customer detail is on and supplier detail is off, which is why the expected rows
                // show the customer instalments one by one and the supplier ones summed.
                Execute(@"UPDATE ""IV_C1_Setting"" SET ""CashFlowIncludeCustomerContract"" = 1, ""CashFlowIncludeCustomerContractDetail"" = 1, ""CashFlowIncludeSupplierContract"" = 1, ""CashFlowIncludeSupplierContractDetail"" = 0");
                AddRows();
                try
                {
                    // The hook is built before the client form is opened, so that the opened form
                    // carries the btnLdCnt button.
                    new CashFlowForm();
                    var app = ApplicationSAP.GetInstance().SAPApp;
                    // The date range runs from nine days before Due to five days past a month
                    // after it, so it holds both customer dates.
                    var form = app.OpenForm((BoFormObjectEnum)960, "", "");
                    ((EditText)form.Items.Item("4").Specific).String = Due.AddDays(-9).ToShortDateString();
                    ((EditText)form.Items.Item("6").Specific).String = Due.AddMonths(1).AddDays(5).ToShortDateString();
                    form.Items.Item("btnLdCnt").Click();
                    // This is read after the press with no branch confirmed, and it must hold the
                    // hook's request to select and confirm.
                    var message = StatusText();

                    // The row whose registration string matches is ticked, then the confirming
                    // item is pressed.
                    var branches = app.OpenForm((BoFormObjectEnum)1320000704, "", "");
                    var grid = (Matrix)branches.Items.Item("1320000003").Specific;
                    for (var row = 1; row <= grid.RowCount; row++)
                        if (((EditText)grid.Columns.Item("1320000013").Cells.Item(row).Specific).String == "00.000.000/0002-00")
                            ((CheckBox)grid.Columns.Item("1320000003").Cells.Item(row).Specific).Checked = true;
                    branches.Items.Item("1320000001").Click();

                    // The first and second presses are both captured so the test can check that
                    // the second replaces the lines rather than appending to them.
                    form.Items.Item("btnLdCnt").Click();
                    var first = Lines((Matrix)form.Items.Item("11").Specific);
                    form.Items.Item("btnLdCnt").Click();
                    var second = Lines((Matrix)form.Items.Item("11").Specific);
                    var secondMessage = StatusText();
                    form.Close();
                    branches.Close();
                    return (message, first, second, secondMessage);
                }
                finally
                {
                    RemoveRows();
                    // The flags are rebuilt as name = saved value pairs from the list read at the
                    // start.
                    Execute($@"UPDATE ""IV_C1_Setting"" SET {string.Join(", ", Flags.Select((f, i) => $@"""{f}"" = {flags[i]}"))}");
                }
            });

            Assert.That(result.message, Does.Contain("selecione um ou mais registros e confirme"), "without a branch confirmed");
            // The supplier's 200 + 150 gives one line of 350 out with type 8. Each customer 1000
            // is its own line in with type 7. The matrix ends with an empty row, shown as "|||| "
            // because the blank type is padded to one space.
            var expected = new[]
            {
                "20930510|CT: Fornecedor||350|8",
                "20930510|CT:936101-Cliente Fluxo|1000||7",
                "20930610|CT:936101-Cliente Fluxo|1000||7",
                "|||| ",
            };
            Assert.That(result.first, Is.EqualTo(expected), "the supplier's two instalments of one date summed, the customer's one by one, a blank row last");
            Assert.That(result.second, Is.EqualTo(expected), "a second press replaces the lines");
            Assert.That(result.secondMessage, Does.Not.Contain("Erro"), "the second press runs to its end");
        }

        /// <summary>The matrix's rows: date, description, value in, value out and forecast type.</summary>
        private static List<string> Lines(Matrix matrix)
        {
            // SAP matrix rows start at 1, so rows 1..RowCount are read.
            string Cell(string column, int row) => ((EditText)matrix.Columns.Item(column).Cells.Item(row).Specific).Value;
            // Numbers are normalised for comparison, for example "350.000000" becomes "350". Empty
            // cells stay empty.
            string Number(string value) => value.Length == 0 ? value : decimal.Parse(value, CultureInfo.InvariantCulture).ToString("0.##", CultureInfo.InvariantCulture);
            return Enumerable.Range(1, matrix.RowCount).Select(r => string.Join("|", Cell("1", r), Cell("2", r), Number(Cell("3", r)), Number(Cell("4", r)),
                ((ComboBox)matrix.Columns.Item("5").Cells.Item(r).Specific).Value.PadLeft(1))).ToList();
        }

        /// <summary>The client window's status bar message (the hook reports its errors there).</summary>
        private static string StatusText()
        {
            // First throws if no form named ClientWindow is open.
            var window = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().First(f => f.GetType().Name == "ClientWindow");
            return window.Controls.OfType<System.Windows.Forms.StatusStrip>().First().Items[0].Text;
        }

        /// <summary>A company on the second branch, an active customer contract with two open instalments and a supplier one with two on one date.</summary>
        private static void AddRows()
        {
            // Leftover rows from an earlier failed run are deleted first, so the fixed Ids don't
            // collide.
            RemoveRows();
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Fluxo', 3)", CompanyId);
            foreach (var (id, type, name) in new[] { (CustomerId, 2, "Cliente Fluxo"), (SupplierId, 1, "Fornecedor Fluxo") })
                Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardName"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 4, " + Marker(2) + ", " + Marker(3) + ")", id, type, CompanyId, name);
            // Both supplier instalments share Due, which is what lets the hook sum them.
            var instalments = new[] { (CustomerId, Due, 1000m), (CustomerId, Due.AddMonths(1), 1000m), (SupplierId, Due, 200m), (SupplierId, Due, 150m) };
            for (var i = 0; i < instalments.Length; i++)
                Execute(@"INSERT INTO ""IV_C1_Installment"" (""Id"", ""ContractId"", ""CardName"", ""DueDate"", ""DocTotal"", ""InstallmentStatusId"", ""MeasurementId"") SELECT "
                    + Marker(0) + ", " + Marker(1) + @", ""CardName"", " + Marker(2) + ", " + Marker(3) + @", 1, 0 FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(1),
                    CustomerId + i, instalments[i].Item1, instalments[i].Item2, instalments[i].Item3);
        }

        private static void RemoveRows()
        {
            // Rows are deleted children first: instalments, then contracts, then the company.
            Execute(@"DELETE FROM ""IV_C1_Installment"" WHERE ""ContractId"" IN (" + Marker(0) + ", " + Marker(1) + ")", CustomerId, SupplierId);
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" IN (" + Marker(0) + ", " + Marker(1) + ")", CustomerId, SupplierId);
            Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        }

        private static T Scalar<T>(string sql) => Connection.Instance.SqlExecuteScalar<T>(sql);

        private static List<TableAdapterField> Parameters(object[] values) =>
            values.Select((v, i) => new TableAdapterField("p" + i, null, v is DateTime ? DbType.DateTime : v is decimal ? DbType.Decimal : v is int ? DbType.Int32 : DbType.String)
            { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList();
    }
}

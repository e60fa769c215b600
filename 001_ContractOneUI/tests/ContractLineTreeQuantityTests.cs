/*
 * Checks that a provider contract whose line item is a product tree saves the tree component's
 * quantity unrounded. SetUp writes a tree SRV002 with one component MAT001 at quantity 0.5, plus a
 * Buy classification. The test fills Novo through the screen and presses OK. The saved tree rows
 * are then read back by the contract's alternate number. TearDown removes the contract's rows only
 * if a contract was saved, then removes the classification and the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, a provider contract whose line's item is a product tree (SRV002 made of 0.5 MAT001 at 30): the
    /// contract saved keeps the component's quantity as the tree gives it, fraction and all.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractLineTreeQuantityTests
    {
        /// <summary>
        /// The tag is "TRE-" plus eight hex digits of a new Guid. It ties the saved contract to
        /// this fixture for both the assertion and the clean-up.
        /// </summary>
        private readonly string _alternate = "TRE-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// SetUp sets this id, and TearDown deletes the classification by it.
        /// </summary>
        private int _classification;

        [SetUp]
        public void AddRows() => _classification = AddOn.Instance.OnUi(() =>
        {
            // This is the tree header for the item SRV002, which the test types as the line's
            // item.
            Execute(@"INSERT INTO ""OITT"" (""Code"", ""TreeType"", ""Qauntity"", ""Name"") VALUES ('SRV002', 'S', 1, 'Aluguel de sala comercial')");
            // The single component is MAT001 at quantity 0.5 and price 30, the fraction the test
            // expects back.
            Execute(@"INSERT INTO ""ITT1"" (""Father"", ""ChildNum"", ""Code"", ""Quantity"", ""Price"", ""ItemName"") VALUES ('SRV002', 0, 'MAT001', 0.5, 30, 'Cimento 50kg')");
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = _alternate;
            classification.TypeEnum = ClassificationTypeEnum.Buy;
            classification.Add();
            // The id is read after Add, once the classification has been stored.
            return classification.Id;
        });

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            // The id is looked up by the alternate number. When OK saved nothing, no id above zero
            // comes back and the contract deletes are skipped.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            if (id > 0)
            {
                // This reads the schema's catalog for every table with a ContractId column and
                // clears this contract's rows from each. It does this before deleting the
                // contract's log and header rows, so child rows go first.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), _classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), _classification);
            // The component rows go before their tree header.
            Execute(@"DELETE FROM ""ITT1"" WHERE ""Father"" = 'SRV002'");
            // The last delete's result is what the lambda returns to OnUi.
            return Execute(@"DELETE FROM ""OITT"" WHERE ""Code"" = 'SRV002'");
        });

        [Test]
        public void A_tree_components_fractional_quantity_is_saved_as_given()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
            {
                if (!(manager is Contracts.ContractManagerForm)) return;
                var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                Type(form, "txtCardCode", "F0001");
                Type(form, "txtClassificationId", _classification);
                Type(form, "txtAlternateNumber", _alternate);
                Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                Type(form, "txtDateConclusion", DateTime.Today);
                Type(form, "editTextGroupNum", 1);
                var lines = View(form, "grdLine");
                // Typing the item code into the new-item row creates the line. The other cells are
                // then typed into the last row, at RowCount - 1.
                TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV002");
                foreach (var cell in new Dictionary<string, object> { [ContractLine.FieldsName.Quantity] = 1m, [ContractLine.FieldsName.PriceUnit] = 100m,
                    [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Measurement, [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.NoRecurrence, [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1), [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9 })
                    TypeCell(lines, lines.RowCount - 1, cell.Key, cell.Value);
                ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                // The pause lets the screen handle the save. If the form is still open, the save
                // did not close it, so it is disposed here.
                Pump(500);
                if (!form.IsDisposed) form.Dispose();
            });
            // This selects every tree row of the contract with this alternate number, as decimals.
            // No saved contract gives an empty list.
            var stored = AddOn.Instance.OnUi(() => Rows(@"SELECT t.""Quantity"" FROM ""IV_C1_ContractLineTree"" t JOIN ""IV_C1_Contract"" c ON c.""Id"" = t.""ContractId"" WHERE c.""AlternateNumber"" = " + Marker(0), _alternate)
                .Select(Convert.ToDecimal).ToList());
            // Exactly one row holding 0.5 is expected. A rounded value such as 1 or 0 would fail.
            Assert.That(stored, Is.EqualTo(new[] { 0.5m }), "the tree's MAT001 saved; shown: " + outcome);
        }
    }
}

/*
 * Checks that a provider contract's "Pagar a" box on the Endereço page lists the partner's bill-to
 * addresses, shows the chosen one's details, and saves it. SetUp writes two bill-to addresses for
 * partner F0002 and a Buy classification. The test types the header with that partner, reads the
 * box's values, chooses the second address, and reads the details grid beside it. It then adds a
 * service line and presses OK. TearDown deletes the contract's rows by its alternate number, then
 * the classification and both addresses.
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
    /// Contratos > Novo, a provider contract: the Endereço page's "Pagar a" lists the partner's bill-to addresses
    /// (nothing joined it to the partner: it listed nothing), the one chosen shows its street, city and state in the grid
    /// beside it, and the contract saved keeps it as its PayToCode.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractPayToAddressTests
    {
        /// <summary>
        /// The tag is "PAY-" plus eight hex digits of a new Guid. It finds the saved contract in
        /// the assertion and in TearDown.
        /// </summary>
        private readonly string _alternate = "PAY-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private int _classification;

        [SetUp]
        public void AddRows() => _classification = AddOn.Instance.OnUi(() =>
        {
            // Both addresses have type "B" for partner F0002, and their names begin "T58 " so
            // TearDown can match them. Range(0, 6).Select(Marker) builds six markers for the six
            // values passed after the SQL.
            foreach (var (address, street, city, state) in new[] { ("T58 COB 1", "Rua Um", "Campinas", "SP"), ("T58 COB 2", "Rua Dois", "Curitiba", "PR") })
                Execute(@"INSERT INTO ""CRD1"" (""CardCode"", ""Address"", ""AdresType"", ""Street"", ""City"", ""State"") VALUES (" + string.Join(", ", Enumerable.Range(0, 6).Select(Marker)) + ")", "F0002", address, "B", street, city, state);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = "Contrato T58";
            classification.TypeEnum = ClassificationTypeEnum.Buy;
            classification.Add();
            return classification.Id;
        });

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            // When the screen saved no contract, no id above zero is found and only the
            // classification and addresses are removed.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            if (id > 0)
            {
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), _classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), _classification);
            // The pattern "T58 %" matches both seeded address names.
            return Execute(@"DELETE FROM ""CRD1"" WHERE ""Address"" LIKE " + Marker(0), "T58 %");
        });

        [Test]
        public void Pay_to_lists_the_partners_bill_to_addresses_shows_the_one_chosen_and_the_contract_keeps_it()
        {
            List<string> listed = null, shown = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
            {
                if (!(manager is Contracts.ContractManagerForm)) return;
                var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                // The partner is typed before the address box is read, so its values are that
                // partner's addresses.
                Type(form, "txtCardCode", "F0002");
                Type(form, "txtClassificationId", _classification);
                Type(form, "txtAlternateNumber", _alternate);
                Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                Type(form, "txtDateConclusion", DateTime.Today);
                Type(form, "editTextGroupNum", 1);
                // The box's values are read as strings. An empty entry is expected first, then the
                // two seeded addresses in order.
                listed = ((Obberel.UI.ComboBox)Find(form, "cbAddressPayToCode")).ValidValues.Select(v => Convert.ToString(v.Value)).ToList();
                Type(form, "cbAddressPayToCode", "T58 COB 2");
                // The details are read from the only DataGridView inside the address grid control,
                // one value per row from its first cell.
                shown = All(Find(form, "vGridControlAdressPayToCode")).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
                // The line's quantity, price, billing and recurrence types, due date, unit and
                // usage are passed as cell name/value pairs.
                TypeServiceLine(View(form, "grdLine"), new Dictionary<string, object> { [ContractLine.FieldsName.Quantity] = 1m, [ContractLine.FieldsName.PriceUnit] = 100m,
                    [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Measurement, [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.NoRecurrence, [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1), [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9 });
                ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                Pump(500);
                if (!form.IsDisposed) form.Dispose();
            });
            // The outcome text is added to the message to show what the screen produced when the
            // list differs.
            Assert.That(listed, Is.EqualTo(new[] { "", "T58 COB 1", "T58 COB 2" }), "the partner's bill-to addresses; shown: " + outcome);
            Assert.That(shown, Does.Contain("Rua Dois").And.Contain("Curitiba").And.Contain("PR"), "the chosen address in the grid");
            // The saved contract's PayToCode must be the name of the address chosen, "T58 COB 2".
            Assert.That(Names(@"SELECT ""PayToCode"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate), Is.EqualTo(new[] { "T58 COB 2" }), "saved; shown: " + outcome);
        }
    }
}

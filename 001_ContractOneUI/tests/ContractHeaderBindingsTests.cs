/*
 * Checks that boxes of a new customer contract's header list values and that the saved contract
 * keeps the one picked. SetUp inserts three CRD1 addresses for partner C0002 and a sale
 * classification. Each test calls Save with an action that reads and sets one box, then reads the
 * stored contract back through Saved by its alternate number. TearDown deletes that contract from
 * every table with a ContractId column, then the classification and the addresses, so each test
 * starts from the same rows.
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
    /// Contratos > Novo, a customer contract: boxes of its header that listed nothing or were bound to nothing
    /// (Tipo de Cálculo RMV, Endereços de Entrega, Permitir alterar na medição, Moeda) list their values, and the contract
    /// saved keeps the one chosen.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractHeaderBindingsTests
    {
        /// <summary>
        /// The alternate number comes from a new Guid for each fixture object and is how Saved and
        /// TearDown find the contract just saved.
        /// </summary>
        private readonly string _alternate = "HDR-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private int _classification;

        [SetUp]
        public void AddRows() => _classification = AddOn.Instance.OnUi(() =>
        {
            // Two addresses are of type S and one of type B; the ship-to test expects only the two
            // S ones to be listed.
            foreach (var (address, type, street) in new[] { ("T85 ENT 1", "S", "Rua Um"), ("T85 ENT 2", "S", "Rua Dois"), ("T85 COB", "B", "Rua Tres") })
                Execute(@"INSERT INTO ""CRD1"" (""CardCode"", ""Address"", ""AdresType"", ""Street"") VALUES (" + string.Join(", ", Enumerable.Range(0, 4).Select(Marker)) + ")", "C0002", address, type, street);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = "Contrato T85";
            classification.TypeEnum = ClassificationTypeEnum.Sale;
            classification.Add();
            return classification.Id;
        });

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            // The contract deletes run only for a positive id; otherwise only the classification
            // and addresses are removed.
            if (id > 0)
            {
                // Every table in the company schema that has a ContractId column loses the
                // contract's rows, before the log and contract rows themselves.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), _classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), _classification);
            // The pattern 'T85 %' covers all three addresses inserted in SetUp.
            return Execute(@"DELETE FROM ""CRD1"" WHERE ""Address"" LIKE " + Marker(0), "T85 %");
        });

        [Test]
        public void Rmv_calculation_type_lists_its_types_and_the_contract_keeps_the_one_chosen()
        {
            List<string> listed = null;
            // The list is read before a value is typed, so it shows the values the form filled the
            // box with.
            var outcome = Save(form => { listed = Listed(form, "cbRmvCalculationTypeId"); Type(form, "cbRmvCalculationTypeId", (int)RmvCalculationTypeEnum.CubicMeter); });
            Assert.That(listed, Is.EqualTo(new[] { "0", "1", "2", "3" }), "the RMV calculation types; shown: " + outcome);
            // CubicMeter is stored as '2', one of the four listed values 0 to 3.
            Assert.That(Saved(Contract.FieldsName.RmvCalculationTypeId), Is.EqualTo(new[] { "2" }), "saved; shown: " + outcome);
        }

        [Test]
        public void Ship_to_lists_the_partners_ship_to_addresses_shows_the_one_chosen_and_the_contract_keeps_it()
        {
            List<string> listed = null, shown = null;
            var outcome = Save(form =>
            {
                listed = Listed(form, "cbAddressShipToCode");
                Type(form, "cbAddressShipToCode", "T85 ENT 2");
                // The first cell of each row is read from the DataGridView inside
                // vGridControlAdressShipToCode, where the chosen address's street Rua Dois should
                // appear.
                shown = All(Find(form, "vGridControlAdressShipToCode")).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
            });
            // An empty first entry precedes the ship-to codes, and T85 COB, of type B, is left
            // out.
            Assert.That(listed, Is.EqualTo(new[] { "", "T85 ENT 1", "T85 ENT 2" }), "the partner's ship-to addresses; shown: " + outcome);
            Assert.That(shown, Does.Contain("Rua Dois"), "the chosen address in the grid");
            Assert.That(Saved(Contract.FieldsName.ShipToCode), Is.EqualTo(new[] { "T85 ENT 2" }), "saved; shown: " + outcome);
        }

        [Test]
        public void Allow_change_on_measurement_ticked_is_kept_by_the_contract()
        {
            // The protected OnClick is invoked by reflection, so the check box raises Click as a
            // user's click would.
            var outcome = Save(form => typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find(form, "chkCanChangeOnMeasurement"), new object[] { EventArgs.Empty }));
            Assert.That(Saved(Contract.FieldsName.AllowChangePartner), Is.EqualTo(new[] { "1" }), "saved ticked; shown: " + outcome);
        }

        [Test]
        public void A_new_contract_lists_the_company_currencies_and_keeps_the_one_chosen()
        {
            List<string> listed = null;
            var outcome = Save(form => { listed = Listed(form, "cboCurrency"); Type(form, "cboCurrency", "US$"); });
            // The listed codes must equal OCRN's currency codes in CurrCode order and include US$,
            // the one then chosen.
            Assert.That(listed, Is.EqualTo(Names(@"SELECT ""CurrCode"" FROM ""OCRN"" ORDER BY ""CurrCode""")).And.Contain("US$"), "the company's currencies; shown: " + outcome);
            Assert.That(Saved(Contract.FieldsName.Currency), Is.EqualTo(new[] { "US$" }), "saved; shown: " + outcome);
        }

        private static List<string> Listed(Form form, string combo) => ((Obberel.UI.ComboBox)Find(form, combo)).ValidValues.Select(v => Convert.ToString(v.Value)).ToList();

        private List<string> Saved(string field) => Names($@"SELECT ""{field}"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);

        /// <summary>A customer contract of C0002 typed in Contratos > Novo, the box under test set once the partner is in, one line, OK.</summary>
        private object Save(Action<Form> pick) => AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
        {
            // A window other than the contract manager is ignored.
            if (!(manager is Contracts.ContractManagerForm)) return;
            var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
            ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Customer);
            Type(form, "txtCardCode", "C0002");
            Type(form, "txtClassificationId", _classification);
            Type(form, "txtAlternateNumber", _alternate);
            Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
            Type(form, "txtDateConclusion", DateTime.Today);
            Type(form, "editTextGroupNum", 1);
            // The action runs after partner, classification, alternate number and dates are typed,
            // and before the one service line is added and OK is pressed.
            pick(form);
            // The line is 1 × 100, billed in one monthly instalment due a month ahead.
            TypeServiceLine(View(form, "grdLine"), new Dictionary<string, object> { [ContractLine.FieldsName.Quantity] = 1m, [ContractLine.FieldsName.PriceUnit] = 100m, [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Installment,
                [ContractLine.FieldsName.InstallmentsTotal] = 1, [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.Monthly, [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1), [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9 });
            ((IButtonControl)Find(form, "cmdOK")).PerformClick();
            Pump(500);
            // OK may already have closed the form, so it is disposed only if it is still open.
            if (!form.IsDisposed) form.Dispose();
        });
    }
}

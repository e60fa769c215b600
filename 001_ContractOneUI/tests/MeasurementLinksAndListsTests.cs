/*
 * Checks a set of the add-on's links and lists. On the measurement screen these are the contract
 * arrow, the two combo boxes, and the undertaking products saved and shown again on reopening.
 * Cobrança de Condomínio's partner arrows are checked by the forms they open in the client
 * application. Feriados' country, state and city columns are checked by the names they show and
 * the codes they store. Measurement tests receive the manager, the new measurement form and its
 * contract tag from OnNewMeasurement. The other tests open their screen with AddOn.Instance.Click
 * and skip forms of other types. Rows the tests add are removed in finally blocks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using ContractOne.UI.Settings.Holiday;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using DevExpress.XtraEditors.Repository;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Medições' contract arrow, 'Origem' and 'Status do Documento', its Produtos tab; Cobrança de Condomínio's
    /// partner and representative arrows; Feriados' country, state and city columns.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementLinksAndListsTests
    {
        [Test]
        public void The_contract_arrow_opens_the_measurements_contract()
        {
            string shown = null, number = null;
            OnNewMeasurement((manager, measurement, tag) =>
            {
                // The tag is expected to appear in the contract window's alternate number box.
                number = tag;
                var contract = Open<ContractForm>(() => ((IButtonControl)Find(measurement, "lnkContract")).PerformClick());
                shown = Find(contract, "txtAlternateNumber").Text;
                contract.Dispose();
            });
            Assert.That(shown, Is.EqualTo(number), "the contract's window, of the measurement's contract");
        }

        [Test]
        public void Origem_and_Status_do_Documento_list_their_descriptions()
        {
            var listed = new string[0];
            // The descriptions of both combo boxes are joined, cboSource's first. The expected
            // list joins the two tables in the same order, each sorted by ID, so both the lists'
            // order and content must match.
            OnNewMeasurement((manager, measurement, tag) => listed = new[] { "cboSource", "cboStatusInvoice" }
                .SelectMany(n => ((Obberel.UI.ComboBox)Find(measurement, n)).ValidValues.Select(v => v.Description)).ToArray());
            Assert.That(listed, Is.EqualTo(Names(@"SELECT ""Description"" FROM ""IV_C1_MeasurementSource"" ORDER BY ""ID""")
                .Concat(Names(@"SELECT ""Description"" FROM ""IV_C1_MeasurementStatusInvoice"" ORDER BY ""ID"""))));
        }

        [Test]
        public void The_products_picked_of_the_undertaking_are_saved_and_shown_on_reopening()
        {
            // The undertaking and its three products are saved before the measurement, so that its
            // id can be typed. The finally deletes them again.
            var undertaking = AddOn.Instance.OnUi(AddUndertaking);
            string named = null;
            object saved = null, shown = null;
            try
            {
                OnNewMeasurement((manager, measurement, tag) =>
                {
                    var lines = View(measurement, "grdLine");
                    // SRV002 is tied to its instalment and given 50, so that both lines carry
                    // values before the save.
                    TypeCell(lines, 1, "InstallmentId", Scalar(@"SELECT ""Id"" FROM ""IV_C1_Installment"" WHERE ""ContractLineId"" = " + Marker(0), lines.GetRowCellValue(1, "ContractLineId")));
                    TypeCell(lines, 1, "MeasurementValue", 50m);
                    // Typing the id is expected to fill the name box, which should read
                    // "Residencial T86".
                    Type(measurement, "txtUndId", undertaking.Id);
                    named = Find(measurement, "txtBtnUndName").Text;
                    WhenShown<UndertakingProductSelectionForm>(measurement, pick =>
                    {
                        var products = View(pick, "gridProductUnit");
                        // Any preset selection is cleared, so only rows 0 and 2 are picked: T86A
                        // and T86C, in the order AddUndertaking saved them.
                        products.ClearSelection();
                        products.SelectRow(0);
                        products.SelectRow(2);
                        ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
                    });
                    ((IButtonControl)Find(measurement, "btnProducts")).PerformClick();
                    Pump(300);
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(measurement, "cmdOK")).PerformClick(); Pump(500); });
                    var id = Scalar(@"SELECT MAX(""Id"") FROM ""IV_C1_Measurement""");
                    // The saved product codes are read sorted, so they compare as T86A, T86C.
                    saved = Rows(@"SELECT ""ProductUnitCode"" FROM ""IV_C1_MeasurementProduct"" WHERE ""MeasurementId"" = " + Marker(0) + @" ORDER BY ""ProductUnitCode""", id);
                    // Medições > Editar on the measurement saved
                    Nav(manager, "navBarItemAllMsr");
                    Pump(500);
                    var list = View(manager, "dataGridMsr");
                    list.FocusedRowHandle = Enumerable.Range(0, list.RowCount).Single(h => Convert.ToInt32(list.GetRowCellValue(h, "Id")) == id);
                    var reopened = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrEdit"));
                    var grid = View(reopened, "gridMsrProduct");
                    // The reopened grid's codes are read in row order and compared with the same
                    // sorted pair, so the grid must list them in that order.
                    shown = Enumerable.Range(0, grid.RowCount).Select(h => grid.GetRowCellValue(h, "ProductUnitCode")).ToList();
                    reopened.Dispose();
                });
            }
            finally
            {
                // Products are deleted before their undertaking. The && runs the second delete
                // only when the first returns true.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_UndertakingProduct"" WHERE ""UndertakingId"" = " + Marker(0), undertaking.Id) && Execute(@"DELETE FROM ""IV_C1_Undertaking"" WHERE ""Id"" = " + Marker(0), undertaking.Id));
            }
            Assert.That((named, saved, shown), Is.EqualTo(("Residencial T86", (object)new[] { "T86A", "T86C" }, (object)new[] { "T86A", "T86C" })),
                "the undertaking typed named, the products picked saved and shown by the measurement reopened");
        }

        [Test]
        public void The_partner_and_representative_arrows_open_the_partners_in_their_boxes()
        {
            var asked = new string[0];
            AddOn.Instance.Click(Entry(typeof(CondominiumDistributionForm)), form =>
            {
                if (!(form is CondominiumDistributionForm)) return;
                Type(form, "txtCardCode", "C0001");
                Type(form, "txtRepresentativeCode", "F0001");
                // A snapshot of the client application's forms before the clicks, so that only
                // forms the arrows open are counted.
                var client = Obberel.UI.ApplicationSAP.GetInstance().SAPApp.Forms.Cast<SAPbouiCOM.Form>().ToList();
                ((IButtonControl)Find(form, "lnkCardCode")).PerformClick();
                ((IButtonControl)Find(form, "linkedButton1")).PerformClick();
                // Each new form is written as its type and object key. Two forms of type 2 are
                // expected, keyed by the client code and then the representative code.
                asked = Obberel.UI.ApplicationSAP.GetInstance().SAPApp.Forms.Cast<SAPbouiCOM.Form>().Where(f => !client.Contains(f)).Select(f => f.Type + " " + f.ObjectKey).ToArray();
            });
            Assert.That(asked, Is.EqualTo(new[] { "2 C0001", "2 F0001" }), "the client's partner forms asked for");
        }

        [Test]
        public void A_holiday_takes_its_country_state_and_city_by_name_and_shows_them_on_reopening()
        {
            // The tag is the holiday's description and is used to find its row again and to delete
            // it.
            var tag = AdditivePages.Tag("T86");
            var shown = new string[0];
            try
            {
                AddOn.Instance.Click(Entry(typeof(HolidayListForm)), form =>
                {
                    if (!(form is HolidayListForm)) return;
                    var view = View(form, "grdHoliday");
                    // The index one past the last existing row is where the new holiday is typed.
                    var row = view.RowCount;
                    foreach (var (field, typed) in new (string, object)[] { ("Description", tag), ("Year", 2099), ("Country", "Brasil"), ("State", "Rio de Janeiro"), ("County", "Rio de Janeiro") })
                    {
                        Screens.Click(view, row, field);
                        view.ShowEditor();
                        // a list's item picked by the name it shows
                        view.ActiveEditor.EditValue = view.Columns.ColumnByFieldName(field).ColumnEdit is RepositoryItemImageComboBox list ? list.Items.Single(i => i.Description == (string)typed).Value : typed;
                    }
                    view.CloseEditor();
                    Pump(300);
                    ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                    Pump(500);
                });
                AddOn.Instance.Click(Entry(typeof(HolidayListForm)), form =>
                {
                    if (!(form is HolidayListForm)) return;
                    var view = View(form, "grdHoliday");
                    // Single requires exactly one holiday row with this description.
                    var h = Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "Description") == tag);
                    shown = new[] { "Country", "State", "County" }.Select(f => view.GetRowCellDisplayText(h, f)).ToArray();
                });
                // The grid should show names, while the table stores codes. The expected stored
                // row is "BR/RJ/2", built by the same concatenation.
                Assert.That((shown, Names(@"SELECT ""Country"" || '/' || ""State"" || '/' || ""County"" FROM ""IV_C1_Holiday"" WHERE ""Description"" = " + Marker(0), tag)),
                    Is.EqualTo((new[] { "Brasil", "Rio de Janeiro", "Rio de Janeiro" }, new[] { "BR/RJ/2" })));
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_Holiday"" WHERE ""Description"" = " + Marker(0), tag));
            }
        }

        /// <summary>An undertaking with three products (T86A, T86B, T86C), as Empreendimentos saves them.</summary>
        private static Undertaking AddUndertaking()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = "T86";
            undertaking.Name = "Residencial T86";
            undertaking.Country = "BR";
            // Marked New before Save, so the object is saved as a new row.
            undertaking.StateRecord = Obberel.DI.eState.New;
            undertaking.Save();
            foreach (var code in new[] { "T86A", "T86B", "T86C" })
            {
                var product = DBContractOne.CreateObject<UndertakingProduct>();
                // The id is read after the undertaking's Save, so each product points at the saved
                // undertaking.
                product.UndertakingId = undertaking.Id;
                product.Code = code;
                product.Name = code;
                product.StateRecord = Obberel.DI.eState.New;
                product.Save();
            }
            return undertaking;
        }
    }
}

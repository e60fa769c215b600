using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using ContractOne.UI.Undertakings.Products.ProductCharges;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cadastro de Encargos groups its rows by branch; a charge typed on the new item row cell after cell keeps
    /// its values (the row was sorted into the top group as soon as its description was posted, so the next click, on the
    /// value beside it, landed on the saved charge there and replaced its value).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ProductChargeNewRowTests
    {
        [SetUp]
        public void AddCharge() => AddOn.Instance.OnUi(() =>
        {
            var charge = DBContractOne.CreateObject<ProductCharge>();
            charge.Description = "I59 Fundo"; charge.ChargeValue = 12.5m; charge.BPLId = 1; charge.BPLName = "DEMO IMOVEIS MATRIZ";
            charge.DateTermInitial = DateTime.Today; charge.DateTermFinal = DateTime.Today.AddYears(1);
            charge.Add();
            return true;
        });

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            Execute(@"DELETE FROM ""IV_C1_ProductChargeLog"" WHERE ""Description"" LIKE 'I59 %'");
            return Execute(@"DELETE FROM ""IV_C1_ProductCharge"" WHERE ""Description"" LIKE 'I59 %'");
        });

        [Test]
        public void Two_charges_typed_on_the_new_row_keep_their_values()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ProductChargeForm)), form =>
            {
                if (!(form is ProductChargeForm)) return;
                var view = View(form, "gridProductCharge");
                TypeCharge(view, "I59 Taxa", 8m);
                Screens.Click(view, view.FocusedRowHandle, "BPLId");
                Screens.Answering("FILIAL", () => Screens.PressButton(view));
                TypeCharge(view, "I59 Seguro", 3m);
                Screens.Click(view, view.FocusedRowHandle, "BPLId");
                view.ActiveEditor.EditValue = 1;
                view.CloseEditor();
                Pump(300);
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(Names(@"SELECT ""Description"" || '/' || ROUND(""ChargeValue"", 1) || '/' || ""BPLId"" FROM ""IV_C1_ProductCharge"" WHERE ""Description"" LIKE 'I59 %' ORDER BY ""Description"""),
                Is.EqualTo(new[] { "I59 Fundo/12.5/1", "I59 Seguro/3.0/1", "I59 Taxa/8.0/3" }));
        }

        /// <summary>The value cell clicked after a description typed on the new item row opens its editor for the value typed next (the line's refresh closed it: a user's value was lost).</summary>
        [Test]
        public void The_value_cell_clicked_on_the_new_row_opens_its_editor()
        {
            object value = null;
            AddOn.Instance.Click(Entry(typeof(ProductChargeForm)), form =>
            {
                if (!(form is ProductChargeForm)) return;
                var view = View(form, "gridProductCharge");
                var row = view.RowCount;
                Screens.Click(view, row, "Description");
                view.ActiveEditor.EditValue = "I59 Taxa";
                Screens.Click(view, row, "ChargeValue");
                if (view.ActiveEditor != null) { view.ActiveEditor.EditValue = 8m; view.CloseEditor(); }
                value = view.GetRowCellValue(row, "ChargeValue");
            });
            Assert.That(value, Is.EqualTo(8m));
        }

        /// <summary>A saved charge's description changed to another charge's is refused on OK (the look-up found only the other charge, one match, taken for the charge itself: the duplicate was saved).</summary>
        [Test]
        public void A_description_changed_to_another_charges_is_refused()
        {
            AddOn.Instance.OnUi(() =>
            {
                var charge = DBContractOne.CreateObject<ProductCharge>();
                charge.Description = "I59 Taxa"; charge.ChargeValue = 8m; charge.BPLId = 1; charge.BPLName = "DEMO IMOVEIS MATRIZ";
                charge.DateTermInitial = DateTime.Today; charge.DateTermFinal = DateTime.Today.AddYears(1);
                charge.Add();
                return true;
            });
            var outcome = AddOn.Instance.Click(Entry(typeof(ProductChargeForm)), form =>
            {
                if (!(form is ProductChargeForm)) return;
                var view = View(form, "gridProductCharge");
                var row = Enumerable.Range(0, view.RowCount).First(r => "I59 Taxa".Equals(view.GetRowCellValue(r, "Description")));
                Screens.Click(view, row, "Description");
                view.ShowEditor();
                view.ActiveEditor.EditValue = "I59 Fundo";
                view.CloseEditor();
                Pump(300);
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(outcome.Errors.Select(e => e.Text), Has.Some.Contains("I59 Fundo"), outcome.ToString());
            Assert.That(Names(@"SELECT ""Description"" FROM ""IV_C1_ProductCharge"" WHERE ""Description"" LIKE 'I59 %' ORDER BY ""Description"""),
                Is.EqualTo(new[] { "I59 Fundo", "I59 Taxa" }));
        }

        /// <summary>A charge's cells typed on the new item row, each cell clicked where the row was.</summary>
        private static void TypeCharge(GridView view, string description, decimal value)
        {
            var row = view.RowCount;
            foreach (var (field, typed) in new (string, object)[] { ("Description", description), ("ChargeValue", value), ("DateTermInitial", DateTime.Today), ("DateTermFinal", DateTime.Today.AddYears(1)) })
            {
                Screens.Click(view, row, field);
                view.ShowEditor();
                view.ActiveEditor.EditValue = typed;
            }
            view.CloseEditor();
            Pump(300);
        }
    }
}

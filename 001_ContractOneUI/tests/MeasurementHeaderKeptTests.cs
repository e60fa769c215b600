using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > an active provider contract (term 1, its lines released and billed by measurement) > Medições > Nova (issue 74): the payment term typed
    /// in the header before "Adicionar Linhas do Contrato" stays and is saved by OK (the lines' refill showed and saved the
    /// contract's term again).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementHeaderKeptTests
    {
        private const int CompanyId = 974101;

        [Test]
        public void A_term_typed_before_the_lines_are_added_is_saved()
        {
            var tag = AdditivePages.Tag("T74");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            string shown = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""BillingType"" = 1 WHERE ""ContractId"" = " + Marker(0), contract));
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var form = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    try
                    {
                        Type(form, "txtGroupNum", -1);
                        // the lines picker is answered as it shows (before the modal watcher closes it): all lines ticked, OK
                        var tries = 0;
                        Action picker = null;
                        picker = () =>
                        {
                            var pick = Application.OpenForms.OfType<ContractLinesSelectionForm>().FirstOrDefault(f => f.Visible);
                            if (pick == null) { if (++tries < 5000) form.BeginInvoke(picker); return; }
                            ((GridView)All(pick).OfType<GridControl>().First().MainView).SelectAll();
                            ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
                        };
                        form.BeginInvoke(picker);
                        ((IButtonControl)Find(form, "btnCtrLines")).PerformClick();
                        foreach (var row in new[] { 0, 1 }) TypeCell(View(form, "grdLine"), row, "MeasurementValue", 100m);
                        shown = Find(form, "txtGroupNum").Text + " " + Find(form, "txtButtonGroupName").Text;
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                        Pump(500);
                    }
                    finally
                    {
                        if (!form.IsDisposed) form.Dispose();
                    }
                });
                var saved = AdditivePages.Read(@"SELECT ""GroupNum"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0), contract);
                Assert.That(shown + " / " + string.Join(", ", saved), Is.EqualTo("-1 A vista / -1"), "the header's term after the lines were added, the measurement's term saved; shown: " + outcome);
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_MeasurementLine"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract)
                    && AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}

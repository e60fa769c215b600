/*
 * Creates an active provider contract for company 978101, releases its lines, and adds company
 * source 978102 both as a company and as one of the contract's measurement companies. From the
 * contract manager it opens a new measurement for that contract and then the contract's company
 * list. It records the list's visible column captions, picks the first row with OK and reads the
 * measurement's company field. The assertions come after the finally block, so the contract and
 * the extra company are removed first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using DevExpress.XtraGrid.Columns;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > an active provider contract whose 'Empresas para medição' hold a second company: Medições > Nova,
    /// 'Empresa Para Medição' lists the contract's companies by company and branch (none were listed: a loaded contract's were
    /// never read; every internal column of the record showed), and the one picked with OK is the measurement's company.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementContractCompaniesTests
    {
        private const int CompanyId = 978101, OtherCompanyId = 978102;

        [Test]
        public void The_contracts_companies_are_listed_and_the_one_picked_is_the_measurements()
        {
            var tag = AdditivePages.Tag("T78");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            string[] columns = null;
            string company = null;
            try
            {
                // Every line of the contract is set to Liberated = 1. The second company is linked
                // to the contract with business place 3, together with its name.
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1 WHERE ""ContractId"" = " + Marker(0), contract)
                    && Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Outra', 3)", OtherCompanyId)
                    && Execute(@"INSERT INTO ""IV_C1_ContractCompanySource"" (""ContractId"", ""CompanySourceId"", ""CompanySourceName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 'Outra', 3)", contract, OtherCompanyId));
                AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    // Single selects the row whose Id is the new contract, and Pump(300) runs
                    // before the new measurement is opened from it.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    try
                    {
                        var list = Open<ContractCompanySourceListForm>(() => ((IButtonControl)Find(measurement, "btnCntCompSource")).PerformClick());
                        var view = View(list, "gridCompanySource");
                        // Only visible columns are taken, ordered by VisibleIndex, so hidden
                        // internal columns do not appear among the captions and the order matches
                        // the screen.
                        columns = view.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.Caption).ToArray();
                        // Row 0 is the one picked, and the assertion expects 978102 from it, so
                        // the added company must be the list's first row.
                        view.FocusedRowHandle = 0;
                        ((IButtonControl)Find(list, "cmdOk")).PerformClick();
                        Pump(300);
                        company = Find(measurement, "txtCompanyId").Text;
                    }
                    finally
                    {
                        // The measurement form is disposed even when the list or the pick throws.
                        measurement.Dispose();
                    }
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId) && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), OtherCompanyId));
            }
            Assert.That(columns, Is.EqualTo(new[] { "Cód. Empresa", "Nome Empresa", "Código da Filial", "Nome da Filial" }), "the list's columns");
            Assert.That(company, Is.EqualTo(OtherCompanyId.ToString()), "the measurement's company after the pick");
        }
    }
}

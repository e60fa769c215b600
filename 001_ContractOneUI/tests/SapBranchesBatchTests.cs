/*
 * Drives the company settings screen through the add-on's menu: it fills a new company's ERP
 * connection fields, opens the batch-branches dialog, and then checks the company table for one
 * row per branch. Each WhenShown handler is queued before the button that shows its window is
 * pressed, so it runs on the UI loop once that window is visible. The extra Click handler on the
 * add button runs after the form's own handler and queues the two OK presses. Cleanup disposes the
 * settings form and deletes the rows keyed by both branch ids.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Parâmetros Gerais > Empresas > Novo > Adicionar filiais SAP (Filiais em Lote): both ERP branches ticked, its first
    /// button pressed (it builds the list and tells success; it closed at once, as the dialog started in OK mode, with an
    /// empty list), pressed again to close, then Inserir saves one company per ticked branch.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SapBranchesBatchTests
    {
        /// <summary>
        /// The branch ids expected to be saved; the check and the cleanup match rows whose Id and
        /// BusinessPlaceId both equal one of them.
        /// </summary>
        private static readonly int[] Branches = { 1, 3 };

        [Test]
        public void Both_ticked_branches_are_saved_as_companies_by_Inserir()
        {
            var entry = Entry(typeof(SettingForm));
            Form setting = null;
            // Set on the UI thread and read after OnUi returns; it stays false unless the branches
            // dialog is still visible after its first press.
            var openAfterFirstPress = false;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    setting = Open<SettingForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Find(setting, "tabSetting");
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageCompany");
                    Pump(300);
                    WhenShown<CompanysForm>(setting, form =>
                    {
                        Type(form, "txtCompanyDbId", Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);
                        Type(form, "comboBoxServerType", 9); // HANA
                        Type(form, "txtUser", "manager");
                        Type(form, "txtPassword", "manager");
                        var add = (Obberel.UI.Button)Find(form, "AddSapBranches");
                        // after the form's own handler, once the dialog is closed: Inserir, then OK closes
                        add.Click += (s, e) => form.BeginInvoke((Action)(() =>
                        {
                            ((IButtonControl)Find(form, "btnOk")).PerformClick();
                            Pump(300);
                            ((IButtonControl)Find(form, "btnOk")).PerformClick();
                        }));
                        WhenShown<BranchesForm>(setting, batch =>
                        {
                            // Selecting every row ticks each listed branch before the first press
                            // builds the list.
                            View(batch, "gridBranch").SelectAll();
                            ((IButtonControl)Find(batch, "btnNewCompany")).PerformClick();
                            Pump(300);
                            // Visible is read after 300 ms of pumping; if the dialog has already
                            // closed, the second press is skipped and the first assertion fails.
                            openAfterFirstPress = batch.Visible;
                            if (openAfterFirstPress) ((IButtonControl)Find(batch, "btnNewCompany")).PerformClick();
                        });
                        ((IButtonControl)add).PerformClick();
                    });
                    // The watcher's tick goes on only while some visible modal other than these
                    // two windows is open, so any other modal, such as a message box, is still
                    // closed by it.
                    BeforeWatcher(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible && !(f is CompanysForm) && !(f is BranchesForm)),
                        () => ((IButtonControl)Find(setting, "btnNewCompany")).PerformClick());
                    return true;
                });

                Assert.That(openAfterFirstPress, "Filiais em Lote open after its first press");
                // The ids and names are joined with || and ordered by Id, so branches 1 and 3 give
                // the "1/" entry first, then the "3/" entry.
                Assert.That(Names(@"SELECT ""Id"" || '/' || ""BusinessPlaceName"" FROM ""IV_C1_CompanySource"" WHERE ""Id"" IN (" + Marker(0) + ", " + Marker(1) + @") AND ""Id"" = ""BusinessPlaceId"" ORDER BY ""Id""", Branches[0], Branches[1]),
                    Is.EqualTo(new[] { "1/DEMO IMOVEIS MATRIZ", "3/DEMO IMOVEIS FILIAL" }), "one company per ticked branch");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    setting?.Dispose();
                    // Each delete passes the id twice, once for Marker(0) and once for Marker(1),
                    // matching the rows the assertion read.
                    foreach (var id in Branches) Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0) + @" AND ""BusinessPlaceId"" = " + Marker(1), id, id);
                    return true;
                });
            }
        }
    }
}

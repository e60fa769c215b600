/*
 * Holds three screen tests that share the fixed keys below and some local helpers. The first test
 * creates an undertaking with its default root product and adds a unit with weight 50 and fee 0.5
 * on the products screen. It saves, reopens the unit from the tree, changes its place and saves
 * again, reading the stored values after each save. The second test reads the managed-contracts
 * KPI label before and after inserting two contracts straight into IV_C1_Contract, then compares
 * the difference. The third switches UseBillingCalculation on, inserts billed data, makes sure the
 * menu item exists and checks that the Faturado tab lists both billings; it then restores the
 * setting, menu and data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.Analytics;
using ContractOne.UI.Billings;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A unit's weight and condominium fee typed on Adm. Produtos are stored as typed, also after a re-save
    /// (50 was stored 50,000,000); Contratos Sob Gestão counts the revenue of active customer contracts (it counted
    /// approved ones only); Faturamento Calculado's Faturado tab lists the billed rows (it asked for those waiting). The
    /// beneficiary provision's split (43.2) is tested in 008's BeneficiaryProvisionSplitJobTests.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UnitsProvisionBillingTests
    {
        /// <summary>
        /// Id and Id+1 are the row ids of the contracts and billings inserted directly. Code marks
        /// the undertaking that the first test creates and RemoveUndertaking deletes.
        /// </summary>
        private const int Id = 943101;
        private const string Code = "ZZU431";

        [Test]
        public void A_unit_typed_on_the_products_screen_keeps_its_weight_and_fee_after_a_re_save()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UndertakingListForm));
            // RemoveUndertaking runs first to clear any undertaking left with this code, so the
            // row search below finds exactly one.
            var undertakingId = AddOn.Instance.OnUi(() => { RemoveUndertaking(); return AddUndertaking(); });
            try
            {
                // Holds one pair of weight and condominium fee per save.
                var stored = new List<(decimal, decimal)>();
                var outcome = AddOn.Instance.Click(entry.Uid, list =>
                {
                    if (!(list is UndertakingListForm)) return;
                    var view = (GridView)list.Controls.Find("gridUndertaking", true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as Undertaking)?.Id == undertakingId);
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    Nav(list, "navBarItemProducts");
                    // The products form is the only ProductUnitForm that was not open before the
                    // Products item was clicked.
                    var form = Application.OpenForms.Cast<Form>().OfType<ProductUnitForm>().Single(f => !before.Contains(f));
                    try
                    {
                        Click(form, "btnNew");
                        ((RadioButton)Find(form, "optBtnActive")).PerformClick();
                        Type(form, "txtCode", "L43");
                        Type(form, "txtName", "Unidade 43");
                        // Written with the current culture, so the editor parses the text as typed
                        // input. Under pt-BR, 0.5 becomes "0,5".
                        Type(form, "txtWeight", 50m.ToString(CultureInfo.CurrentCulture));
                        Type(form, "txtCondominiumFee", 0.5m.ToString(CultureInfo.CurrentCulture));
                        Click(form, "btnSave");
                        // Read back from the database right after the save, not from the form.
                        stored.Add(Stored(undertakingId));
                        // opened again from the tree and saved with another field changed
                        var tree = (DevExpress.XtraTreeList.TreeList)Find(form, "treeViewProductsUnit");
                        // Focuses the unit by its Code among all tree nodes before the second edit
                        // and save.
                        tree.FocusedNode = tree.AllNodes().Single(n => Convert.ToString(n.GetValue(UndertakingProduct.FieldsName.Code)) == "L43");
                        Type(form, "txtPlace", "Bloco A");
                        Click(form, "btnSave");
                        stored.Add(Stored(undertakingId));
                    }
                    finally
                    {
                        // In finally so the products form does not stay open when a step throws;
                        // the check skips a form that is already disposed.
                        if (!form.IsDisposed) form.Dispose();
                    }
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Both saves must leave (50, 0.5), and the position of any mismatch shows which
                // save changed the values.
                Assert.That(stored, Is.EqualTo(new[] { (50m, 0.5m), (50m, 0.5m) }));
            }
            finally
            {
                AddOn.Instance.OnUi(RemoveUndertaking);
            }
        }

        [Test]
        public void Managed_contracts_show_the_contracted_and_billed_revenue_of_active_customer_contracts()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ManagedContractsForm));
            // Opens the screen through its menu entry, returns the KPI label's text and asserts
            // the click raised no errors.
            string Shown()
            {
                string text = null;
                var outcome = AddOn.Instance.Click(entry.Uid, form => { if (form is ManagedContractsForm) text = Find(form, "lblKpiClientDetail").Text; });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                return text;
            }
            // Reading the label before the inserts lets the test compare differences, so contracts
            // already in the table don't matter.
            var before = Revenue(Shown());
            // two active customer contracts of today: 1,000 not billed, 600 of which 500 billed
            AddOn.Instance.OnUi(() =>
            {
                // Each tuple is id, DocTotal and Balance. The expected 500 billed equals the
                // DocTotal minus Balance summed (0 + 500), and 1,600 contracted is 1,000 + 600.
                foreach (var (id, total, balance) in new[] { (Id, 1000m, 1000m), (Id + 1, 600m, 100m) })
                    Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""DateAdd"", ""DocTotal"", ""Balance"") VALUES ({0}, 2, 4, 1, 'C0001', {1}, {2}, {3})",
                        id, DateTime.Today, total, balance);
                return true;
            });
            try
            {
                var after = Revenue(Shown());
                // Compares only the increase since before, as a pair of billed and contracted
                // amounts.
                Assert.That((after.billed - before.billed, after.contracted - before.contracted), Is.EqualTo((500m, 1600m)));
            }
            finally
            {
                // Deletes both inserted contracts by id.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" IN ({0}, {1})", Id, Id + 1));
            }
        }

        [Test]
        public void The_billed_tab_of_the_calculated_billing_lists_the_billed_rows()
        {
            var menus = new ContractMenuService();
            var path = ContractMenuService.MnuBillCalcDesc;
            // Switch returns the former value, which is kept in was so the finally block can
            // restore it.
            var was = AddOn.Instance.OnUi(() => Switch(true));
            var listed = new List<int>();
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    // One contract, then two billings with ids Id and Id+1 with status
                    // PaymentProvisioned, each with one line of the same id. All are dated today
                    // with total 100.
                    Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"") VALUES ({0}, 2, 4, 1, 'C0001')", Id);
                    foreach (var id in new[] { Id, Id + 1 })
                    {
                        Execute(@"INSERT INTO ""IV_C1_Billing"" (""Id"", ""ContractId"", ""BillingStatusId"", ""CompanyId"", ""CardCode"", ""DateAdd"", ""DueDate"", ""DocTotal"") VALUES ({0}, {1}, {2}, 1, 'C0001', {3}, {3}, 100)",
                            id, Id, (int)BillingStatusEnum.PaymentProvisioned, DateTime.Today);
                        Execute(@"INSERT INTO ""IV_C1_BillingLine"" (""Id"", ""BillingId"", ""ContractId"", ""ItemCode"", ""DateAdd"", ""DueDate"", ""DocTotal"") VALUES ({0}, {0}, {1}, 'SRV001', {2}, {2}, 100)",
                            id, Id, DateTime.Today);
                    }
                    // as SettingForm.AddOrRemoveMenuItem does once the setting is saved on; an entry removed earlier in this
                    // run (MenuScreenTests) comes back only at the add-on's restart, which puts its item back in the client
                    var removed = menus.GetMenuItemBy(path, valid: false);
                    // If no item is recorded for the path, even among invalid ones, it is added
                    // under the ContractOne menu. If one is recorded but its UID is absent from
                    // the client's menus, it is re-added at the end of its parent's submenus,
                    // since Count is the position.
                    if (removed == null) menus.AddMenu<BillingCalculationForm>(menus.GetMenuItemBy(ContractMenuService.MnuContractOneDesc), Obberel.UI.BoMenuType.mt_STRING, path);
                    else if (!Obberel.UI.ApplicationSAP.GetInstance().SAPApp.Menus.Exists(removed.UID))
                    {
                        var subMenus = Obberel.UI.ApplicationSAP.GetInstance().SAPApp.Menus.Item(removed.Parent.UID).SubMenus;
                        subMenus.Add(removed.UID, path, SAPbouiCOM.BoMenuType.mt_STRING, subMenus.Count);
                    }
                    return true;
                });
                // The item's UID is looked up on the UI thread only after the menu has been
                // ensured above.
                var outcome = AddOn.Instance.Click(AddOn.Instance.OnUi(() => menus.GetMenuItemBy(path).UID), form =>
                {
                    if (!(form is BillingCalculationForm)) return;
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tabControlBillingCalc");
                    // The billed tab is selected by its name before the search runs.
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "tabPageBilling");
                    // The range from yesterday to tomorrow covers the billings dated today.
                    Validate(form, "txtStartDate", DateTime.Today.AddDays(-1));
                    Validate(form, "txtEndDate", DateTime.Today.AddDays(1));
                    Nav(form, "navBarItemBillingSearch");
                    var view = (GridView)((DevExpress.XtraGrid.GridControl)Find(form, "gridBilling")).MainView;
                    // Collects the Id of every Billing the grid shows.
                    for (var h = 0; h < view.RowCount; h++) listed.Add(((Billing)view.GetRow(h)).Id);
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // SupersetOf, since other billed rows in the same date range may also be listed.
                Assert.That(listed, Is.SupersetOf(new[] { Id, Id + 1 }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Removes the menu, restores the former setting, then deletes lines before
                    // billings before the contract.
                    menus.RemoveMenu(path);
                    Switch(was);
                    Execute(@"DELETE FROM ""IV_C1_BillingLine"" WHERE ""ContractId"" = {0}", Id);
                    Execute(@"DELETE FROM ""IV_C1_Billing"" WHERE ""ContractId"" = {0}", Id);
                    return Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = {0}", Id);
                });
            }
        }

        /// <summary>"R$ 500,00 de R$ 1.600,00": the billed and the contracted revenue.</summary>
        private static (decimal billed, decimal contracted) Revenue(string shown)
        {
            // Splitting "R$ 500,00 de R$ 1.600,00" on R$ drops the empty first piece and leaves "
            // 500,00 de " and " 1.600,00". Removing " de", trimming and parsing in pt-BR gives 500
            // and 1600.
            var values = shown.Split(new[] { "R$" }, StringSplitOptions.RemoveEmptyEntries).Select(v => decimal.Parse(v.Replace(" de", "").Trim(), new CultureInfo("pt-BR"))).ToArray();
            return (values[0], values[1]);
        }

        /// <summary>The company setting UseBillingCalculation switched, its former value given back (as MenuScreenTests does).</summary>
        private static bool Switch(bool on)
        {
            // The flag is changed on the Setting object, then saved with the dialect's generated
            // UPDATE statement and parameters.
            var setting = Setting.GetSetting();
            var was = setting.UseBillingCalculation;
            setting.UseBillingCalculation = on;
            var update = SqlDialectFactory.Generator.GetUpdateStatment(setting);
            Connection.Instance.SqlServerExecute(update.Item1, update.Item2);
            return was;
        }

        private static (decimal, decimal) Stored(int undertakingId)
        {
            // Single(p => p.Postable) needs exactly one postable product for the undertaking, so
            // the root product added by AddUndertaking must not be postable or this read throws.
            var unit = DBContractOne.GetAll<UndertakingProduct>(new KeyValuePair<string, object>(UndertakingProduct.FieldsName.UndertakingId, undertakingId)).Single(p => p.Postable);
            return (unit.Weight, unit.CondominiumFee);
        }

        private static int AddUndertaking()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de teste 43";
            undertaking.StatusEnum = UndertakingStatusEnum.Available;
            undertaking.Add();
            // as UndertakingService.Add does: the undertaking's own title, the root of its units
            new UndertakingProductService().AddDefaultProduct(undertaking);
            return undertaking.Id;
        }

        private static bool RemoveUndertaking()
        {
            // Loops over any number of undertakings with the code, zero included.
            foreach (var undertaking in DBContractOne.GetAll<Undertaking>(new KeyValuePair<string, object>(Undertaking.FieldsName.Code, Code)))
            {
                // History and product rows for the undertaking are deleted before the undertaking
                // itself.
                foreach (var table in new[] { "IV_C1_UndertakingProductHist", "IV_C1_UndertakingProduct", "IV_C1_UndertakingHist" })
                    Execute(@"DELETE FROM """ + table + @""" WHERE ""UndertakingId"" = {0}", undertaking.Id);
                undertaking.Remove();
            }
            return true;
        }

        /// <summary>
        /// Works for any control that implements IButtonControl.
        /// </summary>
        private static void Click(Control form, string name) => ((IButtonControl)Find(form, name)).PerformClick();

        /// <summary>
        /// Looks through every NavBarControl that All finds under the form. Single throws unless
        /// exactly one item has the name, and its first link is clicked.
        /// </summary>
        private static void Nav(Control form, string item) => All(form).OfType<DevExpress.XtraNavBar.NavBarControl>()
            .SelectMany(n => n.Items.Cast<DevExpress.XtraNavBar.NavBarItem>()).Single(i => i.Name == item).Links.First().PerformClick();

        /// <summary>Types the text into the editor's box, as a user does, and leaves it (its validation runs).</summary>
        private static void Type(Control form, string name, string text)
        {
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            // Sets the text on the first TextBox found inside the editor, then runs the editor's
            // validation.
            All(edit).OfType<TextBox>().First().Text = text;
            Validate(edit);
        }

        private static void Validate(Control form, string name, object value)
        {
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            // The value is set directly, not typed, then validated like a user's entry.
            edit.EditValue = value;
            Validate(edit);
        }

        private static void Validate(DevExpress.XtraEditors.BaseEdit edit)
        {
            // Marked modified first, as a typed change would be.
            edit.IsModified = true;
            // Calls OnValidating, then OnValidated. For each, it walks from the editor's runtime
            // type up through its base types and invokes the first method declared under that
            // name, once. DeclaredOnly together with the walk picks the most derived one.
            foreach (var (method, argument) in new (string, object)[] { ("OnValidating", new System.ComponentModel.CancelEventArgs()), ("OnValidated", EventArgs.Empty) })
                for (var type = edit.GetType(); type != null; type = type.BaseType)
                {
                    var m = type.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
                    if (m != null) { m.Invoke(edit, new[] { argument }); break; }
                }
        }

        /// <summary>Runs the statement with {n} standing for the n-th value, passed as a parameter.</summary>
        private static bool Execute(string sql, params object[] values)
        {
            // Each {i} becomes the dialect's i-th parameter marker. Each value becomes parameter
            // p+i, typed DateTime or Decimal by its value and Int32 otherwise; for example, 943101
            // goes in as an Int32.
            Connection.Instance.SqlServerExecute(string.Format(sql, values.Select((v, i) => (object)SqlDialectFactory.Generator.ParameterMarker(i)).ToArray()),
                values.Select((v, i) => new TableAdapterField("p" + i, null, v is DateTime ? DbType.DateTime : v is decimal ? DbType.Decimal : DbType.Int32)
                { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList());
            return true;
        }
    }
}

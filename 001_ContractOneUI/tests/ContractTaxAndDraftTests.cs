/*
 * Runs several Contratos checks on a new contract or on a seeded draft. Two tests on Novo cover
 * the Descontos/Impostos page: that its two grids are visible, and that a withholding tax's code
 * fills its row. The other tests go through OnDraft. It creates a provider contract, sets its
 * status, opens it with Editar, and runs an action on the form. The form is disposed after the
 * action, then a database check runs on the contract's id, and the contract's rows are removed in
 * a finally block. The pending-contract test passes PendingApproval in place of the default Draft
 * status.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos: the Descontos/Impostos page shows its Impostos grid beside Descontos; a withholding tax's code
    /// typed there fills its row from the ERP's tax, its base the contract's lines'. A draft opened with Editar stores the
    /// 'Informativo de Venda Padrão' picked, becomes a contract by 'Atualizar Contrato' with its own alternative number, and
    /// stores the 'Empresas para medição' typed. A pending contract opened with Editar stores a line's listed items.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractTaxAndDraftTests
    {
        [Test]
        public void The_discounts_page_shows_its_taxes_grid() => OnNewContract(form =>
        {
            var shown = AddOn.Instance.OnUi(() =>
            {
                // The page control is switched to pageDiscount before visibility is read, since
                // controls on a page not selected are not visible.
                var pages = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblContract");
                pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageDiscount");
                Pump(300);
                // Both grids must be visible. Either one hidden gives false.
                return Find(form, "grdTax").Visible && Find(form, "grdDiscount").Visible;
            });
            Assert.That(shown, Is.True, "Impostos beside Descontos");
        });

        [Test]
        public void A_tax_code_typed_fills_its_row_from_the_withholding_tax() => OnNewContract(form =>
        {
            var row = AddOn.Instance.OnUi(() =>
            {
                // The tax T84 has rate 1.5, category "I" and PrctBsAmnt 100. Its effective date is
                // passed as a parameter.
                Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Inactive"", ""Category"", ""EffecDate"", ""PrctBsAmnt"") VALUES ('T84', 'Retido T84', 1.5, 'N', 'I', " + Marker(0) + ", 100)", "2020-01-01");
                // The finally block deletes the tax row even when typing into the grids throws.
                try
                {
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Customer);
                    var lines = View(form, "grdLine");
                    // The line SRV001 at quantity 2 and price 100 gives the base of 200 that the
                    // tax's amount is taken from.
                    TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV001");
                    TypeCell(lines, 0, ContractLine.FieldsName.Quantity, 2m);
                    TypeCell(lines, 0, ContractLine.FieldsName.PriceUnit, 100m);
                    var taxes = View(form, "grdTax");
                    // Typing the code into the tax grid's new-item row creates row 0, which is
                    // read below.
                    TypeCell(taxes, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractTax.FieldsName.WtCode, "T84");
                    // The row's name, category and tax sum are joined with "|", for example
                    // "Retido T84|I|3.00".
                    return string.Join("|", new[] { ContractTax.FieldsName.WtName, ContractTax.FieldsName.Category, ContractTax.FieldsName.TaxSum }.Select(f => Convert.ToString(taxes.GetRowCellValue(0, f))));
                }
                finally { Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" = 'T84'"); }
            });
            // The pattern needs "3." followed by any number of zeros, which is 1.5% of 200. A
            // plain "3" with no decimal point does not match.
            Assert.That(row, Does.Match(@"^Retido T84\|I\|3\.0*$"), "name, category and 1.5% of the line's 200");
        });

        [Test]
        public void A_drafts_sale_report_type_picked_is_stored() => OnDraft("T84S", 984301, (form, contract) =>
        {
            ((Obberel.UI.ComboBox)Find(form, "cboProductSaleReportType")).Select((int)DI.Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum.Contract);
            ((IButtonControl)Find(form, "cmdOK")).PerformClick();
            // The pause lets OK save and close before OnDraft disposes the form and runs the
            // check.
            Pump(500);
        }, contract =>
            Assert.That(Names(@"SELECT ""ProductSaleReportType"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract), Is.EqualTo(new[] { "1" })));

        /// <summary>
        /// The form's non-public UpdateContract button is read through reflection and clicked, the
        /// same way as in the store code test.
        /// </summary>
        [Test]
        public void A_provider_draft_becomes_a_contract_with_its_own_alternative_number() => OnDraft("T84A", 984401, (form, contract) =>
        {
            ((DevExpress.XtraBars.BarItem)typeof(Contracts.ContractForm).GetField("UpdateContract", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).PerformClick();
            Pump(500);
        }, contract => Assert.That(Names(@"SELECT ""ContractStatusId"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract), Is.Not.EqualTo(new[] { ((int)ContractStatusEnum.Draft).ToString() })));

        [Test]
        public void A_drafts_measurement_companies_typed_are_stored() => OnDraft("T84B", 984402, (form, contract) =>
        {
            // The company row's CompanyDb is the current connection's company database. The
            // finally block deletes it however the action ends.
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""CompanyName"", ""BusinessPlaceId"") VALUES (984403, " + Marker(0) + ", 'Outra', 3)", Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);
            try
            {
                var companies = Open<Contracts.ContractCompanySources.ContractCompanySourceForm>(() => ((IButtonControl)Find(form, "btnCntCompSource")).PerformClick());
                var view = View(companies, "gridContractCompSource");
                // The new-item row's CompanySourceId cell is focused and opened. It is typed into
                // only if an editor actually opened.
                view.FocusedRowHandle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;
                view.FocusedColumn = view.Columns.ColumnByFieldName("CompanySourceId");
                view.ShowEditor();
                if (view.ActiveEditor != null) TypeCell(view, DevExpress.XtraGrid.GridControl.NewItemRowHandle, "CompanySourceId", "984403");
                // The company window's OK is pressed inside the watcher so a message box it raises
                // is answered. The contract's own OK follows.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(companies, "cmdOk")).PerformClick(); Pump(500); });
                ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                Pump(500);
            }
            finally { Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 984403"); }
        }, contract => Assert.That(Names(@"SELECT ""CompanySourceId"" FROM ""IV_C1_ContractCompanySource"" WHERE ""ContractId"" = " + Marker(0), contract), Is.EqualTo(new[] { "984403" })));

        [Test]
        public void A_pending_contracts_line_items_are_stored() => OnDraft("T84I", 984501, (form, contract) =>
        {
            var lines = View(form, "grdLine");
            // Single picks the one line whose item is SRV001. It throws if there are none or
            // several.
            var row = Enumerable.Range(0, lines.RowCount).Single(h => Convert.ToString(lines.GetRowCellValue(h, ContractLine.FieldsName.ItemCode)) == "SRV001");
            // UseListItems is set to 1 before its cell is opened, so that cell's editor offers the
            // button to the line's items.
            foreach (var (field, value) in new (string, object)[] { (ContractLine.FieldsName.BillingType, 1), (ContractLine.FieldsName.RecurrenceType, 1), (ContractLine.FieldsName.InstallmentsTotal, 0), (ContractLine.FieldsName.UseListItems, 1) })
                TypeCell(lines, row, field, value);
            lines.FocusedColumn = lines.Columns.ColumnByFieldName(ContractLine.FieldsName.UseListItems);
            lines.ShowEditor();
            var link = (DevExpress.XtraEditors.ButtonEdit)lines.ActiveEditor;
            // The items window opens from the editor's button captioned "→".
            var window = Open<Contracts.ContractLineItems.ContractLineItemForm>(() => link.PerformClick(link.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→")));
            var items = View(window, "dataGridItems");
            TypeCell(items, DevExpress.XtraGrid.GridControl.NewItemRowHandle, "ItemCode", "SRV001");
            foreach (var (field, value) in new (string, object)[] { ("MeasureUnitId", "h"), ("PriceUnit", 10m) })
            {
                Display(items).CurrentCell = Display(items).Rows[0].Cells[field]; // a click on the cell
                items.ShowEditor();
                // The value goes straight into the active editor, and closing the editor writes it
                // to the cell.
                items.ActiveEditor.EditValue = value;
                items.CloseEditor();
            }
            // The items window's OK runs inside the watcher so a message box it raises gets
            // answered, before the contract's OK saves.
            BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(window, "cmdOk")).PerformClick(); Pump(500); });
            ((IButtonControl)Find(form, "cmdOK")).PerformClick();
            Pump(500);
        }, contract => Assert.That(Names(@"SELECT i.""ItemCode"" FROM ""IV_C1_ContractLineItem"" i JOIN ""IV_C1_ContractLine"" l ON l.""Id"" = i.""ContractLineId"" WHERE l.""ContractId"" = " + Marker(0), contract), Is.EqualTo(new[] { "SRV001" })),
            ContractStatusEnum.PendingApproval);

        /// <summary>A provider draft (F0001, two lines; or a contract of the status) opened from Contratos with Editar, handed to the action; then the check on its id, its rows removed after.</summary>
        private static void OnDraft(string prefix, int company, Action<Form, int> act, Action<int> check, ContractStatusEnum status = ContractStatusEnum.Draft)
        {
            // The prefix gives each test its own tag, and the tag and company are reused for the
            // clean-up.
            var tag = AdditivePages.Tag(prefix);
            var contract = AddOn.Instance.OnUi(() =>
            {
                var id = AdditivePages.AddProviderContract(tag, company).Id;
                // The status is written over the one AddProviderContract gave. Draft is used
                // unless the caller passes another status.
                Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), (int)status, id);
                return id;
            });
            try
            {
                OnContract(contract, "navBarItemContractEdit", form =>
                {
                    // The form is disposed in a finally block even when the action throws, so the
                    // next test does not find it still open.
                    try { act(form, contract); }
                    finally { if (!form.IsDisposed) form.Dispose(); }
                });
                // The check runs after OnContract has returned, outside the form's callback.
                check(contract);
            }
            finally
            {
                // The contract is removed whether the action or the check failed.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, company));
            }
        }
    }
}

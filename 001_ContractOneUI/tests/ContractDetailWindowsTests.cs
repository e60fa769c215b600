/*
 * Drives the contract screen's windows and checks what each one leaves behind. Each test opens a
 * contract form through OnNewContract or OnContract, types and clicks inside AddOn.Instance.OnUi,
 * calls Pump to let the screen settle, then reads grid cells or database rows. Tests that need a
 * stored contract create it with AdditivePages.AddProviderContract under a tag and a number. They
 * pass the same pair to AdditivePages.Remove in a finally block, so the rows go even when an
 * assertion fails. PressLineLink and PressLink share the steps of pressing a grid cell's '→'
 * button.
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
    /// Contratos > Novo opens the windows the contract screen's fields name: Descontos/Impostos'
    /// 'Adicionar Parcelas' opens the discount instalments window, whose lines join the discounts grid; 'Copiar de: > Contrato'
    /// opens the copy wizard and shows the contract it fills; a line's linked columns open its windows; a draft's line changed with Editar has its stored instalments follow.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDetailWindowsTests
    {
        [Test]
        public void Adicionar_Parcelas_puts_the_discount_instalments_in_the_discounts_grid() => OnNewContract(form =>
        {
            var dueDates = AddOn.Instance.OnUi(() =>
            {
                Type(form, "txtDateConclusion", DateTime.Today.AddMonths(12));
                // The handler is registered before btnAddInstallments is clicked, so it is in
                // place when the window appears; it asks for 3 instalments of 100 due tomorrow and
                // presses OK.
                WhenShown<Contracts.ContracDiscountInstallmentsForm>(form, window =>
                {
                    Type(window, "txtQuantity", 3);
                    Type(window, "txtInstallmentValue", 100m);
                    Type(window, "txtDueDate", DateTime.Today.AddDays(1));
                    ((IButtonControl)Find(window, "btnOk")).PerformClick();
                });
                ((IButtonControl)Find(form, "btnAddInstallments")).PerformClick();
                Pump(300);
                // Each row's DueDate is cast straight to DateTime, so a row without a date throws
                // rather than giving an empty entry.
                var view = View(form, "grdDiscount");
                return string.Join(",", Enumerable.Range(0, view.RowCount).Select(r => ((DateTime)view.GetRowCellValue(r, nameof(ContractDiscountLine.DueDate))).ToString("yyyy-MM-dd")));
            });
            // With 3 instalments from tomorrow, the expected text is tomorrow, tomorrow plus one
            // month and tomorrow plus two months, each as yyyy-MM-dd and joined by commas.
            Assert.That(dueDates, Is.EqualTo(string.Join(",", Enumerable.Range(0, 3).Select(m => DateTime.Today.AddDays(1).AddMonths(m).ToString("yyyy-MM-dd")))));
        });

        [Test]
        public void Copiar_de_Contrato_shows_the_contract_the_wizard_fills()
        {
            var tag = AdditivePages.Tag("T79C");
            var source = AddOn.Instance.OnUi(() => AdditivePages.AddProviderContract(tag, 979005));
            try
            {
                OnNewContract(form =>
                {
                    var shown = AddOn.Instance.OnUi(() =>
                    {
                        ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                        // barButtonContractCopy is a private field of ContractForm, read by
                        // reflection so the bar item can be clicked directly.
                        var copy = typeof(Contracts.ContractForm).GetField("barButtonContractCopy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                        // The first callback steps the copy wizard once it is the modal window:
                        // the source's contract id, then its classification, then every line in
                        // gridLine selected, then Finalizar. It returns true while the wizard is
                        // not yet modal and false from then on. The second callback clicks the
                        // copy item only while buttonCopyFrom is enabled.
                        BeforeWatcher(() =>
                        {
                            if (!(Modal() is Contracts.ContractCopyWizard wizard)) return true;
                            var next = ((DevExpress.XtraWizard.WizardControl)Find(wizard, "wizardControl1")).NextButton;
                            if (!next.Visible) return false;
                            Type(wizard, "txtContractId", source.Id);
                            next.PerformClick();
                            Type(wizard, "txtClassificationId", source.ClassificationId);
                            next.PerformClick();
                            View(wizard, "gridLine").SelectAll();
                            next.PerformClick();
                            // The finish button is the single visible Button whose text is
                            // '&Finalizar', the ampersand marking its access key; Single throws if
                            // none or several match.
                            All(wizard).OfType<Button>().Single(b => b.Visible && b.Text == "&Finalizar").PerformClick();
                            return false;
                        }, () => { if (Find(form, "buttonCopyFrom").Enabled) ((DevExpress.XtraBars.BarItem)copy).PerformClick(); });
                        Pump(300);
                        var lines = View(form, "grdLine");
                        // The result is the partner code, a colon, then grdLine's item codes in
                        // row order; the expected 'F0001:SRV001,SRV002' is the source contract's
                        // partner and its two lines.
                        return Find(form, "txtCardCode").Text + ":" + string.Join(",", Enumerable.Range(0, lines.RowCount).Select(r => lines.GetRowCellValue(r, ContractLine.FieldsName.ItemCode)));
                    });
                    Assert.That(shown, Is.EqualTo("F0001:SRV001,SRV002"));
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(source.Id, tag, 979005));
            }
        }

        [Test]
        public void A_lines_calculation_type_opens_its_negotiation_window_editable_on_a_new_contract() => OnNewContract(form =>
        {
            var opened = AddOn.Instance.OnUi(() =>
            {
                var window = PressLineLink<Contracts.ContractLineNegotiationForm>(form, ContractLine.FieldsName.CalculationTypeId);
                // 'none' stands for no window opened; otherwise the text is whether
                // cboCondominiumIndexType is enabled, so a missing window and a locked box fail
                // the assert with different text.
                var shown = window == null ? "none" : Find(window, "cboCondominiumIndexType").Enabled.ToString();
                window?.Dispose();
                return shown;
            });
            Assert.That(opened, Is.EqualTo("True"), "the negotiation window, its index editable");
        });

        [Test]
        public void A_lines_item_list_opens_only_for_a_line_whose_billing_may_list_items() => OnNewContract(form =>
        {
            var opened = AddOn.Instance.OnUi(() =>
            {
                // UseListItems is typed 1 on the line before its '→' is pressed, and no item
                // window may open for that value.
                var window = PressLineLink<Contracts.ContractLineItems.ContractLineItemForm>(form, ContractLine.FieldsName.UseListItems, 1);
                window?.Dispose();
                return window != null;
            });
            Assert.That(opened, Is.False, "a line billed by none: its items would be dropped on save");
        });

        /// <summary>A provider line SRV001 typed on the new contract, its cell of the field (typed the value given) and the cell's '→' pressed: the window of that type opened, or none.</summary>
        private static T PressLineLink<T>(Form form, string field, object value = null) where T : Form
        {
            ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
            var lines = View(form, "grdLine");
            // Typing SRV001 in the new-item row adds the line that the following steps address as
            // row 0.
            TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV001");
            if (value != null) TypeCell(lines, 0, field, value);
            return PressLink<T>(lines, field);
        }

        /// <summary>The first line's cell of the field entered and its '→' pressed: the window of that type opened, or none.</summary>
        private static T PressLink<T>(DevExpress.XtraGrid.Views.Grid.GridView lines, string field) where T : Form
        {
            // Row 0 and the field's column are focused first, so ShowEditor opens the in-place
            // editor of that one cell.
            lines.FocusedRowHandle = 0;
            lines.FocusedColumn = lines.Columns.ColumnByFieldName(field);
            lines.ShowEditor();
            // If the cell's editor is not a ButtonEdit, nothing is clicked and the lookup below
            // finds whatever form of type T is already open; First throws if no button is
            // captioned '→'.
            var edit = lines.ActiveEditor as DevExpress.XtraEditors.ButtonEdit;
            edit?.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
            Pump(500);
            // SingleOrDefault gives null when no form of type T is open and throws when two are,
            // so each caller disposes the window it gets.
            return Application.OpenForms.OfType<T>().SingleOrDefault();
        }

        [Test]
        public void A_viewed_contracts_line_opens_its_negotiation_window()
        {
            var tag = AdditivePages.Tag("T89V");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.AddProviderContract(tag, 979006).Id);
            string opened = null;
            try
            {
                OnContract(contract, "navBarItemContractView", form =>
                {
                    var window = PressLink<Contracts.ContractLineNegotiationForm>(View(form, "grdLine"), ContractLine.FieldsName.CalculationTypeId);
                    opened = window == null ? "no window" : "opened";
                    window?.Dispose();
                    form.Dispose();
                });
                Assert.That(opened, Is.EqualTo("opened"), "the line's Tipo de Cálculo '→' on a contract opened with Visualizar");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 979006));
            }
        }

        [Test]
        public void A_drafts_line_changed_with_Editar_has_its_instalments_follow()
        {
            var tag = AdditivePages.Tag("T79D");
            var contract = AddOn.Instance.OnUi(() =>
            {
                var id = AdditivePages.AddProviderContract(tag, 979004).Id;
                // Marker(0) and Marker(1) take the Draft status and the id in that order, so
                // Editar opens the contract as a draft.
                Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), (int)ContractStatusEnum.Draft, id);
                return id;
            });
            try
            {
                OnContract(contract, "navBarItemContractEdit", form =>
                {
                    var lines = View(form, "grdLine");
                    var row = Enumerable.Range(0, lines.RowCount).Single(h => Convert.ToString(lines.GetRowCellValue(h, ContractLine.FieldsName.ItemCode)) == "SRV001");
                    TypeCell(lines, row, ContractLine.FieldsName.Quantity, 6m);
                    TypeCell(lines, row, ContractLine.FieldsName.PriceUnit, 110m);
                    // Quantity 6 at price 110 makes 660, which 2 instalments split as 330 each.
                    TypeCell(lines, row, ContractLine.FieldsName.InstallmentsTotal, 2);
                    ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                    Pump(500);
                    if (!form.IsDisposed) form.Dispose();
                });
                // Totals come back ordered by ItemCode, so SRV001's two rows precede SRV002's one:
                // 330, 330, 200.
                var instalments = Names(@"SELECT ""DocTotal"" FROM ""IV_C1_Installment"" WHERE ""ContractId"" = " + Marker(0) + @" ORDER BY ""ItemCode""", contract).Select(decimal.Parse);
                Assert.That(instalments, Is.EqualTo(new[] { 330m, 330m, 200m }), "SRV001 6 x 110 in 2 instalments, SRV002 as it was");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 979004));
            }
        }
    }
}

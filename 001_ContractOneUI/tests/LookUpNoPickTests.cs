using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A code no record has, typed into a look-up's box or cell, opens the list; closed with nothing picked, the
    /// box and the cell take back the code they held (the payment term 77 typed over 1 was saved beside 1's name, '3' typed
    /// over a line's SRV002 was saved beside its name), and a line begun on the new item row goes.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class LookUpNoPickTests
    {
        [Test]
        public void Codes_no_record_has_with_nothing_picked_leave_the_codes_held_before()
        {
            const int company = 970101;
            var tag = AdditivePages.Tag("T701");
            var classification = AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", company, tag);
                var c = DBContractOne.CreateObject<Classification>();
                c.Name = tag; c.TypeEnum = ClassificationTypeEnum.Sale;
                c.Add();
                return c.Id;
            });
            string term = null;
            try
            {
                // the lists opened are closed unanswered by the add-on's watcher (AddOn)
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    var form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    foreach (var (box, value) in new (string, object)[] { ("txtCardCode", "C0001"), ("txtCompanyId", company), ("txtClassificationId", classification), ("txtAlternateNumber", tag),
                        ("txtEndDate", DateTime.Today.AddMonths(12)), ("txtDateConclusion", DateTime.Today), ("editTextGroupNum", 1) })
                        Type(form, box, value);
                    // 77 typed into the payment term's box over 1, and the box left
                    var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, "editTextGroupNum");
                    All(edit).OfType<TextBox>().Single().Text = "77";
                    typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { new System.ComponentModel.CancelEventArgs() });
                    Pump(300);
                    term = edit.EditValue + " " + Find(form, "editTextButtonGroupName").Text;
                    var view = View(form, "grdLine");
                    foreach (var (row, item) in new[] { (0, "SRV002"), (0, "3"), (1, "3") })
                    {
                        Display(view).CurrentCell = Display(view)[Display(view).Columns[ContractLine.FieldsName.ItemCode].Index, row];
                        view.ShowEditor();
                        view.ActiveEditor.EditValue = item;
                        view.CloseEditor();
                        Pump(300);
                        if (item != "SRV002") continue;
                        foreach (var (field, value) in new (string, object)[] { ("Quantity", 2m), ("PriceUnit", 100m), ("UsageId", 9), ("BillingType", 2), ("InstallmentsTotal", 1), ("RecurrenceType", 2),
                            ("MeasureUnitId", "h"), ("WhsCode", "01"), ("DueDateBase", DateTime.Today.AddMonths(1)) })
                            TypeCell(view, 0, field, value);
                    }
                    PickedLookUpCellTests.Answering(() => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                });
                Assert.That(term, Is.EqualTo("1 30 dias"), "the payment term's box after the list closed");
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(Names(@"SELECT c.""GroupNum"" || ' ' || l.""ItemCode"" || '/' || l.""ItemName"" FROM ""IV_C1_Contract"" c JOIN ""IV_C1_ContractLine"" l ON l.""ContractId"" = c.""Id"" WHERE c.""AlternateNumber"" = " + Marker(0), tag),
                    Is.EqualTo(new[] { "1 SRV002/Aluguel de sala comercial" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), tag), tag, company));
            }
        }

        /// <summary>'3' typed and Tab on the new item row, the list closed: the line goes and Tab moves on (the add-on's screen
        /// thread died in Mono's grid: the cell Tab moved to belonged to the rows shown before the list). Keys posted to its loop.</summary>
        [Test]
        public void Tab_from_a_code_no_record_has_on_the_new_item_row_with_nothing_picked_drops_the_line()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    return DropDownPickKeysTests.TypeAndTab(form, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "3");
                });
                System.Threading.Thread.Sleep(3000);
                var lines = AddOn.Instance.OnUi(() => View(form, "grdLine").RowCount + "/" + View(form, "grdLine").FocusedColumn.FieldName, 20);

                Assert.That(lines, Is.EqualTo("0/" + ContractLine.FieldsName.ItemName), "no line, the cell after Item focused");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; }, 20);
            }
        }
    }
}

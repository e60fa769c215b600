using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using DevExpress.XtraGrid;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, a line's coded cells (a list of values) took any text typed: 'SRV002' became the unit, and
    /// Tipo de Medição's own 'Quantidade' was kept as text, so its cell refused Tab. The keys are posted to the add-on's own
    /// message loop, to the control that has the focus.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CodedCellTypedTextTests
    {
        [Test]
        public void Text_typed_into_a_lines_coded_cell_picks_the_item_it_describes_and_no_other_text_is_taken()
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
                    return TypeAndTab(form, GridControl.NewItemRowHandle, "ItemCode", "SRV001");
                });
                System.Threading.Thread.Sleep(2000);
                var unit = AddOn.Instance.OnUi(() => View(form, "grdLine").GetRowCellValue(0, "MeasureUnitId"));
                foreach (var (field, text) in new[] { ("MeasureUnitId", "SRV002"), ("MeasurementById", "Quantidade") })
                {
                    AddOn.Instance.OnUi(() => TypeAndTab(form, 0, field, text));
                    System.Threading.Thread.Sleep(2000);
                }
                var line = AddOn.Instance.OnUi(() =>
                {
                    var view = View(form, "grdLine");
                    return new[] { view.GetRowCellValue(0, "MeasureUnitId"), view.GetRowCellValue(0, "MeasurementById"), view.FocusedColumn.FieldName, view.IsEditing };
                });

                Assert.That(line, Is.EqualTo(new object[] { unit, 3, "Quantity", false }), "the unit kept, Quantidade's code taken, Tab went on from both");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }
    }
}

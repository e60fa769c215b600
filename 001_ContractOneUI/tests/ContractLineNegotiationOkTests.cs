using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 112: a new contract's line, its Tipo de Cálculo '→' opens the negotiation window; OK saves it (Sim to the
    /// question), and the next OK closes the window with OK (it saved again and stayed open).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractLineNegotiationOkTests
    {
        [Test]
        public void OK_after_the_save_closes_the_negotiation_window() => OnNewContract(form =>
        {
            var closed = AddOn.Instance.OnUi(() =>
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                var lines = View(form, "grdLine");
                TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV001");
                lines.FocusedRowHandle = 0;
                lines.FocusedColumn = lines.Columns.ColumnByFieldName(ContractLine.FieldsName.CalculationTypeId);
                lines.ShowEditor();
                var edit = (DevExpress.XtraEditors.ButtonEdit)lines.ActiveEditor;
                edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
                Pump(500);
                var window = Application.OpenForms.OfType<Contracts.ContractLineNegotiationForm>().Single();
                var ok = (IButtonControl)Find(window, "cmdOk");
                Screens.Answering(null, ok.PerformClick);
                Screens.Answering(null, ok.PerformClick);
                var shown = window.IsDisposed || !window.Visible ? window.DialogResult.ToString() : "open";
                if (!window.IsDisposed) window.Dispose();
                return shown;
            });
            Assert.That(closed, Is.EqualTo("OK"), "the window after OK, Sim, then OK again");
        });
    }
}

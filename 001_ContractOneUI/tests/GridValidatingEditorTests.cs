using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.Factory;
using ContractOne.UI.DistributionInvestors.AccountingScenarios;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A grid cell typed through its editor is validated by the screen's ValidatingEditor handler as the editor is left:
    /// Cenários para Contabilização > Adicionar refuses a negative percentage typed into a line ("Valor inválido", the
    /// editor stays open), and the value typed after it is the one saved.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridValidatingEditorTests
    {
        private readonly string _name = "zzt cenario " + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Test]
        public void A_negative_percentage_typed_in_a_scenario_line_is_refused_and_the_corrected_one_saved()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(AccountingScenarioFormList));
            var boxes = new List<string>();
            try
            {
                AddOn.Instance.Click(entry.Uid, list =>
                {
                    if (!(list is AccountingScenarioFormList)) return;
                    Action<AccountingScenarioForm> work = form =>
                    {
                        try
                        {
                            ((Obberel.UI.ComboBox)Find(form, "typeCbo")).Select(1);
                            var description = (DevExpress.XtraEditors.BaseEdit)Find(form, "descriptionEd");
                            description.EditValue = _name;
                            var view = (GridView)((GridControl)Find(form, "grdDetalhe")).MainView;
                            view.FocusedRowHandle = GridControl.NewItemRowHandle;
                            view.FocusedColumn = view.Columns.ColumnByFieldName(AccountingScenarioLine.FieldsName.ValuePercentage);
                            view.ShowEditor();
                            view.ActiveEditor.EditValue = -10m;
                            view.CloseEditor();
                            Pump(300);
                            if (view.ActiveEditor != null) // refused: the user types another value in the editor left open
                            {
                                view.ActiveEditor.EditValue = 25m;
                                view.CloseEditor();
                                Pump(300);
                            }
                            ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                            Pump(300);
                        }
                        finally { form.Close(); }
                    };
                    Answering(boxes, () =>
                    {
                        WhenShown(list, work);
                        ((IButtonControl)Find(list, "cmdAdd")).PerformClick();
                    });
                });

                var saved = AddOn.Instance.OnUi(() => Scenarios().SelectMany(s => { s.FillLines(); return s.AccountingScenarioLines; }).Select(l => l.ValuePercentage).ToList());
                Assert.That(boxes, Has.Some.Contains("Valor inválido"), "the screen's ValidatingEditor refuses -10");
                Assert.That(saved, Is.EqualTo(new[] { 25m }), "the line is saved with the value typed after the refusal");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { Scenarios().ForEach(s => s.RemoveWithLines()); return true; });
            }
        }

        private List<AccountingScenario> Scenarios() => DBContractOne.GetAll<AccountingScenario>().Where(s => s.Description == _name).ToList();

        /// <summary>
        /// Runs the action answering message boxes as a user does (OK, Yes), telling their texts, and keeping the screen it
        /// opens: the add-on's watcher (AddOn), which closes every modal window, is set aside meanwhile (Mono keeps a
        /// thread's timers in its X11 queue).
        /// </summary>
        private static void Answering(List<string> boxes, Action press)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            BeforeWatcher(() =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.GetType().Name.Contains("MessageBox"));
                if (box == null) return false;
                boxes.Add(box.GetType().GetField("msgbox_text", flags)?.GetValue(box) as string);
                AnswerMessageBox(box);
                return false;
            }, press);
        }

        private static Control Find(Control form, string name) => form.Controls.Find(name, true).First();

    }
}

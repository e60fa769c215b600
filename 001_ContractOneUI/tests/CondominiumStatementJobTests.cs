/*
 * Runs the condominium statement screen against the database with an undertaking added for the
 * test. Both the undertaking code and the statement identification code are Code, so Remove clears
 * every row the test makes. Inside the add-on's click callback, the test opens a new statement
 * form and sets the undertaking through its validation path. It then types one grid row through
 * Type and presses OK with AnswerYes. Afterwards it reads back what was stored under Code, and
 * cleanup runs in a finally block whether the test passes or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.CondominiumStatements;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A condominium statement typed on the screen (Novo, the undertaking picked, a row, OK and Yes) is saved
    /// with the undertaking's Id (the save read the picker's code as an int: FormatException).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CondominiumStatementJobTests
    {
        private const string Code = "ZZCS01";

        [Test]
        public void A_statement_typed_for_an_undertaking_is_saved_with_its_id()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(CondominiumStatementListForm));
            // Remove runs before Add, so a row left behind by an earlier run doesn't stay in the
            // way. The new undertaking's Id is what the saved statement must carry.
            var undertakingId = AddOn.Instance.OnUi(() => { Remove(); return Add(); });
            try
            {
                List<CondominiumStatement> saved = null;
                string shownName = null;
                var outcome = AddOn.Instance.Click(entry.Uid, list =>
                {
                    // The callback can be handed screens other than the list, and those are
                    // ignored.
                    if (!(list is CondominiumStatementListForm)) return;
                    // The open forms are captured first, so the form opened by navBarItemAdd is
                    // the only new one.
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    var nav = list.Controls.Find("navBarControlSaleReport", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
                    nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == "navBarItemAdd").Links.First().PerformClick();
                    var form = Application.OpenForms.Cast<Form>().OfType<CondominiumStatementForm>().Single(f => !before.Contains(f));
                    try
                    {
                        var undertaking = (DevExpress.XtraEditors.BaseEdit)form.Controls.Find("txtUndertaking", true).Single();
                        // The Id is set as text, and IsModified plus OnValidating run the lookup
                        // as leaving the box would. shownName then proves that the lookup found
                        // the undertaking.
                        undertaking.EditValue = undertakingId.ToString();
                        undertaking.IsModified = true;
                        typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(undertaking, new object[] { new System.ComponentModel.CancelEventArgs() });
                        shownName = form.Controls.Find("txtUndertakingName", true).Single().Text;
                        var view = (GridView)form.Controls.Find("gridCondominiumStatement", true).OfType<GridControl>().Single().MainView;
                        Type(view, GridControl.NewItemRowHandle, CondominiumStatement.FieldsName.IdentificationCode, Code);
                        // Typing into the new-item row creates the row, and the focused handle
                        // then points at it for the remaining fields.
                        var row = view.FocusedRowHandle;
                        Type(view, row, CondominiumStatement.FieldsName.Description, "Condomínio dezembro");
                        Type(view, row, CondominiumStatement.FieldsName.RecordType, "D");
                        Type(view, row, CondominiumStatement.FieldsName.ReferenceDateInitial, new DateTime(2026, 12, 1));
                        Type(view, row, CondominiumStatement.FieldsName.ReferenceDateFinal, new DateTime(2026, 12, 31));
                        Type(view, row, CondominiumStatement.FieldsName.DocValue, 800m);
                        Type(view, row, CondominiumStatement.FieldsName.Status, (int)CondominiumStatementEnum.Active);
                        AnswerYes(() => ((IButtonControl)form.Controls.Find("cmdOk", true).Single()).PerformClick());
                        saved = DBContractOne.GetAll<CondominiumStatement>(new KeyValuePair<string, object>(CondominiumStatement.FieldsName.IdentificationCode, Code));
                    }
                    finally
                    {
                        // OK can already have closed the form, so it is disposed only if it is
                        // still open.
                        if (!form.IsDisposed) form.Dispose();
                    }
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(shownName, Is.EqualTo("Empreendimento de teste"), "the picker found the undertaking typed");
                // saved stays null if the callback never reached the list screen, and then the
                // assertion fails.
                Assert.That(saved?.Select(s => (s.UndertakingId, s.DocValue)), Is.EqualTo(new[] { (undertakingId, 800m) }));
            }
            finally
            {
                AddOn.Instance.OnUi(Remove);
            }
        }

        /// <summary>
        /// CloseEditor commits the value to the row. Without it the value would stay in the editor
        /// and would not be saved.
        /// </summary>
        private static void Type(GridView view, int rowHandle, string field, object value)
        {
            view.FocusedRowHandle = rowHandle;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
        }

        /// <summary>
        /// Presses the button and answers Yes to the confirmation it raises, as a user does. The add-on's watcher (AddOn)
        /// closes every modal window as No: meanwhile its timer (Mono keeps a thread's timers in its X11 queue) answers
        /// the confirmation Yes first.
        /// </summary>
        private static void AnswerYes(Action press)
        {
            BeforeWatcher(() =>
            {
                // No box found gives a new empty Form, so nothing is clicked. The Yes caption is
                // accepted in English or Portuguese, with or without an accelerator.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                All(box ?? new Form()).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "&Yes", "Sim", "&Sim" }.Contains(b.Text))?.PerformClick();
                return true;
            }, press);
        }

        private static int Add()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de teste";
            undertaking.StatusEnum = UndertakingStatusEnum.Available;
            undertaking.Add();
            return undertaking.Id;
        }

        /// <summary>
        /// It returns bool so it can be passed to OnUi directly.
        /// </summary>
        private static bool Remove()
        {
            foreach (var statement in DBContractOne.GetAll<CondominiumStatement>(new KeyValuePair<string, object>(CondominiumStatement.FieldsName.IdentificationCode, Code)))
                statement.Remove();
            foreach (var undertaking in DBContractOne.GetAll<Undertaking>(new KeyValuePair<string, object>(Undertaking.FieldsName.Code, Code)))
                undertaking.Remove();
            return true;
        }
    }
}

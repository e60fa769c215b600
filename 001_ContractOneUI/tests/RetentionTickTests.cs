using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Retenção > Nova: rows ticked one by one in the list's tick column are summed and saved as the retention
    /// (the screen's CellValueChanging writes the column's editor into the cell before the tick); OK with nothing ticked is
    /// refused.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RetentionTickTests
    {
        [Test]
        public void Two_retentions_of_single_ticked_rows_are_saved_with_the_ticked_total()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm));
            try
            {
                AddOn.Instance.OnUi(RetentionScreen.AddRows);
                var totals = new List<string>();
                var outcome = AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    totals.Add(Retain(manager, new[] { RetentionScreen.Invoices[1] }, okFirst: true));
                    totals.Add(Retain(manager, new[] { RetentionScreen.Invoices[0], RetentionScreen.Invoices[2] }, okFirst: false));
                });
                Assert.That(outcome.Errors.Count, Is.EqualTo(1), "only OK with nothing ticked is refused; shown: " + outcome);
                Assert.That(outcome.Errors[0].Text, Does.Contain("Não há nenhuma linha selecionada para a retenção"));
                Assert.That(totals, Is.EqualTo(new[] { "100.00", "70.00" }), "the screen's total of the rows ticked");

                var saved = AddOn.Instance.OnUi(() => Connection.Instance.SqlServerQuery(
                    @"SELECT P.""DocTotal"", L.""AbsEntry"", L.""WTAmnt"", L.""Account"" FROM ""IV_C1_ContractGuaranteePayment"" P JOIN ""IV_C1_ContractGuaranteePaymentLine"" L ON L.""ContractGuaranteePaymentId"" = P.""Id"" WHERE P.""ContractId"" = "
                    + Marker(0) + @" ORDER BY P.""Id"", L.""AbsEntry""", Parameters(new object[] { RetentionScreen.Contract }))
                    .Rows.Cast<DataRow>().Select(r => $"{Convert.ToDecimal(r[0]):0.##}: {r[1]} {Convert.ToDecimal(r[2]):0.##} {r[3]}").ToList());
                Assert.That(saved, Is.EqualTo(new[] { "100: 953102 100 2.01.01", "70: 953101 50 2.01.01", "70: 953103 20 2.01.01" }));
            }
            finally
            {
                AddOn.Instance.OnUi(RetentionScreen.RemoveRows);
            }
        }

        /// <summary>
        /// Retenção > Nova, Listar, (OK with nothing ticked,) the rows of the invoices given ticked by a click each, OK answered
        /// Sim and the retention's payment screen confirmed; gives the total the screen showed.
        /// </summary>
        private static string Retain(Form manager, int[] invoices, bool okFirst)
        {
            var form = RetentionScreen.Open(manager);
            try
            {
                RetentionScreen.Press(form, "cmdList");
                if (okFirst) RetentionScreen.Press(form, "cmdOk");
                var view = RetentionScreen.View(form);
                foreach (var invoice in invoices)
                    RetentionScreen.ClickCell(view, RetentionScreen.CheckColumn(view, "sel"), Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "AbsEntry")) == invoice));
                var total = ((Control)RetentionScreen.Field(form, "txtDocTotal")).Text;
                Confirming(() => RetentionScreen.Press(form, "cmdOk"));
                return total;
            }
            finally
            {
                if (!form.IsDisposed) form.Dispose();
            }
        }

        /// <summary>
        /// Presses while the add-on's watcher (AddOn, which closes every modal window) first answers the question Sim and
        /// confirms the retention's payment screen with its OK once, after the watcher's tick (an error the OK raises is then
        /// closed by the watcher with the payment screen); its timer is found in Mono's X11 queue of the thread.
        /// </summary>
        private static void Confirming(Action press)
        {
            var confirmed = new HashSet<Form>();
            BeforeWatcher(() =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name.Contains("MessageBox")).ToList())
                    All(box).OfType<Button>().FirstOrDefault(b => b.Text.TrimStart('&') == "Yes" || b.Text.TrimStart('&') == "Sim")?.PerformClick();
                var payment = Application.OpenForms.OfType<GuaranteePaymentForm>().FirstOrDefault(f => f.Modal && f.Visible && confirmed.Add(f));
                if (payment == null) return true;
                payment.BeginInvoke(new Action(((IButtonControl)Find(payment, "cmdOk")).PerformClick));
                return false;
            }, press);
        }
    }
}

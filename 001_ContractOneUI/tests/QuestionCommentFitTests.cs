/*
 * Checks that the confirmation dialog's question fits inside it. A material contract is created
 * for company 966301 and its lines are switched to measured-instalment billing in the database.
 * The measured-instalment window then lists that contract, 120 is typed as the first line's new
 * unit price, and OK is pressed. While OK runs, the first QuestionCommentForm seen has three
 * things recorded: its label's bounds, the dialog's client area, and the height the text needs
 * when wrapped. The contract is removed in the finally block whether the asserts pass or not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.UI.Approvations;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The Confirmação dialog (QuestionCommentForm) showed its question on one line wider than the dialog, cut at its
    /// right edge (Cotações > Pendentes > Pedido de Correção: "... Deseja cont"). Here: a new unit price typed in a
    /// measured-instalment line and OK pressed, the question asked there.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuestionCommentFitTests
    {
        private const int CompanyId = 966301;

        [Test]
        public void The_whole_question_shows_inside_the_confirmation()
        {
            var tag = AdditivePages.Tag("TQCF");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            // Billing type is set by SQL after the contract is activated. The two markers are
            // bound in order to the enum value and the contract id.
            AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""BillingType"" = " + Marker(0) + @" WHERE ""ContractId"" = " + Marker(1), (int)BillingTypeEnum.MeasuredInstallment, contract));
            Rectangle question = Rectangle.Empty, client = Rectangle.Empty;
            var needed = 0;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(MeasuredInstallmentManagementForm)), form =>
                {
                    // Other forms passed to this callback are left alone; only the management
                    // window is driven.
                    if (!(form is MeasuredInstallmentManagementForm)) return;
                    Type(form, "txtContractId", contract);
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    TypeCell(View(form, "gridContractLine"), 0, "NewPriceUnit", 120m);
                    BeforeWatcher(() =>
                    {
                        // The IsEmpty check means only the first dialog seen is measured, so later
                        // calls cannot overwrite the values.
                        if (Modal() is QuestionCommentForm dialog && question.IsEmpty)
                        {
                            var label = Find(dialog, "staticTextQuestion");
                            (question, client) = (label.Bounds, dialog.ClientRectangle);
                            // A width limit with height 0 plus WordBreak gives the height of the
                            // text wrapped at the label's width. A question that wraps to three
                            // lines needs about three line heights.
                            needed = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak).Height;
                        }
                        return true;
                    }, () => { ((IButtonControl)Find(form, "cmdOk")).PerformClick(); Pump(500); });
                    form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(question.IsEmpty, Is.False, "the confirmation opened");
                // The whole label rectangle must lie within the client area, so a one-line
                // question wider than the dialog fails here.
                Assert.That(client.Contains(question), Is.True, "question " + question + " inside " + client);
                // A label kept at one line's height is shorter than the wrapped text and fails
                // this assert.
                Assert.That(question.Height, Is.GreaterThanOrEqualTo(needed), "the question's lines");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}

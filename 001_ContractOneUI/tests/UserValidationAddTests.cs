/*
 * Opens the user validations screen through the add-on's click harness and presses its add button
 * before anything else on the screen is touched. It then expects exactly one new window, the
 * validation management form.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Settings.Validations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>The user validations screen, Adicionar as it opens (a place row focused, nothing clicked yet) opens the new validation's window.</summary>
    [TestFixture, NonParallelizable]
    public class UserValidationAddTests
    {
        [Test]
        public void Adicionar_as_the_screen_opens_opens_a_new_validation()
        {
            string opened = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(UserValidationsForm)), form =>
            {
                if (!(form is UserValidationsForm)) return;
                // The open forms are listed before the click so that only windows the click itself
                // shows are reported. DoEvents runs the queued messages so that a window shown by
                // the click is already in OpenForms.
                var before = Application.OpenForms.Cast<Form>().ToList();
                ((IButtonControl)Find(form, "btnQueryAdd")).PerformClick();
                Application.DoEvents();
                var shown = Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList();
                // The window names are joined, so two new windows would fail the equality check.
                // Each new window is closed so that none stays open for later tests.
                opened = string.Join(", ", shown.Select(f => f.GetType().Name));
                shown.ForEach(f => f.Close());
            });
            Assert.That(opened, Is.EqualTo(nameof(ValidationManagementForm)), outcome.ToString());
        }
    }
}

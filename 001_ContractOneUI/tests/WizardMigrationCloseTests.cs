using System.Windows.Forms;
using ContractOne.UI.Migration;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The migration wizard closed without running its migrations (the window's close, as the modal watcher closes it):
    /// the caller is told Cancel, not that the database was updated.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class WizardMigrationCloseTests
    {
        [Test]
        public void Closing_the_wizard_without_executing_answers_cancel()
        {
            var result = AddOn.Instance.OnUi(() =>
            {
                using (var wizard = new WizardMigrationForm())
                    return wizard.ShowDialog();
            });
            Assert.That(result, Is.EqualTo(DialogResult.Cancel));
        }
    }
}

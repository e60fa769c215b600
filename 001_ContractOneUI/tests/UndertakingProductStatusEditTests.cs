using ContractOne.UI.Undertakings.Products;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>Status do Produto: the statuses are the system's own, a click on their code or description opens no editor (only the user's description is typed).</summary>
    [TestFixture, NonParallelizable]
    public class UndertakingProductStatusEditTests
    {
        [Test]
        public void The_system_description_opens_no_editor()
        {
            var opened = new bool[2];
            AddOn.Instance.Click(Entry(typeof(UndertakingProductStatusForm)), form =>
            {
                if (!(form is UndertakingProductStatusForm)) return;
                var view = View(form, "grdList");
                Screens.Click(view, 0, "Description");
                opened[0] = view.ActiveEditor != null;
                Screens.Click(view, 0, "UserDescription");
                opened[1] = view.ActiveEditor != null;
            });
            Assert.That(opened, Is.EqualTo(new[] { false, true }));
        }
    }
}

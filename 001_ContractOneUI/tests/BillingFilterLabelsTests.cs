using ContractOne.UI.Billings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Faturamento Padrão: the Classificação and Forma de pagamento filters are labelled as the filters
    /// above them are (their labels had no text and no size: 0 px wide); Listar stands inside the filters (it was out of the window).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BillingFilterLabelsTests
    {
        [Test]
        public void The_classification_and_payment_method_filters_are_labelled_and_listar_is_in_view()
        {
            string classification = null, paymentMethod = null;
            bool listInView = false;
            AddOn.Instance.Click(Entry(typeof(BillingForm)), form =>
            {
                if (!(form is BillingForm)) return;
                classification = Find(form, "staticText2").Text;
                paymentMethod = Find(form, "staticText3").Text;
                var list = Find(form, "buttonList");
                listInView = list.Parent.ClientRectangle.Contains(list.Bounds);
            });
            Assert.That(new[] { classification, paymentMethod }, Is.EqualTo(new[] { "Classificação", "Forma de Pagamento" }));
            Assert.That(listInView, Is.True, "Listar inside the filters");
        }
    }
}

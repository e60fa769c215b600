/*
 * Builds a quotation with the base helper and asserts that previewing and saving its purchase
 * orders throws nothing.
 */
using ContractOne.DI.Supply.Quotations;

using Obberel.DI;

using NUnit.Framework;

namespace ContractOneTesteNUnit.SupplyTests.QuotationTests;

[TestFixture(Category = "Cotação de conpra")]
internal class QuotationApprovalTest : QuotationTestBase
{

    [Test]
    public void Enviar_Cotacao_Para_Aprovacao()
    {
        Quotation cotacao = GetSetupQuotation();

        Assert.DoesNotThrow(() => Enviar_Cotacao_Para_Aprovacao(cotacao));
    }
}

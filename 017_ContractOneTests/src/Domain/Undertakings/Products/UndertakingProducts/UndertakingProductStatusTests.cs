/*
 * Checks that UndertakingProductStatus keeps the Id, Description and UserDescription set in an
 * object initializer and returns each one unchanged.
 */
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;

namespace ContractOne.Tests.Domain.Undertakings.Products.UndertakingProducts;

[TestFixture]
public class UndertakingProductStatusTests
{
    [Test]
    public void UndertakingProductStatus_DeveArmazenarValoresInformados_QuandoPropriedadesForemAtribuidas()
    {
        const int id = 1;
        const string descricao = "Disponível";
        const string descricaoDoUsuario = "Disponível para uso";

        var sut = new UndertakingProductStatus
        {
            Id = id,
            Description = descricao,
            UserDescription = descricaoDoUsuario
        };

        // Assert.Multiple reports every mismatched property in one run instead of stopping at the
        // first failure.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(id));
            Assert.That(sut.Description, Is.EqualTo(descricao));
            Assert.That(sut.UserDescription, Is.EqualTo(descricaoDoUsuario));
        });
    }
}

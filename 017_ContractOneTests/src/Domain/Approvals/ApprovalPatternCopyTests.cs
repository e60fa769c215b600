using ContractOne.Domain.Approvals;

namespace ContractOne.Tests.Domain.Approvals;

/// <summary>
/// Validate throws a plain Exception with a message text; the tests pin those exact messages.
/// </summary>
[TestFixture]
public class ApprovalPatternCopyTests
{
    /// <summary>
    /// Garante que um objeto completo e válido passa na validação sem lançar exceção.
    /// </summary>
    [Test]
    public void Validate_DevePassarSemExcecao_QuandoObjetoForValido()
    {
        var sut = new ApprovalPatternCopy
        {
            CompanySourceId = 1,
            CompanySourceName = "Empresa Teste",
            NewEffectiveDate = DateTime.Today
        };

        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// Garante que a validação lança exceção quando a empresa não é informada.
    /// </summary>
    [Test]
    public void Validate_DeveLancarException_QuandoEmpresaForZero()
    {
        var sut = new ApprovalPatternCopy
        {
            CompanySourceId = 0,
            CompanySourceName = "Empresa Teste",
            NewEffectiveDate = DateTime.Today
        };

        // Throws requires exactly Exception; a derived exception type would fail this assertion.
        var ex = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("Empresa não informada"));
    }

    /// <summary>
    /// Garante que a validação lança exceção quando a data de vigência é inválida.
    /// </summary>
    [Test]
    public void Validate_DeveLancarException_QuandoDataDeVigenciaForInvalida()
    {
        // DateTime.MinValue stands for an unset effective date; the error message includes the
        // source company name in brackets.
        var sut = new ApprovalPatternCopy
        {
            CompanySourceId = 1,
            CompanySourceName = "Empresa Teste",
            NewEffectiveDate = DateTime.MinValue
        };

        var ex = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(ex.Message, Is.EqualTo("Data de vigência inválida para a empresa [Empresa Teste]"));
    }
}

/*
 * Exercises UndertakingProduct's field validation and its status checks. Each test starts from
 * CriaProdutoValido, changes one field or sets StatusEnum, calls one method, then checks the
 * result or the exact text of the thrown exception. The validation cases fix Code and Name as
 * required and reject a Code of zero. They also set maximum lengths of 100, 100, 400 and 4000
 * characters for Code, Name, Place and Comments, and each length message ends with the current
 * length. The status cases tie IsAvailable, IsUnavailable, IsBlocked, CanAddNewPeriod and
 * ValidIfAvailable to the Available, Unavailable and Blocked values.
 */
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Undertakings.Products.UndertakingProducts;

[TestFixture]
public class UndertakingProductTests
{
    /// <summary>
    /// Builds a unit that passes every Validate rule, so each test can break exactly one field and
    /// know which message it gets.
    /// </summary>
    private static UndertakingProduct CriaProdutoValido()
    {
        // StatusEnum is not set here, so each status test assigns it explicitly rather than
        // relying on its default.
        return new UndertakingProduct
        {
            Id = 1,
            UndertakingId = 1,
            Code = "COD001",
            Name = "Produto valido",
            ParentCode = "PAI001",
            CreateDate = DateTime.Today,
            UpdateDate = DateTime.Today,
            AreaTypeId = 1,
            ProductUnitTypeId = 1,
            ActivityGroupId = 1,
            Postable = true,
            Place = "Local valido",
            Comments = "Observacoes validas",
            LeftLand = 1m,
            RightLand = 1m,
            FundLand = 1m,
            FreightLand = 1m,
            AreaTotal = 1m,
            PrjCode = "PRJ001",
            OcrCode = "OCR001",
            OcrCode2 = "OCR002",
            OcrCode3 = "OCR003",
            OcrCode4 = "OCR004",
            OcrCode5 = "OCR005",
            CalculationFactor = 1m,
            Weight = 1m,
            CommonCharges = 1m,
            CondominiumFee = 1m,
            TempId = 1,
            UndertakingTempId = 1
        };
    }

    [Test]
    public void Validate_DeveLancarException_QuandoCodigoForVazio()
    {
        var sut = CriaProdutoValido();
        sut.Code = string.Empty;

        // NUnit's Assert.Throws matches the exact type, so Validate must throw System.Exception
        // itself, not a subclass.
        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo("Código não informado."));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoCodigoForNulo()
    {
        var sut = CriaProdutoValido();
        // Null and empty give the same message, so both count as a missing Code.
        sut.Code = null!;

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo("Código não informado."));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoCodigoForIgualAZero()
    {
        var sut = CriaProdutoValido();
        // "0" is not empty, yet it is rejected with its own message, separate from the
        // missing-code text.
        sut.Code = "0";

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo("Informe um código diferente de zero"));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoCodigoUltrapassar100Caracteres()
    {
        var sut = CriaProdutoValido();
        // 101 is one past the 100-character limit, and the message must append that actual length.
        sut.Code = new string('A', 101);

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo(
            "Campo código não pode conter mais que 100 caracteres. Tamanho atual: 101"));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoNomeForVazio()
    {
        var sut = CriaProdutoValido();
        // Only an empty Name is covered here. Its message has no final period, unlike the one for
        // Code.
        sut.Name = string.Empty;

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo("Nome não informado"));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoNomeUltrapassar100Caracteres()
    {
        var sut = CriaProdutoValido();
        sut.Name = new string('A', 101);

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo(
            "Campo nome não pode conter mais que 100 caracteres. Tamanho atual: 101"));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoLocalUltrapassar400Caracteres()
    {
        var sut = CriaProdutoValido();
        // Place allows up to 400 characters, so 401 is the first length that fails.
        sut.Place = new string('A', 401);

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo(
            "Campo local não pode conter mais que 400 caracteres. Tamanho atual: 401"));
    }

    [Test]
    public void Validate_DeveLancarException_QuandoObservacoesUltrapassar4000Caracteres()
    {
        var sut = CriaProdutoValido();
        // Comments allows up to 4000 characters, so 4001 is the first failing length, and it is
        // reported in the message.
        sut.Comments = new string('A', 4001);

        var exception = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(exception.Message, Is.EqualTo(
            "Campo observações não pode conter mais que 4000 caracteres. Tamanho atual: 4001"));
    }

    [Test]
    public void Validate_NaoDeveLancarException_QuandoTodosOsCamposForemValidos()
    {
        var sut = CriaProdutoValido();

        // Guards the helper itself: if a new Validate rule rejected this baseline, the
        // single-field tests would fail on the wrong message.
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// Place and Comments are optional, so a null value passes.
    /// </summary>
    [Test]
    public void Validate_NaoDeveLancarException_QuandoLocalForNulo()
    {
        var sut = CriaProdutoValido();
        sut.Place = null!;

        Assert.DoesNotThrow(() => sut.Validate());
    }

    [Test]
    public void Validate_NaoDeveLancarException_QuandoObservacoesForNulo()
    {
        var sut = CriaProdutoValido();
        sut.Comments = null!;

        Assert.DoesNotThrow(() => sut.Validate());
    }

    [Test]
    public void IsAvailable_DeveRetornarTrue_QuandoStatusForDisponivel()
    {
        var sut = CriaProdutoValido();
        // Each status predicate is checked with its matching value and with one other value.
        // Blocked is not tried against IsAvailable or IsUnavailable.
        sut.StatusEnum = UndertakingProductStatusEnum.Available;

        var result = sut.IsAvailable();

        Assert.That(result, Is.True);
    }

    [Test]
    public void IsAvailable_DeveRetornarFalse_QuandoStatusNaoForDisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Unavailable;

        var result = sut.IsAvailable();

        Assert.That(result, Is.False);
    }

    [Test]
    public void IsUnavailable_DeveRetornarTrue_QuandoStatusForIndisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Unavailable;

        var result = sut.IsUnavailable();

        Assert.That(result, Is.True);
    }

    [Test]
    public void IsUnavailable_DeveRetornarFalse_QuandoStatusNaoForIndisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Available;

        var result = sut.IsUnavailable();

        Assert.That(result, Is.False);
    }

    [Test]
    public void IsBlocked_DeveRetornarTrue_QuandoStatusForBloqueado()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Blocked;

        var result = sut.IsBlocked();

        Assert.That(result, Is.True);
    }

    [Test]
    public void IsBlocked_DeveRetornarFalse_QuandoStatusNaoForBloqueado()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Available;

        var result = sut.IsBlocked();

        Assert.That(result, Is.False);
    }

    [Test]
    public void CanAddNewPeriod_DeveRetornarTrue_QuandoStatusForDisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Available;

        var result = sut.CanAddNewPeriod();

        Assert.That(result, Is.True);
    }

    [Test]
    public void CanAddNewPeriod_DeveRetornarTrue_QuandoStatusForIndisponivel()
    {
        // Unavailable still allows a new period. Of the values tried, only Blocked refuses one.
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Unavailable;

        var result = sut.CanAddNewPeriod();

        Assert.That(result, Is.True);
    }

    [Test]
    public void CanAddNewPeriod_DeveRetornarFalse_QuandoStatusForBloqueado()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Blocked;

        var result = sut.CanAddNewPeriod();

        Assert.That(result, Is.False);
    }

    [Test]
    public void ValidIfAvailable_NaoDeveLancarException_QuandoStatusForDisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Available;

        Assert.DoesNotThrow(() => sut.ValidIfAvailable());
    }

    [Test]
    public void ValidIfAvailable_DeveLancarException_QuandoStatusForIndisponivel()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Unavailable;

        // The expected text is built from the product's own Code and Name. With the helper's
        // values it reads "Produto [COD001]-[Produto valido] não está disponível."
        var exception = Assert.Throws<Exception>(() => sut.ValidIfAvailable());

        Assert.That(exception.Message, Is.EqualTo(
            $"Produto [{sut.Code}]-[{sut.Name}] não está disponível."));
    }

    [Test]
    public void ValidIfAvailable_DeveLancarException_QuandoStatusForBloqueado()
    {
        var sut = CriaProdutoValido();
        sut.StatusEnum = UndertakingProductStatusEnum.Blocked;

        // For Blocked only the exception type is checked, not its message.
        Assert.Throws<Exception>(() => sut.ValidIfAvailable());
    }
}

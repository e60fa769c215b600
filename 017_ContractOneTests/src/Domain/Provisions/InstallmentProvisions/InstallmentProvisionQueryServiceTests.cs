/*
 * Tests how `InstallmentProvisionQueryService` builds provisions for a date filter. It returns the
 * repository's open installments, followed by calculated contract lines projected into the
 * filter's month. Each test starts from mocks for the server date, the calculation-type service
 * and the repository. The repository returns empty lists by default, so a test overrides only the
 * data it needs. The assertions pin down the projected due, billing and reference dates, which
 * lines are skipped, and when the calculation-type query replaces the line total.
 */
#nullable disable
using ContractOne.Common.Localizations;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions;

[TestFixture]
public class InstallmentProvisionQueryServiceTests
{
    /// <summary>
    /// Calculation type id that the user-defined-type test sets on a line. It differs from the
    /// fixture's id 3, which must not trigger a query.
    /// </summary>
    private const int TipoCalculoUsuario = 100;

    /// <summary>
    /// Has a time of day so the fallback test can check that only the date part (Feb 20, 2026)
    /// reaches DueDate and DateBilling.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 2, 20, 14, 30, 0);
    private static readonly DateTime InicioPeriodo = new(2026, 2, 1);
    /// <summary>
    /// The filter ends at 23:59:59 on Feb 28, 2026, but every expected projected date is a midnight
    /// date in February.
    /// </summary>
    private static readonly DateTime FimPeriodo = new(2026, 2, 28, 23, 59, 59);

    private Mock<IServerDate> _serverDateMock;
    private Mock<ICalculationTypeQueryService> _calculationTypeQueryServiceMock;
    private Mock<IInstallmentProvisionRepository> _repositoryMock;
    private InstallmentProvisionQueryService _sut;

    [SetUp]
    public void Setup()
    {
        _serverDateMock = new Mock<IServerDate>();
        _calculationTypeQueryServiceMock = new Mock<ICalculationTypeQueryService>();
        _repositoryMock = new Mock<IInstallmentProvisionRepository>();

        // Because the clock is mocked, the fallback-date assertions do not depend on when the
        // tests run.
        _serverDateMock.Setup(s => s.GetServerDate()).Returns(DataServidor);
        // Default empty results mean a line-only test yields just the projected line, and an
        // installment-only test yields just the installments.
        _repositoryMock.Setup(r => r.GetOpenInstallments(It.IsAny<InstallmentProvisionFilter>()))
            .Returns(new List<InstallmentProvisionDto>());
        _repositoryMock.Setup(r => r.GetCalculationLines(It.IsAny<InstallmentProvisionFilter>()))
            .Returns(new List<CalculationLineProvisionDto>());

        _sut = new InstallmentProvisionQueryService(
            _serverDateMock.Object,
            _calculationTypeQueryServiceMock.Object,
            _repositoryMock.Object);
    }

    // -----------------------------------------------------------------------
    // Helpers
    // -----------------------------------------------------------------------

    private static InstallmentProvisionFilter CriaFiltro() =>
        new InstallmentProvisionFilter { StartDate = InicioPeriodo, EndDate = FimPeriodo };

    /// <summary>
    /// The base dates supply only days of the month. Due day 31 projected into February 2026 gives
    /// Feb 28, and billing day 25 gives Feb 25, although the bases are in 2025. ReferenceDate is
    /// left unset, which the tests treat as a line with no reference.
    /// </summary>
    private static CalculationLineProvisionDto CriaLinhaCalculada(
        int linhaId = 50,
        RecurrenceTypeEnum recorrencia = RecurrenceTypeEnum.Monthly) =>
        new CalculationLineProvisionDto
        {
            ContractLineId = linhaId,
            ContractId = 8,
            CompanyId = 1,
            ClassificationId = 3,
            ClassificationProvisionType = 1,
            UseMarketingDocNumbering = true,
            ItemCode = "SRV01",
            ItemName = "Serviço calculado",
            CardCode = "F0001",
            CardName = "Fornecedor",
            BillingTypeId = 4,
            RecurrenceType = (int)recorrencia,
            LineTotal = 300m,
            SourceId = 1,
            PrjCode = "PRJ",
            Currency = "R$",
            PaymentMethod = "BOLETO",
            BusinessPlaceId = 2,
            CalculationTypeId = 3,
            DueDateBase = new DateTime(2025, 3, 31),
            DateBillingBase = new DateTime(2025, 3, 25)
        };

    /// <summary>
    /// Replaces the default empty setup from Setup, because Moq uses the most recent matching setup
    /// for a call.
    /// </summary>
    private void ConfiguraLinhasCalculadas(params CalculationLineProvisionDto[] linhas) =>
        _repositoryMock.Setup(r => r.GetCalculationLines(It.IsAny<InstallmentProvisionFilter>()))
            .Returns(linhas.ToList());

    // -----------------------------------------------------------------------
    // Testes
    // -----------------------------------------------------------------------

    [Test]
    public void GetInstallmentProvisions_DeveLancarReferenceBaseDateNotInformedException_QuandoDataInicialNaoForInformada()
    {
        // StartDate is left unset, which is the missing-date case under test.
        var filtro = new InstallmentProvisionFilter { EndDate = FimPeriodo };

        var ex = Assert.Throws<ReferenceBaseDateNotInformedException>(() => _sut.GetInstallmentProvisions(filtro));
        // The expected message goes through the same `i18n()` call as the text the exception
        // should carry.
        Assert.That(ex.Message,
            Is.EqualTo("Data base não informada para cálculo de referência inicial e final".i18n()));
        // Proves the date check runs before any repository read.
        _repositoryMock.Verify(r => r.GetOpenInstallments(It.IsAny<InstallmentProvisionFilter>()), Times.Never);
    }

    [Test]
    public void GetInstallmentProvisions_DeveRetornarParcelasSeguidasDasLinhasCalculadas_QuandoAmbasExistirem()
    {
        var filtro = CriaFiltro();
        // Only the instance identity matters here, because the result is compared with `SameAs`.
        var parcela = new InstallmentProvisionDto { Id = 1, DocTotal = TipoCalculoUsuario };
        _repositoryMock.Setup(r => r.GetOpenInstallments(filtro))
            .Returns(new List<InstallmentProvisionDto> { parcela });
        ConfiguraLinhasCalculadas(CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly));

        var result = _sut.GetInstallmentProvisions(filtro);

        // Order matters: the installment comes first, then the line, whose Id is taken from
        // ContractLineId (50).
        Assert.That(result, Has.Count.EqualTo(2));
        Assert.That(result[0], Is.SameAs(parcela));
        Assert.That(result[1].Id, Is.EqualTo(50));
    }

    [Test]
    public void GetInstallmentProvisions_DeveProjetarLinhaCalculadaParaOMesDoFiltro_QuandoLinhaNaoTiverReferencia()
    {
        ConfiguraLinhasCalculadas(CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly));

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.Id, Is.EqualTo(50));
        Assert.That(linhaDto.ContractLineId, Is.EqualTo(50));
        Assert.That(linhaDto.ContractId, Is.EqualTo(8));
        Assert.That(linhaDto.CompanyId, Is.EqualTo(1));
        Assert.That(linhaDto.ClassificationId, Is.EqualTo(3));
        Assert.That(linhaDto.ClassificationProvisionType, Is.EqualTo(1));
        Assert.That(linhaDto.UseMarketingDocNumbering, Is.True);
        Assert.That(linhaDto.ItemCode, Is.EqualTo("SRV01"));
        Assert.That(linhaDto.ItemName, Is.EqualTo("Serviço calculado"));
        Assert.That(linhaDto.CardCode, Is.EqualTo("F0001"));
        Assert.That(linhaDto.CardName, Is.EqualTo("Fornecedor"));
        Assert.That(linhaDto.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Calculation));
        Assert.That(linhaDto.RecurrenceTypeEnum, Is.EqualTo(RecurrenceTypeEnum.Monthly));
        Assert.That(linhaDto.SourceId, Is.EqualTo(1));
        Assert.That(linhaDto.PrjCode, Is.EqualTo("PRJ"));
        Assert.That(linhaDto.Currency, Is.EqualTo("R$"));
        Assert.That(linhaDto.PaymentMethod, Is.EqualTo("BOLETO"));
        Assert.That(linhaDto.BusinessPlaceId, Is.EqualTo(2));
        Assert.That(linhaDto.DocTotal, Is.EqualTo(300m));
        // A projected line is not a stored installment, so Sequence and status stay at their zero
        // defaults.
        Assert.That(linhaDto.Sequence, Is.Zero);
        Assert.That(linhaDto.InstallmentStatusId, Is.Zero);
        Assert.That(linhaDto.DueDateBase, Is.EqualTo(new DateTime(2025, 3, 31)));
        // A line with no reference keeps DateTime.MinValue. The final reference then falls on the
        // filter's last day (Feb 28) and the initial one month earlier (Jan 31).
        Assert.That(linhaDto.ReferenceDate, Is.EqualTo(DateTime.MinValue));
        Assert.That(linhaDto.DueDate, Is.EqualTo(new DateTime(2026, 2, 28)));
        Assert.That(linhaDto.DateBilling, Is.EqualTo(new DateTime(2026, 2, 25)));
        Assert.That(linhaDto.ReferenceDateFinal, Is.EqualTo(new DateTime(2026, 2, 28)));
        Assert.That(linhaDto.ReferenceDateInitial, Is.EqualTo(new DateTime(2026, 1, 31)));
        // Calculation type 3 is not user-defined, so no query text is set and DocTotal stays at
        // the line's 300.
        Assert.That(linhaDto.Expression, Is.Empty);
        Assert.That(linhaDto.ExpressionFinal, Is.Empty);
        _calculationTypeQueryServiceMock.Verify(
            s => s.ExecuteQuery(It.IsAny<CalculationTypeQueryColumn>(), It.IsAny<CalculationType>()),
            Times.Never);
    }

    [Test]
    public void GetInstallmentProvisions_DeveUsarDataDoServidor_QuandoLinhaNaoTiverVencimentoNemFaturamentoBase()
    {
        var linha = CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly);
        // With both base dates missing (MinValue and null), the service is expected to use the
        // server date. The reference date set below must not change that.
        linha.DueDateBase = DateTime.MinValue;
        linha.DateBillingBase = null;
        linha.ReferenceDate = new DateTime(2025, 6, 10);
        ConfiguraLinhasCalculadas(linha);

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.DueDate, Is.EqualTo(DataServidor.Date));
        Assert.That(linhaDto.DateBilling, Is.EqualTo(DataServidor.Date));
    }

    /// <summary>
    /// Expected initial references when the final reference is Feb 28, 2026. None keeps the same
    /// date. NoRecurrence matches monthly (Jan 31). Bimonthly gives Dec 31 and Trimester gives Nov 30.
    /// Semester gives Aug 31, and Yearly goes back one year to Feb 28, 2025.
    /// </summary>
    [TestCase(RecurrenceTypeEnum.None,          2026, 2, 28)]
    [TestCase(RecurrenceTypeEnum.NoRecurrence,          2026, 1, 31)]
    [TestCase(RecurrenceTypeEnum.Monthly,         2026, 1, 31)]
    [TestCase(RecurrenceTypeEnum.Bimonthly,       2025, 12, 31)]
    [TestCase(RecurrenceTypeEnum.Trimester,      2025, 11, 30)]
    [TestCase(RecurrenceTypeEnum.Semester,          2025, 8, 31)]
    [TestCase(RecurrenceTypeEnum.Yearly, 2025, 2, 28)]
    public void GetInstallmentProvisions_DeveRecuarReferenciaInicialPelaRecorrencia_QuandoLinhaNaoTiverReferencia(
        RecurrenceTypeEnum recorrencia, int ano, int mes, int dia)
    {
        // With no line reference, the initial reference is derived from the final one, Feb 28,
        // 2026.
        ConfiguraLinhasCalculadas(CriaLinhaCalculada(50, recorrencia));

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.ReferenceDateInitial, Is.EqualTo(new DateTime(ano, mes, dia)));
    }

    /// <summary>
    /// With a line reference of day 15, every initial reference falls on the 15th, counted back
    /// from February 2026. Unlike the no-reference case, None gives Jan 15 here, the same as
    /// Monthly.
    /// </summary>
    [TestCase(RecurrenceTypeEnum.None,          2026, 1, 15)]
    [TestCase(RecurrenceTypeEnum.Monthly,         2026, 1, 15)]
    [TestCase(RecurrenceTypeEnum.Trimester,      2025, 11, 15)]
    [TestCase(RecurrenceTypeEnum.Bimonthly,       2025, 12, 15)]
    [TestCase(RecurrenceTypeEnum.Semester,          2025, 8, 15)]
    [TestCase(RecurrenceTypeEnum.Yearly, 2025, 2, 15)]
    public void GetInstallmentProvisions_DeveCalcularReferenciasPeloDiaDaReferenciaDaLinha_QuandoLinhaTiverReferencia(
        RecurrenceTypeEnum recorrencia, int ano, int mes, int dia)
    {
        var linha = CriaLinhaCalculada(50, recorrencia);
        linha.ReferenceDate = new DateTime(2024, 5, 15);
        ConfiguraLinhasCalculadas(linha);

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.ReferenceDate, Is.EqualTo(new DateTime(2024, 5, 15)));
        Assert.That(linhaDto.ReferenceDateInitial, Is.EqualTo(new DateTime(ano, mes, dia)));
        // The final reference is the day before the reference day in the filter's month: day 15
        // gives Feb 14, 2026.
        Assert.That(linhaDto.ReferenceDateFinal, Is.EqualTo(new DateTime(2026, 2, 14)));
    }

    [Test]
    public void GetInstallmentProvisions_DeveLimitarDiaDaReferenciaAoUltimoDiaDoMes_QuandoDiaNaoExistirNoMesDoFiltro()
    {
        var linha = CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly);
        // Day 31 does not exist in February 2026, so it is limited to Feb 28. The final reference
        // is then the day before, Feb 27. The initial reference is Jan 28, one month before the
        // limited day.
        linha.ReferenceDate = new DateTime(2024, 1, 31);
        ConfiguraLinhasCalculadas(linha);

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.ReferenceDateFinal, Is.EqualTo(new DateTime(2026, 2, 27)));
        Assert.That(linhaDto.ReferenceDateInitial, Is.EqualTo(new DateTime(2026, 1, 28)));
    }

    [Test]
    public void GetInstallmentProvisions_DeveIgnorarLinha_QuandoJaHouverMedicaoNoPeriodo()
    {
        var linha = CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly);
        // A line flagged as already measured in the period produces no provision at all.
        linha.HasMeasurementInPeriod = true;
        ConfiguraLinhasCalculadas(linha);

        var result = _sut.GetInstallmentProvisions(CriaFiltro());

        Assert.That(result, Is.Empty);
    }

    [Test]
    public void GetInstallmentProvisions_DeveIgnorarLinha_QuandoVencimentoProjetadoFicarForaDoPeriodo()
    {
        // The period ends Feb 20, but the line's due day 31 projects to Feb 28, so the line falls
        // outside and is dropped.
        var filtro = new InstallmentProvisionFilter { StartDate = InicioPeriodo, EndDate = new DateTime(2026, 2, 20) };
        ConfiguraLinhasCalculadas(CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly));

        var result = _sut.GetInstallmentProvisions(filtro);

        Assert.That(result, Is.Empty);
    }

    [Test]
    public void GetInstallmentProvisions_DeveCalcularTotalPelaConsultaDoTipoDeCalculo_QuandoTipoForDefinidoPeloUsuario()
    {
        var linha = CriaLinhaCalculada(50, RecurrenceTypeEnum.Monthly);
        linha.CalculationTypeId = TipoCalculoUsuario;
        ConfiguraLinhasCalculadas(linha);

        // The query text set here is expected back in Expression.
        var tipoCalculo = new CalculationType { ID = TipoCalculoUsuario, Description = "Variável", Query = "SELECT 1" };
        CalculationTypeQueryColumn parametros = null;
        _calculationTypeQueryServiceMock.Setup(s => s.Get(TipoCalculoUsuario)).Returns(tipoCalculo);
        // The callback captures the parameters the service passes, so the assertions below can
        // inspect them after the call.
        _calculationTypeQueryServiceMock
            .Setup(s => s.ExecuteQuery(It.IsAny<CalculationTypeQueryColumn>(), tipoCalculo))
            .Callback<CalculationTypeQueryColumn, CalculationType>((p, _) => parametros = p)
            .Returns(new CalculationTypeQueryResult { Total = 987.65m, BaseValue = 10m, QueryFinal = "SELECT 1 -- final" });

        var linhaDto = _sut.GetInstallmentProvisions(CriaFiltro()).Single();

        Assert.That(linhaDto.IsCalculationScript(), Is.True);
        // The query's Total (987.65) replaces the line's own 300.
        Assert.That(linhaDto.DocTotal, Is.EqualTo(987.65m));
        Assert.That(linhaDto.Expression, Is.EqualTo("SELECT 1"));
        Assert.That(linhaDto.ExpressionFinal, Is.EqualTo("SELECT 1 -- final"));
        // The query receives the line's contract and line ids and the same projected due date and
        // references: Feb 28, Jan 31 and Feb 28, 2026.
        Assert.That(parametros.ContractId, Is.EqualTo(8));
        Assert.That(parametros.ContractLineId, Is.EqualTo(50));
        Assert.That(parametros.DueDate, Is.EqualTo(new DateTime(2026, 2, 28)));
        Assert.That(parametros.InitialReferenceDate, Is.EqualTo(new DateTime(2026, 1, 31)));
        Assert.That(parametros.FinalReferenceDate, Is.EqualTo(new DateTime(2026, 2, 28)));
    }
}

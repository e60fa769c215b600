/*
 * Unit tests for the measurement line service, each built on fresh mocks of its three
 * collaborators: the line repository, the contract line service and the user field service. Lookup
 * and persistence tests check that repository results come back unchanged and that a line is
 * validated before it is saved. The fill and set methods are tested by mutating a bare
 * MeasurementLine and reading its fields back. The price guarantee check goes through the mocked
 * contract line balance, and the user field methods go through a builder-based query whose
 * parameters are captured and inspected.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.BillingCalculations;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;
using ContractOne.Domain.UserFieldsDoc;
using IMeasurementLineRepository = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineRepository;
using MeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineService;
using Moq;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines;

[TestFixture]
public class MeasurementLineServiceTests
{
    /// <summary>
    /// Setup recreates every mock before each test, so setups and Verify counts from one test never
    /// carry into the next.
    /// </summary>
    private Mock<IMeasurementLineRepository> _measurementLineRepositoryMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    /// <summary>
    /// The service under test. Inside several tests a local variable named sut is instead the
    /// MeasurementLine being filled, not this service.
    /// </summary>
    private MeasurementLineService _sut;

    [SetUp]
    public void Setup()
    {
        _measurementLineRepositoryMock = new Mock<IMeasurementLineRepository>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();

        // Arguments follow the constructor order: repository, contract line service, user field
        // service. A change to that signature must be mirrored here.
        _sut = new MeasurementLineService(
            _measurementLineRepositoryMock.Object,
            _contractLineServiceMock.Object,
            _userFieldDServiceMock.Object);
    }

    /// <summary>
    /// Returns a line that passes the validation in Add: a nonzero MeasurementId, quantity-based
    /// measurement, measurement billing and a value of 100. The invalid-input test starts from it
    /// and breaks one field, so this line must stay valid on its own.
    /// </summary>
    private static MeasurementLine CriaLinhaValida()
    {
        return new MeasurementLine
        {
            MeasurementId = 1,
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            MeasurementValue = 100
        };
    }

    /// <summary>
    /// Builds a calculation process whose gross-up results are preset through SetGrossUpValues.
    /// This lets SetGrossUpFields be tested without running a real billing calculation. Passing
    /// zero for both values models a calculation without gross-up.
    /// </summary>
    private static BillingCalculationProcess CriaProcessoDeCalculo(decimal grossUpPercent, decimal grossUpValue)
    {
        var calculationProcess = new BillingCalculationProcess();
        calculationProcess.SetGrossUpValues(new BillingCalculation
        {
            GrossUpPercent = grossUpPercent,
            GrossUpValue = grossUpValue
        });
        return calculationProcess;
    }

    [Test]
    public void Get_DeveRetornarLinhaDaMedicao_QuandoRepositorioEncontrarRegistro()
    {
        // Arrange
        var linha = new MeasurementLine { Id = 5 };
        // Is.SameAs below demands the very instance the repository returned, so Get must hand it
        // back without copying or wrapping it.
        _measurementLineRepositoryMock
            .Setup(r => r.Get(5))
            .Returns(linha);

        // Act
        var result = _sut.Get(5);

        // Assert
        Assert.That(result, Is.SameAs(linha));
    }

    [Test]
    public void Get_DeveLancarMeasurementLineNotFoundException_QuandoRepositorioNaoEncontrarRegistro()
    {
        // Arrange
        _measurementLineRepositoryMock
            .Setup(r => r.Get(It.IsAny<int>()))
            .Returns((MeasurementLine)null);

        // Act + Assert
        var exception = Assert.Throws<MeasurementLineNotFoundException>(() => _sut.Get(77));
        // The message must equal the localized format with the requested id 77 filled in. The id
        // passed to Get therefore has to reach the exception text.
        Assert.That(exception.Message, Is.EqualTo("Linha de medição Nº [{0}] não encontrada.".i18n(77)));
    }

    [Test]
    public void GetByMeasurementId_DeveRetornarLinhasDoRepositorio_QuandoMedicaoForInformada()
    {
        // Arrange
        var linhas = new List<MeasurementLine>
        {
            new MeasurementLine(),
            new MeasurementLine()
        };
        // This is a reference check as well: the list from the repository must be passed through
        // as is.
        _measurementLineRepositoryMock
            .Setup(r => r.GetByMeasurementId(10))
            .Returns(linhas);

        // Act
        var result = _sut.GetByMeasurementId(10);

        // Assert
        Assert.That(result, Is.SameAs(linhas));
    }

    /// <summary>
    /// An empty repository result must come back as an empty list, not null and not an exception.
    /// </summary>
    [Test]
    public void GetByMeasurementId_DeveRetornarListaVazia_QuandoMedicaoNaoTiverLinhas()
    {
        // Arrange
        _measurementLineRepositoryMock
            .Setup(r => r.GetByMeasurementId(It.IsAny<int>()))
            .Returns(new List<MeasurementLine>());

        // Act
        var result = _sut.GetByMeasurementId(99);

        // Assert
        Assert.That(result, Is.Empty);
    }

    /// <summary>
    /// Adding a valid line must call the repository Add exactly once with that same instance.
    /// </summary>
    [Test]
    public void Add_DeveValidarEPersistirLinha_QuandoLinhaForValida()
    {
        // Arrange
        var linha = CriaLinhaValida();

        // Act
        _sut.Add(linha);

        // Assert
        _measurementLineRepositoryMock.Verify(r => r.Add(linha), Times.Once);
    }

    [Test]
    public void Add_DeveLancarExcecaoSemPersistir_QuandoLinhaForInvalida()
    {
        // Arrange
        var linha = CriaLinhaValida();
        // A MeasurementId of zero is the only change from the valid line, and it alone must make
        // validation fail.
        linha.MeasurementId = 0;

        // Act
        var result = Assert.Throws<Exception>(() => _sut.Add(linha));

        // Assert
        Assert.Multiple(() =>
        {
            // NUnit's Assert.Throws matches the exact type, so validation must throw a plain
            // Exception rather than a subclass. Its message must also carry some text.
            Assert.That(result.Message, Is.Not.Empty);
            // Validation must run before persistence: when it fails, the repository Add is never
            // reached.
            _measurementLineRepositoryMock.Verify(r => r.Add(It.IsAny<MeasurementLine>()), Times.Never);
        });
    }

    /// <summary>
    /// Even a line carrying only an Id must be handed to the repository Update exactly once.
    /// </summary>
    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoLinhaForInformada()
    {
        // Arrange
        var linha = new MeasurementLine { Id = 3 };

        // Act
        _sut.Update(linha);

        // Assert
        _measurementLineRepositoryMock.Verify(r => r.Update(linha), Times.Once);
    }

    [Test]
    public void FillMsrLineByContractLine_DeveCopiarDadosDaLinhaDoContrato_QuandoLinhaForInformada()
    {
        // Arrange
        var vencimento = new DateTime(2026, 10, 10);
        // Each field gets a distinct value, so a value copied into the wrong target shows up as a
        // mismatch. Several fields change names on the way: Id becomes ContractLineId,
        // MeasureUnitId becomes UnitMeasureId and DueDateBase becomes DueDate.
        var contractLine = new ContractLine
        {
            Id = 1,
            SourceId = 2,
            ItemCode = "ITEM01",
            ItemName = "Item de teste",
            Quantity = 3,
            PriceUnit = 4,
            QuantityBalance = 5,
            LineTotalBalance = 6,
            Guarantee = 7,
            LineTotal = 8,
            MeasureUnitId = "UN",
            MeasurementByEnum = MeasurementByEnum.ByQuantity,
            TaxRate = 9,
            UsageId = 10,
            Notes = "Observação",
            BillingTypeEnum = BillingTypeEnum.Installment,
            DueDateBase = vencimento,
            LineProcessType = 1,
            WhsCode = "01",
            PrjCode = "PRJ01",
            CalculationTypeEnum = CalculationTypeEnum.Expression,
            GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.MinimumValue
        };
        // Here sut is the target measurement line, which the service fills in place.
        var sut = new MeasurementLine();

        // Act
        _sut.FillMsrLineByContractLine(sut, contractLine);

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractLineId, Is.EqualTo(1));
            Assert.That(sut.SourceId, Is.EqualTo(2));
            Assert.That(sut.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(sut.ItemName, Is.EqualTo("Item de teste"));
            Assert.That(sut.Quantity, Is.EqualTo(3));
            Assert.That(sut.PriceUnit, Is.EqualTo(4));
            Assert.That(sut.QuantityBalance, Is.EqualTo(5));
            Assert.That(sut.LineTotalBalance, Is.EqualTo(6));
            Assert.That(sut.Guarantee, Is.EqualTo(7));
            Assert.That(sut.LineTotal, Is.EqualTo(8));
            Assert.That(sut.UnitMeasureId, Is.EqualTo("UN"));
            Assert.That(sut.MeasurementByEnum, Is.EqualTo(MeasurementByEnum.ByQuantity));
            Assert.That(sut.TaxRate, Is.EqualTo(9));
            Assert.That(sut.UsageId, Is.EqualTo(10));
            Assert.That(sut.Notes, Is.EqualTo("Observação"));
            Assert.That(sut.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Installment));
            Assert.That(sut.DueDate, Is.EqualTo(vencimento));
            // The integer LineProcessType of 1 on the contract line must come out as
            // LineProcessTypeEnum.PriceGuarantee on the measurement line.
            Assert.That(sut.LineProcessTypeEnum, Is.EqualTo(LineProcessTypeEnum.PriceGuarantee));
            Assert.That(sut.WhsCode, Is.EqualTo("01"));
            Assert.That(sut.PrjCode, Is.EqualTo("PRJ01"));
            Assert.That(sut.CalculationTypeEnum, Is.EqualTo(CalculationTypeEnum.Expression));
            Assert.That(sut.GuaranteedMinimumTypeEnum, Is.EqualTo(GuaranteedMinimumTypeEnum.MinimumValue));
        });
    }

    [Test]
    public void FillMsrLineOcrCode_DeveUsarCentrosDeCustoDaLinha_QuandoLinhaDoContratoTiverCentrosDeCusto()
    {
        // Arrange
        var contract = new ContractOne.Domain.Contracts.Contract
        {
            OcrCode = "C1",
            OcrCode2 = "C2",
            OcrCode3 = "C3",
            OcrCode4 = "C4",
            OcrCode5 = "C5"
        };
        // All five line codes are set, so each of them must take precedence over the contract's
        // code in the same position.
        var contractLine = new ContractLine
        {
            OcrCode = "L1",
            OcrCode2 = "L2",
            OcrCode3 = "L3",
            OcrCode4 = "L4",
            OcrCode5 = "L5"
        };
        var sut = new MeasurementLine();

        // Act
        _sut.FillMsrLineOcrCode(sut, contract, contractLine);

        // Assert
        Assert.That(
            new[] { sut.OcrCode, sut.OcrCode2, sut.OcrCode3, sut.OcrCode4, sut.OcrCode5 },
            Is.EqualTo(new[] { "L1", "L2", "L3", "L4", "L5" }));
    }

    /// <summary>
    /// Null, empty and whitespace-only line codes all count as absent. Each then falls back to the
    /// contract's code in the same position: OcrCode to OcrCode, OcrCode2 to OcrCode2, and so on.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void FillMsrLineOcrCode_DeveUsarCentrosDeCustoDoContrato_QuandoLinhaDoContratoNaoTiverCentrosDeCusto(
        string centroDeCustoDaLinha)
    {
        // Arrange
        var contract = new ContractOne.Domain.Contracts.Contract
        {
            OcrCode = "C1",
            OcrCode2 = "C2",
            OcrCode3 = "C3",
            OcrCode4 = "C4",
            OcrCode5 = "C5"
        };
        var contractLine = new ContractLine
        {
            OcrCode = centroDeCustoDaLinha,
            OcrCode2 = centroDeCustoDaLinha,
            OcrCode3 = centroDeCustoDaLinha,
            OcrCode4 = centroDeCustoDaLinha,
            OcrCode5 = centroDeCustoDaLinha
        };
        var sut = new MeasurementLine();

        // Act
        _sut.FillMsrLineOcrCode(sut, contract, contractLine);

        // Assert
        Assert.That(
            new[] { sut.OcrCode, sut.OcrCode2, sut.OcrCode3, sut.OcrCode4, sut.OcrCode5 },
            Is.EqualTo(new[] { "C1", "C2", "C3", "C4", "C5" }));
    }

    [Test]
    public void AddDiscountInMeasurement_DeveCalcularDescontoSobreValorMedido_QuandoPercentualForPositivo()
    {
        // Arrange
        var sut = new MeasurementLine { MeasurementValue = 200 };

        // Act
        _sut.AddDiscountInMeasurement(sut, 10);

        // Assert
        Assert.Multiple(() =>
        {
            // Ten percent of the measured 200 gives a discount of 20, and UseDiscountLine marks
            // the line as carrying that discount.
            Assert.That(sut.Discount, Is.EqualTo(20));
            Assert.That(sut.UseDiscountLine, Is.True);
        });
    }

    /// <summary>
    /// A percentage of zero or below leaves the discount at zero and the flag off. The -5 case
    /// checks that a negative percentage does not yield a negative discount.
    /// </summary>
    [TestCase(0)]
    [TestCase(-5)]
    public void AddDiscountInMeasurement_NaoDeveAplicarDesconto_QuandoPercentualForZeroOuNegativo(decimal percentual)
    {
        // Arrange
        var sut = new MeasurementLine { MeasurementValue = 200 };

        // Act
        _sut.AddDiscountInMeasurement(sut, percentual);

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Discount, Is.EqualTo(decimal.Zero));
            Assert.That(sut.UseDiscountLine, Is.False);
        });
    }

    [Test]
    public void SetGrossUpFields_DevePreencherCamposEAcrescentarValorDoGrossUp_QuandoCalculoUsarGrossUp()
    {
        // Arrange
        var calculationProcess = CriaProcessoDeCalculo(10, 11.11m);
        var sut = new MeasurementLine { MeasurementValue = 100 };

        // Act
        _sut.SetGrossUpFields(sut, calculationProcess);

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.UseGrossUp, Is.True);
            Assert.That(sut.MsrValueBeforeGrossUp, Is.EqualTo(100));
            Assert.That(sut.GrossUpPercent, Is.EqualTo(10));
            Assert.That(sut.GrossUpValue, Is.EqualTo(11.11m));
            // The gross-up value is added to the measured value: 100 plus 11.11 gives 111.11.
            // MsrValueBeforeGrossUp keeps the original 100, and the percent and value are copied
            // from the calculation.
            Assert.That(sut.MeasurementValue, Is.EqualTo(111.11m));
        });
    }

    [Test]
    public void SetGrossUpFields_DeveApenasDesmarcarGrossUp_QuandoCalculoNaoUsarGrossUp()
    {
        // Arrange
        var calculationProcess = CriaProcessoDeCalculo(decimal.Zero, decimal.Zero);
        var sut = new MeasurementLine
        {
            MeasurementValue = 100,
            UseGrossUp = true
        };

        // Act
        _sut.SetGrossUpFields(sut, calculationProcess);

        // Assert
        Assert.Multiple(() =>
        {
            // With zero percent and zero value, the earlier UseGrossUp of true is cleared. The
            // gross-up fields stay zero and the measured 100 is left untouched, so nothing is
            // added.
            Assert.That(sut.UseGrossUp, Is.False);
            Assert.That(sut.MsrValueBeforeGrossUp, Is.EqualTo(decimal.Zero));
            Assert.That(sut.GrossUpPercent, Is.EqualTo(decimal.Zero));
            Assert.That(sut.GrossUpValue, Is.EqualTo(decimal.Zero));
            Assert.That(sut.MeasurementValue, Is.EqualTo(100));
        });
    }

    [Test]
    public void SetReferenceInitialAndFinal_DeveGravarSomenteAData_QuandoDatasForemInformadas()
    {
        // Arrange
        var sut = new MeasurementLine();

        // Act
        _sut.SetReferenceInitialAndFinal(
            sut,
            new DateTime(2026, 9, 1, 14, 30, 0),
            new DateTime(2026, 9, 30, 23, 59, 59));

        // Assert
        Assert.Multiple(() =>
        {
            // The time of day is dropped: 14:30 and 23:59:59 both become midnight of their own
            // dates.
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(new DateTime(2026, 9, 1)));
            Assert.That(sut.ReferenceDateFinal, Is.EqualTo(new DateTime(2026, 9, 30)));
        });
    }

    [Test]
    public void SetReferenceInitialAndFinal_DeveManterDatasAtuais_QuandoDatasForemNulas()
    {
        // Arrange
        var referenciaInicial = new DateTime(2026, 8, 1);
        var referenciaFinal = new DateTime(2026, 8, 31);
        var sut = new MeasurementLine
        {
            ReferenceDateInitial = referenciaInicial,
            ReferenceDateFinal = referenciaFinal
        };

        // Act
        _sut.SetReferenceInitialAndFinal(sut, null, null);

        // Assert
        Assert.Multiple(() =>
        {
            // Null arguments keep the dates already on the line rather than clearing them.
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(referenciaInicial));
            Assert.That(sut.ReferenceDateFinal, Is.EqualTo(referenciaFinal));
        });
    }

    [Test]
    public void SetReferenceInitialAndFinal_DeveIgnorarDatas_QuandoForemDataMinima()
    {
        // Arrange
        var sut = new MeasurementLine();

        // Act
        _sut.SetReferenceInitialAndFinal(sut, DateTime.MinValue, DateTime.MinValue);

        // Assert
        Assert.Multiple(() =>
        {
            // DateTime.MinValue counts as a missing date, so an empty line keeps both reference
            // dates null.
            Assert.That(sut.ReferenceDateInitial, Is.Null);
            Assert.That(sut.ReferenceDateFinal, Is.Null);
        });
    }

    [Test]
    public void SetReferenceInitialAndFinal_DeveGravarApenasDataInicial_QuandoDataFinalForNula()
    {
        // Arrange
        var sut = new MeasurementLine();

        // Act
        _sut.SetReferenceInitialAndFinal(sut, new DateTime(2026, 9, 1), null);

        // Assert
        Assert.Multiple(() =>
        {
            // Each date is handled on its own: the initial date is stored even though the final
            // one is null.
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(new DateTime(2026, 9, 1)));
            Assert.That(sut.ReferenceDateFinal, Is.Null);
        });
    }

    /// <summary>
    /// The total must come straight from the repository for the given measurement id, with no
    /// further arithmetic.
    /// </summary>
    [Test]
    public void GetTotalToNotDeduceFromMsrLines_DeveRetornarTotalDoRepositorio_QuandoMedicaoForInformada()
    {
        // Arrange
        _measurementLineRepositoryMock
            .Setup(r => r.GetTotalToNotDeduceFromMsrLines(4))
            .Returns(321.5m);

        // Act
        var result = _sut.GetTotalToNotDeduceFromMsrLines(4);

        // Assert
        Assert.That(result, Is.EqualTo(321.5m));
    }

    [Test]
    public void IsNecessaryReadjustToPriceGuarantee_DeveRetornarFalsoSemConsultarSaldo_QuandoLinhaNaoForPrecoGarantido()
    {
        // Arrange
        var line = new MeasurementLine
        {
            LineProcessTypeEnum = LineProcessTypeEnum.None,
            MeasurementValue = 100,
            ContractLineId = 8
        };

        // Act
        var result = _sut.IsNecessaryReadjustToPriceGuarantee(line);

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.False);
            // A line not marked PriceGuarantee must return false before any balance lookup, so
            // GetContractLineQuantityBalance is never called.
            _contractLineServiceMock.Verify(s => s.GetContractLineQuantityBalance(It.IsAny<int>()), Times.Never);
        });
    }

    /// <summary>
    /// A measured 10.5 against a balance of 10 exceeds the balance, so the price guarantee needs a
    /// readjustment.
    /// </summary>
    [Test]
    public void IsNecessaryReadjustToPriceGuarantee_DeveRetornarVerdadeiro_QuandoValorMedidoUltrapassarSaldoDeQuantidade()
    {
        // Arrange
        var line = new MeasurementLine
        {
            LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee,
            MeasurementValue = 10.5m,
            ContractLineId = 8
        };
        _contractLineServiceMock
            .Setup(s => s.GetContractLineQuantityBalance(8))
            .Returns(10);

        // Act
        var result = _sut.IsNecessaryReadjustToPriceGuarantee(line);

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// A value equal to the balance (10) or below it (9.5) still counts as sufficient. Only a
    /// strictly larger value returns true.
    /// </summary>
    [TestCase(10)]
    [TestCase(9.5)]
    public void IsNecessaryReadjustToPriceGuarantee_DeveRetornarFalso_QuandoSaldoDeQuantidadeForSuficiente(
        decimal valorMedido)
    {
        // Arrange
        var line = new MeasurementLine
        {
            LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee,
            MeasurementValue = valorMedido,
            ContractLineId = 8
        };
        _contractLineServiceMock
            .Setup(s => s.GetContractLineQuantityBalance(8))
            .Returns(10);

        // Act
        var result = _sut.IsNecessaryReadjustToPriceGuarantee(line);

        // Assert
        Assert.That(result, Is.False);
    }

    [Test]
    public void GetUserFieldsWithValue_DeveConsultarCamposDaLinhaDaMedicao_QuandoLinhaForInformada()
    {
        // Arrange
        var campos = new List<UserFieldD> { new UserFieldD() };
        // Filled by the mock's callback with builder.Build(), so the test can inspect what the
        // service asked for, not just the list it got back.
        UserFieldDWithValueParams parametros = null;
        _userFieldDServiceMock
            .Setup(s => s.GetUserFieldsWithValue(It.IsAny<IUserFieldDWithValueParamsBuilder>(), eYesNo.Yes))
            .Callback<IUserFieldDWithValueParamsBuilder, eYesNo>((builder, _) => { parametros = builder.Build(); })
            .Returns(campos);

        // Act
        var result = _sut.GetUserFieldsWithValue(15, eYesNo.Yes);

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.SameAs(campos));
            // The query must key on the Id field with the value 15, at the measurement place and
            // at line level.
            Assert.That(parametros.KeyFieldName, Is.EqualTo("Id"));
            Assert.That(parametros.KeyValue, Is.EqualTo(15));
            Assert.That(parametros.Place, Is.EqualTo(ApprovalPlaceEnum.Measurement));
            Assert.That(parametros.LineType, Is.EqualTo(UserFieldDocumentLineTypeEnum.Line));
        });
    }

    [Test]
    public void FillUserFieldsTemp_DeveSubstituirCamposDoUsuario_QuandoServicoRetornarCampos()
    {
        // Arrange
        var linha = new MeasurementLine { Id = 21 };
        // A pre-existing entry shows that the list is replaced rather than appended to. Afterwards
        // it must hold exactly the two returned fields.
        linha.UserFieldsTemp.Add(new UserFieldD());
        var campos = new List<UserFieldD>
        {
            new UserFieldD(),
            new UserFieldD()
        };
        _userFieldDServiceMock
            .Setup(s => s.GetUserFieldsWithValue(It.IsAny<IUserFieldDWithValueParamsBuilder>(), eYesNo.No))
            .Returns(campos);

        // Act
        _sut.FillUserFieldsTemp(linha, eYesNo.No);

        // Assert
        Assert.That(linha.UserFieldsTemp, Is.EqualTo(campos));
    }

    [Test]
    public void FillUserFieldsTemp_DeveLimparCamposDoUsuario_QuandoServicoNaoRetornarCampos()
    {
        // Arrange
        var linha = new MeasurementLine { Id = 21 };
        linha.UserFieldsTemp.Add(new UserFieldD());
        // Any flag value is accepted here, so only the empty result matters: the earlier entry
        // must be removed, leaving the list empty.
        _userFieldDServiceMock
            .Setup(s => s.GetUserFieldsWithValue(It.IsAny<IUserFieldDWithValueParamsBuilder>(), It.IsAny<eYesNo>()))
            .Returns(new List<UserFieldD>());

        // Act
        _sut.FillUserFieldsTemp(linha, eYesNo.Yes);

        // Assert
        Assert.That(linha.UserFieldsTemp, Is.Empty);
    }
}

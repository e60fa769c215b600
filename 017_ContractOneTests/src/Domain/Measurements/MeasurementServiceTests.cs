/*
 * Unit tests for MeasurementService, run with NUnit and Moq. Each of the service's eight
 * collaborators is replaced by a mock, and a fresh service is built before every test. Most tests
 * set what a mock returns, call one service method, and then check the return value, the changed
 * measurement or contract, or which collaborator calls were made. The tests cover plain lookups
 * passed through from the repository and values the service computes, such as sequence numbers,
 * summed totals and contract balances. They also cover when CorrectBeforeAdd and
 * UpdateApprovedMeasurement throw, how balances are deducted, which user-field overload is chosen,
 * and how temporary lists are cleared and refilled.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.DTOs;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using MeasurementLineSourceEnum = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSourceEnum;
using Moq;

namespace ContractOne.Tests.Domain.Measurements
{
    /// <summary>
    /// Each test body follows the same three steps: set up the mocks, make a single call on _sut,
    /// then assert or verify.
    /// </summary>
    [TestFixture]
    public class MeasurementServiceTests
    {
        /// <summary>
        /// These mocks use Moq's default loose behaviour. A call with no matching Setup returns a
        /// default value instead of throwing, so a test only sets up the calls that affect its
        /// outcome.
        /// </summary>
        private Mock<IMeasurementRepository> _measurementRepositoryMock;
        private Mock<IMeasurementValidationService> _measurementValidationServiceMock;
        private Mock<IContractService> _contractServiceMock;
        private Mock<IContractLineService> _contractLineServiceMock;
        private Mock<IMeasurementLineService> _measurementLineServiceMock;
        private Mock<IContractLineBalanceService> _contractLineBalanceServiceMock;
        private Mock<IContractDiscountLineBalanceService> _contractDiscountLineBalanceServiceMock;
        private Mock<IUserFieldDService> _userFieldDServiceMock;
        /// <summary>
        /// The service under test. It is built only from the .Object instances of the mocks above,
        /// so every dependency it uses can be controlled from the test.
        /// </summary>
        private MeasurementService _sut;

        /// <summary>
        /// NUnit runs this before every test. Each test therefore starts with new mocks, and setups
        /// or recorded calls from one test can never satisfy a Verify in another.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _measurementRepositoryMock = new Mock<IMeasurementRepository>();
            _measurementValidationServiceMock = new Mock<IMeasurementValidationService>();
            _contractServiceMock = new Mock<IContractService>();
            _contractLineServiceMock = new Mock<IContractLineService>();
            _measurementLineServiceMock = new Mock<IMeasurementLineService>();
            _contractLineBalanceServiceMock = new Mock<IContractLineBalanceService>();
            _contractDiscountLineBalanceServiceMock = new Mock<IContractDiscountLineBalanceService>();
            _userFieldDServiceMock = new Mock<IUserFieldDService>();

            // The arguments must follow the order of the MeasurementService constructor
            // parameters. Moving any of them changes which mock the service receives for that
            // dependency.
            _sut = new MeasurementService(
                _measurementRepositoryMock.Object,
                _measurementValidationServiceMock.Object,
                _contractServiceMock.Object,
                _contractLineServiceMock.Object,
                _measurementLineServiceMock.Object,
                _contractLineBalanceServiceMock.Object,
                _contractDiscountLineBalanceServiceMock.Object,
                _userFieldDServiceMock.Object);
        }

        #region Tests raiz do serviço

        [Test]
        public void Get_DeveRetornarDoRepository()
        {
            var expected = new Measurement { Id = 1 };
            // The mock returns this exact instance, so the assertion checks that the service hands
            // back the repository's object without changing it.
            _measurementRepositoryMock.Setup(r => r.Get(1)).Returns(expected);

            var result = _sut.Get(1);
            Assert.That(result, Is.EqualTo(expected));
        }

        [Test]
        public void GetAll_DeveRetornarDoRepository()
        {
            var expected = new List<Measurement> { new Measurement { Id = 1 } };
            _measurementRepositoryMock.Setup(r => r.GetAll()).Returns(expected);

            var result = _sut.GetAll();
            // Is.EquivalentTo compares the elements and ignores their order, so only the contents
            // of the list are checked.
            Assert.That(result, Is.EquivalentTo(expected));
        }

        [Test]
        public void GetByContractId_DeveRetornarDoRepository()
        {
            var expected = new List<Measurement> { new Measurement { Id = 1, ContractId = 10 } };
            _measurementRepositoryMock.Setup(r => r.GetByContractId(10)).Returns(expected);

            var result = _sut.GetByContractId(10);
            Assert.That(result, Is.EquivalentTo(expected));
        }

        [Test]
        public void IsGuaranteedCalculation_DeveRetornarDoRepository()
        {
            _measurementRepositoryMock.Setup(r => r.IsGuaranteedCalculation(10)).Returns(true);

            var result = _sut.IsGuaranteedCalculation(10);
            Assert.That(result, Is.True);
        }

        [Test]
        public void IsMeasurementStatus_ComStatusIgualAoDoBanco_DeveRetornarTrue()
        {
            // The repository gives the status as an int, so the test casts the enum. The service
            // must compare that int with the enum value it is given.
            _measurementRepositoryMock.Setup(r => r.GetStatus(1)).Returns((int)MeasurementStatusEnum.PaymentProvisioned);

            var result = _sut.IsMeasurementStatus(1, MeasurementStatusEnum.PaymentProvisioned);
            Assert.That(result, Is.True);
        }

        [Test]
        public void IsMeasurementStatus_ComStatusDiferenteDoBanco_DeveRetornarFalse()
        {
            // The stored status is Approved but the query asks for PaymentProvisioned, so the
            // result should be false.
            _measurementRepositoryMock.Setup(r => r.GetStatus(1)).Returns((int)MeasurementStatusEnum.Approved);

            var result = _sut.IsMeasurementStatus(1, MeasurementStatusEnum.PaymentProvisioned);
            Assert.That(result, Is.False);
        }

        [Test]
        public void Update_DeveChamarRepositoryUpdate()
        {
            var measurement = new Measurement { Id = 1 };

            _sut.Update(measurement);

            // Verify with Times.Once fails if the service calls Update on the repository zero
            // times or more than once for this measurement.
            _measurementRepositoryMock.Verify(r => r.Update(measurement), Times.Once);
        }

        [Test]
        public void SetSequenceNumber_DeveDefinirProximoNumeroDeSequencia()
        {
            var measurement = new Measurement { ContractId = 10 };
            // The largest existing sequence for contract 10 is 5, so the next measurement should
            // get 5 + 1 = 6.
            _measurementRepositoryMock.Setup(r => r.GetLongestSequence(10)).Returns(5);

            _sut.SetSequenceNumber(measurement);

            Assert.That(measurement.SequenceNumber, Is.EqualTo(6));
        }

        [Test]
        public void SetSequenceNumber_SemMedicoesAnteriores_DeveDefinirComoUm()
        {
            var measurement = new Measurement { ContractId = 10 };
            // When the repository reports 0, meaning no earlier measurements, the same +1 rule
            // gives the first measurement the number 1.
            _measurementRepositoryMock.Setup(r => r.GetLongestSequence(10)).Returns(0);

            _sut.SetSequenceNumber(measurement);

            Assert.That(measurement.SequenceNumber, Is.EqualTo(1));
        }

        [Test]
        public void FillMeasurementByContractHeaderInfo_DeveCopiarCamposDoContrato()
        {
            // Each header field gets a distinct value here, so the assertions below would catch a
            // field that is copied from the wrong source or not copied at all.
            var contract = new Contract
            {
                Id = 10,
                CardCode = "C001",
                CardName = "Cliente Teste",
                CompanyId = 2,
                Currency = "BRL",
                GroupNum = 3,
                PaymentMethod = "Boleto",
                ContractTypeEnum = ContractTypeEnum.Customer
            };

            var measurement = new Measurement();

            _sut.FillMeasurementByContractHeaderInfo(measurement, contract);

            Assert.That(measurement.ContractId, Is.EqualTo(contract.Id));
            Assert.That(measurement.CardCode, Is.EqualTo(contract.CardCode));
            Assert.That(measurement.CardName, Is.EqualTo(contract.CardName));
            Assert.That(measurement.CompanyId, Is.EqualTo(contract.CompanyId));
            Assert.That(measurement.Currency, Is.EqualTo(contract.Currency));
            Assert.That(measurement.GroupNum, Is.EqualTo(contract.GroupNum));
            Assert.That(measurement.PaymentMethod, Is.EqualTo(contract.PaymentMethod));
            Assert.That(measurement.ContractTypeEnum, Is.EqualTo(contract.ContractTypeEnum));
        }

        [Test]
        public void SetReferenceInitialAndFinal_ComDatasValidas_DeveDefinirAsDatas()
        {
            var measurement = new Measurement();
            // Both input dates carry a time of day (10:00 and 15:00). The assertions expect only
            // the date part, so the service must remove the time when it stores them.
            var initial = new DateTime(2026, 7, 1, 10, 0, 0);
            var final = new DateTime(2026, 7, 31, 15, 0, 0);

            _sut.SetReferenceInitialAndFinal(measurement, initial, final);

            Assert.That(measurement.ReferenceDateInitial, Is.EqualTo(initial.Date));
            Assert.That(measurement.ReferenceDateFinal, Is.EqualTo(final.Date));
        }

        [Test]
        public void SetReferenceInitialAndFinal_ComDatasNulas_NaoDeveDefinirAsDatas()
        {
            var measurement = new Measurement();

            // When null is passed for both dates, the reference dates must stay unset instead of
            // taking a default date.
            _sut.SetReferenceInitialAndFinal(measurement, null, null);

            Assert.That(measurement.ReferenceDateInitial, Is.Null);
            Assert.That(measurement.ReferenceDateFinal, Is.Null);
        }

        [Test]
        public void GetMeasurementDocTotalsByContractId_DeveRetornarDoRepository()
        {
            var expected = new List<MeasurementDocTotalDTO> { new MeasurementDocTotalDTO { Id = 1, DocTotal = 100m } };
            _measurementRepositoryMock.Setup(r => r.GetMeasurementDocTotalsByContractId(10)).Returns(expected);

            var result = _sut.GetMeasurementDocTotalsByContractId(10);
            Assert.That(result, Is.EquivalentTo(expected));
        }

        [Test]
        public void GetSumMeasurementedBy_DeveSomarDocTotalDescontandoOTotalNaoDeduzido()
        {
            // There are two measurements on the contract, with document totals of 100 and 200,
            // which add up to 300.
            var docTotals = new List<MeasurementDocTotalDTO>
            {
                new MeasurementDocTotalDTO { Id = 1, DocTotal = 100m },
                new MeasurementDocTotalDTO { Id = 2, DocTotal = 200m },
            };

            // The service is expected to pass each DTO's Id to GetTotalToNotDeduceFromMsrLines and
            // subtract every result from the total. Here only measurement 1 has an amount to
            // exclude.
            _measurementRepositoryMock.Setup(r => r.GetMeasurementDocTotalsByContractId(10)).Returns(docTotals);
            _measurementLineServiceMock.Setup(s => s.GetTotalToNotDeduceFromMsrLines(1)).Returns(10m);
            _measurementLineServiceMock.Setup(s => s.GetTotalToNotDeduceFromMsrLines(2)).Returns(0m);

            // Soma = 300 - 10 = 290
            var result = _sut.GetSumMeasurementedBy(10);
            Assert.That(result, Is.EqualTo(290m));
        }

        [Test]
        public void GetSumMeasurementedBy_SemMedicoes_DeveRetornarZero()
        {
            // With an empty list, no line-service setup is needed, and the sum must come out as 0
            // instead of throwing.
            _measurementRepositoryMock.Setup(r => r.GetMeasurementDocTotalsByContractId(10))
                .Returns(new List<MeasurementDocTotalDTO>());

            var result = _sut.GetSumMeasurementedBy(10);
            Assert.That(result, Is.EqualTo(0m));
        }

        [Test]
        public void IsNecessaryReadjustToPriceGuarantee_QuandoAlgumaLinhaPrecisaDeAjuste_DeveRetornarTrue()
        {
            var line1 = new MeasurementLine();
            var line2 = new MeasurementLine();
            var lines = new List<MeasurementLine> { line1, line2 };

            // The first line reports false and the second reports true. The expected true result
            // shows that one line needing a readjustment is enough, so the check works as an
            // "any".
            _measurementLineServiceMock.Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line1)).Returns(false);
            _measurementLineServiceMock.Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line2)).Returns(true);

            var result = _sut.IsNecessaryReadjustToPriceGuarantee(lines);
            Assert.That(result, Is.True);
        }

        [Test]
        public void IsNecessaryReadjustToPriceGuarantee_QuandoNenhumaLinhaPrecisaDeAjuste_DeveRetornarFalse()
        {
            var line1 = new MeasurementLine();
            var lines = new List<MeasurementLine> { line1 };

            // With one line that reports false, the result is false. An empty list is not tested
            // here.
            _measurementLineServiceMock.Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line1)).Returns(false);

            var result = _sut.IsNecessaryReadjustToPriceGuarantee(lines);
            Assert.That(result, Is.False);
        }

        [Test]
        public void CorrectBeforeAdd_ComLinhaSemValorMedicaoENaoGarantidaPorCalculo_DeveGerarExcecao()
        {
            // A line billed by measurement with a MeasurementTotal of zero is the case that
            // CorrectBeforeAdd should reject.
            var line = new MeasurementLine
            {
                MeasurementTotal = 0m,
                BillingTypeEnum = BillingTypeEnum.Measurement,
            };

            var measurement = new Measurement
            {
                ContractId = 10,
                Lines = new List<MeasurementLine> { line },
            };

            // ValueToConsiderLowOfDecimalBalance is zero, so this setting does not let a small
            // remaining balance affect the result.
            var setting = new Setting { ValueToConsiderLowOfDecimalBalance = 0m };

            // The contract is not guaranteed by calculation, so that exemption does not apply and
            // the zero line should be rejected.
            _measurementRepositoryMock.Setup(r => r.IsGuaranteedCalculation(10)).Returns(false);

            // NUnit's Assert.Throws needs the exact exception type. This test passes only if the
            // service throws System.Exception itself, not a subclass of it.
            Assert.Throws<Exception>(() => _sut.CorrectBeforeAdd(measurement, setting));
        }

        [Test]
        public void CorrectBeforeAdd_ComLinhaSemValorMedicaoMasCalculoPorRelatorioDeVenda_NaoDeveGerarExcecao()
        {
            // Quando a linha e o contrato são por relatório de venda, a medição deve ser sempre permitida.
            var line = new MeasurementLine
            {
                MeasurementTotal = 0m,
                BillingTypeEnum = BillingTypeEnum.Calculation,
                CalculationTypeEnum = CalculationTypeEnum.Report,
            };

            var measurement = new Measurement
            {
                ContractId = 10,
                Lines = new List<MeasurementLine> { line },
            };

            var setting = new Setting { ValueToConsiderLowOfDecimalBalance = 0m };

            _measurementRepositoryMock.Setup(r => r.IsGuaranteedCalculation(10)).Returns(false);

            Assert.DoesNotThrow(() => _sut.CorrectBeforeAdd(measurement, setting));
        }

        [Test]
        public void CorrectBeforeAdd_ComContratoGarantidoPorCalculo_NaoDeveGerarExcecaoMesmoComLinhaZerada()
        {
            var line = new MeasurementLine
            {
                MeasurementTotal = 0m,
                BillingTypeEnum = BillingTypeEnum.Measurement,
            };

            var measurement = new Measurement
            {
                ContractId = 10,
                Lines = new List<MeasurementLine> { line },
            };

            var setting = new Setting { ValueToConsiderLowOfDecimalBalance = 0m };

            // Here the line matches the one in the failing test exactly. Only the contract's
            // guaranteed-by-calculation flag is different, and that flag alone is expected to
            // allow the zero line.
            _measurementRepositoryMock.Setup(r => r.IsGuaranteedCalculation(10)).Returns(true);

            Assert.DoesNotThrow(() => _sut.CorrectBeforeAdd(measurement, setting));
        }

        [Test]
        public void DeuctedBalanceContractLine_DeveDeduzirLinhaValida()
        {
            // A line with measurement billing whose source is the contract line is the case the
            // service must deduct from the contract line balance.
            var line = new MeasurementLine
            {
                BillingTypeEnum = BillingTypeEnum.Measurement,
                MeasurementLineSourceEnum = MeasurementLineSourceEnum.ContractLine,
            };

            var measurement = new Measurement { Lines = new List<MeasurementLine> { line } };

            var contract = new Contract { ContractTypeEnum = ContractTypeEnum.Customer };
            var setting = new Setting();
            // The timestamp is taken once and kept, so the Verify below can match the same
            // DateTime value that the service received.
            var serverDate = DateTime.Now;

            _sut.DeuctedBalanceContractLine(measurement, setting, contract, serverDate);

            // The balance check and the deduction are each expected exactly once for the line and
            // with the same setting and contract objects. The call order between them is not
            // checked here.
            _contractLineBalanceServiceMock.Verify(
                s => s.CheckifExistsEnoughBalance(line, setting), Times.Once);

            _contractLineBalanceServiceMock.Verify(
                s => s.Deducted(line, contract, serverDate), Times.Once);
        }

        [Test]
        public void DeuctedBalanceContractLine_ContratoFornecedor_DeveVerificarFechamentoDoContrato()
        {
            // Contrato de fornecedor, sem linhas a deduzir — apenas valida a chamada final.
            var measurement = new Measurement { Lines = new List<MeasurementLine>() };
            var contract = new Contract { ContractTypeEnum = ContractTypeEnum.Provider };
            var setting = new Setting();

            _sut.DeuctedBalanceContractLine(measurement, setting, contract, DateTime.Now);

            _contractServiceMock.Verify(
                s => s.CloseContractIfAmountFinalized(contract, setting), Times.Once);
        }

        [Test]
        public void UpdateMeasurmentTotal_DeveAtualizarTotaisDoContratoEChamarUpdate()
        {
            var contract = new Contract { Id = 10 };

            // With an AmountIn of 500 and an AmountOut of 100, the expected contract balance of
            // 400 matches in minus out.
            var balances = new List<ContractLineBalance>
            {
                new ContractLineBalance { AmountIn = 500m, AmountOut = 100m },
            };

            _contractLineBalanceServiceMock
                .Setup(s => s.GetContracLineBalances(10))
                .Returns(balances);

            _contractLineServiceMock
                .Setup(s => s.GetInicialBalanceSumFromLines(10))
                .Returns(50m);

            _measurementRepositoryMock
                .Setup(r => r.GetMeasurementDocTotalsByContractId(10))
                .Returns(new List<MeasurementDocTotalDTO> { new MeasurementDocTotalDTO { Id = 1, DocTotal = 200m } });

            _measurementLineServiceMock
                .Setup(s => s.GetTotalToNotDeduceFromMsrLines(1))
                .Returns(0m);

            _sut.UpdateMeasurmentTotal(contract);

            // The expected 250 matches the summed document total of 200 (200 minus 0 not deducted)
            // plus the initial balance sum of 50 from the contract lines.
            Assert.That(contract.MeasurementTotal, Is.EqualTo(250m));

            Assert.That(contract.Balance, Is.EqualTo(400m));

            // After the totals are set on the contract, the service must save it through the
            // contract service exactly once.
            _contractServiceMock.Verify(s => s.Update(contract), Times.Once);
        }

        [Test]
        public void CheckThatMeasurementPendingApprovalOrCorrectionOrApproved_DeveRetornarDoRepository()
        {
            _measurementRepositoryMock.Setup(r => r.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(10)).Returns(true);

            Assert.That(_sut.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(10), Is.True);
        }

        [Test]
        public void HasMsrBillingAllowedWithAllowBillingByC1_DeveRetornarDoRepository()
        {
            _measurementRepositoryMock.Setup(r => r.HasMsrBillingAllowedWithAllowBillingByC1(10)).Returns(true);

            Assert.That(_sut.HasMsrBillingAllowedWithAllowBillingByC1(10), Is.True);
        }

        [Test]
        public void GetMeasurementsByIds_DeveRetornarDoRepository()
        {
            var ids = new List<int> { 1, 2 };
            var expected = new List<Measurement> { new Measurement { Id = 1 }, new Measurement { Id = 2 } };

            // The setup matches on this list instance, so the service must pass its ids argument
            // straight through for the mock to return the expected list.
            _measurementRepositoryMock.Setup(r => r.GetMeasurementsByIds(ids)).Returns(expected);

            var result = _sut.GetMeasurementsByIds(ids);
            Assert.That(result, Is.EquivalentTo(expected));
        }

        [Test]
        public void UpdateApprovedMeasurement_ComLinhaAfetada_NaoDeveGerarExcecao()
        {
            var measurement = new Measurement { Id = 1, StatusEnum = MeasurementStatusEnum.PaymentProvisioned };

            // The filter expression is matched with It.IsAny, so only the status argument and the
            // returned count matter. The count is the number of records the repository updated.
            _measurementRepositoryMock
                .Setup(r => r.UpdateStatusByFilter(It.IsAny<System.Linq.Expressions.Expression<Func<Measurement, bool>>>(), measurement.StatusEnum))
                .Returns(1);

            Assert.DoesNotThrow(() => _sut.UpdateApprovedMeasurement(measurement));
        }

        [Test]
        public void UpdateApprovedMeasurement_SemLinhaAfetada_DeveGerarExcecao()
        {
            var measurement = new Measurement { Id = 1, StatusEnum = MeasurementStatusEnum.PaymentProvisioned };

            _measurementRepositoryMock
                .Setup(r => r.UpdateStatusByFilter(It.IsAny<System.Linq.Expressions.Expression<Func<Measurement, bool>>>(), measurement.StatusEnum))
                .Returns(0);

            Assert.Throws<MeasurementIsNotApprovedException>(() => _sut.UpdateApprovedMeasurement(measurement));
        }

        [Test]
        public void GetUserFieldsWithValueFromMeasurement_ComExistOnSapNone_DeveChamarOverloadSemFiltroDeSap()
        {
            var expected = new List<UserFieldD> { new UserFieldD() };

            // For None, only the overload that takes one argument is set up, so a correct call
            // returns the expected list.
            _userFieldDServiceMock
                .Setup(s => s.GetUserFieldsWithValue(It.IsAny<UserFieldDWithValueParams>()))
                .Returns(expected);

            var result = _sut.GetUserFieldsWithValueFromMeasurement(1, ContractOne.Common.Sbo.eYesNo.None);

            Assert.That(result, Is.EqualTo(expected));
            // This check makes sure None never reaches the overload that takes the extra bool,
            // whatever bool value would be passed.
            _userFieldDServiceMock.Verify(s => s.GetUserFieldsWithValue(It.IsAny<UserFieldDWithValueParams>(), It.IsAny<bool>()), Times.Never);
        }

        [Test]
        public void GetUserFieldsWithValueFromMeasurement_ComExistOnSapYes_DeveChamarOverloadComTrue()
        {
            var expected = new List<UserFieldD> { new UserFieldD() };

            _userFieldDServiceMock
                .Setup(s => s.GetUserFieldsWithValue(It.IsAny<UserFieldDWithValueParams>(), true))
                .Returns(expected);

            var result = _sut.GetUserFieldsWithValueFromMeasurement(1, ContractOne.Common.Sbo.eYesNo.Yes);

            Assert.That(result, Is.EqualTo(expected));
        }

        [Test]
        public void GetUserFieldsWithValueFromMeasurement_ComExistOnSapNo_DeveChamarOverloadComFalse()
        {
            var expected = new List<UserFieldD> { new UserFieldD() };

            _userFieldDServiceMock
                .Setup(s => s.GetUserFieldsWithValue(It.IsAny<UserFieldDWithValueParams>(), false))
                .Returns(expected);

            var result = _sut.GetUserFieldsWithValueFromMeasurement(1, ContractOne.Common.Sbo.eYesNo.No);

            Assert.That(result, Is.EqualTo(expected));
        }

        [Test]
        public void FillUserFieldsWithValueTempInMeasurement_DeveLimparEPreencherAListaTemporaria()
        {
            var measurement = new Measurement { Id = 1 };
            measurement.UserFieldsTemp.Add(new UserFieldD()); // item preexistente que deve ser limpo

            var userFields = new List<UserFieldD> { new UserFieldD(), new UserFieldD() };

            _userFieldDServiceMock
                .Setup(s => s.GetUserFieldsWithValue(It.IsAny<UserFieldDWithValueParams>()))
                .Returns(userFields);

            // With None, the service is expected to load the fields through the single-argument
            // overload and put them into UserFieldsTemp.
            _sut.FillUserFieldsWithValueTempInMeasurement(measurement, ContractOne.Common.Sbo.eYesNo.None);

            // EquivalentTo needs exactly these two items, so the item added earlier must have been
            // removed first. Otherwise the list would hold three.
            Assert.That(measurement.UserFieldsTemp, Is.EquivalentTo(userFields));
        }

        [Test]
        public void FillLines_DeveLimparEPreencherAsLinhasComAsDoRepository()
        {
            // The measurement starts with one stale line, so the check below can tell that the
            // lines were replaced rather than added to.
            var measurement = new Measurement
            {
                Id = 1,
                Lines = new List<MeasurementLine> { new MeasurementLine() },
            };

            var linesFromRepository = new List<MeasurementLine> { new MeasurementLine(), new MeasurementLine() };

            _measurementLineServiceMock
                .Setup(s => s.GetByMeasurementId(1))
                .Returns(linesFromRepository);

            _sut.FillLines(measurement);

            // The list must equal the two lines from the line service. If the original line were
            // kept, there would be three and the assertion would fail.
            Assert.That(measurement.Lines, Is.EquivalentTo(linesFromRepository));
        }

        [Test]
        public void AddAdditiveFromPriceGuarantee_QuandoNecessarioAjusteENaoDeduzValor_NaoDeveGerarExcecao()
        {
            var line = new MeasurementLine();
            var measurement = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                NotDeduceValue = false,
            };

            // The line reports that a readjustment is needed and NotDeduceValue is false. This
            // test only checks that no exception is thrown. It does not verify any additive being
            // created.
            _measurementLineServiceMock
                .Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line))
                .Returns(true);

            Assert.DoesNotThrow(() => _sut.AddAdditiveFromPriceGuarantee(measurement, MeasurementStatusEnum.Approved));
        }

        [Test]
        public void AddAdditiveFromPriceGuarantee_QuandoNaoNecessarioAjuste_NaoDeveGerarExcecao()
        {
            var line = new MeasurementLine();
            var measurement = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                NotDeduceValue = false,
            };

            // When no line needs a readjustment, the method must also finish without throwing.
            _measurementLineServiceMock
                .Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line))
                .Returns(false);

            Assert.DoesNotThrow(() => _sut.AddAdditiveFromPriceGuarantee(measurement, MeasurementStatusEnum.Approved));
        }

        [Test]
        public void AddAdditiveFromPriceGuarantee_QuandoNecessarioAjusteMasNotDeduceValue_NaoDeveGerarExcecao()
        {
            var line = new MeasurementLine();
            // Here NotDeduceValue is true while the line still needs a readjustment. As in the two
            // tests above, only the absence of an exception is checked.
            var measurement = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                NotDeduceValue = true,
            };

            _measurementLineServiceMock
                .Setup(s => s.IsNecessaryReadjustToPriceGuarantee(line))
                .Returns(true);

            Assert.DoesNotThrow(() => _sut.AddAdditiveFromPriceGuarantee(measurement, MeasurementStatusEnum.Approved));
        }

        #endregion
    }
}

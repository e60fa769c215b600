/*
 * Tests MeasurementValidationService, which is built around an IContractLineService mock that is
 * created again before each test. ValidateByContract is checked against two rules. First, a
 * measurement whose partner code differs from the contract's is rejected when the contract
 * disallows partner changes and is not a customer contract; either allowing changes or being a
 * customer contract lets it pass. Second, a measurement added after the contract's conclusion date
 * raises UnableToRegisterNewMeasurementException. ValidDocumentDocument is checked against an
 * end-of-contract rule: for a provider contract whose DocTotal equals the contract lines sum
 * returned by the mock, a document flagged NeedAttachInTheLastMeasurement must have an attachment.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using Moq;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Measurements
{
    [TestFixture]
    public class MeasurementValidationServiceTests
    {
        private Mock<IContractLineService> _contractLineServiceMock;
        private MeasurementValidationService _sut;

        [SetUp]
        public void Setup()
        {
            // A new mock for each test keeps GetContractLinesSum setups from leaking between
            // tests. Moq mocks are loose by default, so calls with no setup return the default
            // value of the return type.
            _contractLineServiceMock = new Mock<IContractLineService>();
            _sut = new MeasurementValidationService(_contractLineServiceMock.Object);
        }

        [Test]
        public void ValidateByContract_ComParceiroDiferenteENaoPermiteAlterarEContratoNaoEDeCliente_DeveGerarExcecao()
        {
            // Arrange
            var contract = new Contract
            {
                CardCode = "C001",
                AllowChangePartner = false,
                ContractTypeEnum = ContractTypeEnum.Provider, // Não é de cliente
                DateConclusion = new DateTime(2026, 12, 31)
            };

            // MeasurementBuilder supplies the remaining fields. Only the add date is set here, and
            // it is before DateConclusion, so the date rule cannot be what fails.
            var measurement = new MeasurementBuilder()
                .ComDateAdd(new DateTime(2026, 1, 1))
                .Build();
            
            // CardCode is assigned on the built object, and C002 against the contract's C001
            // triggers the partner check. NUnit's Assert.Throws below demands the exact type
            // Exception, so a subclass thrown for this rule would fail the test.
            measurement.CardCode = "C002"; // Parceiro diferente

            // Act
            var ex = Assert.Throws<Exception>(() => _sut.ValidateByContract(measurement, contract));

            // Assert
            Assert.That(ex.Message, Does.Contain("Este contrato não permite que o parceiro seja alterado."));
        }

        [Test]
        public void ValidateByContract_ComParceiroDiferenteEPermiteAlterarParceiro_NaoDeveGerarExcecaoDeParceiro()
        {
            // Arrange
            var contract = new Contract
            {
                CardCode = "C001",
                AllowChangePartner = true, // Permite alterar
                ContractTypeEnum = ContractTypeEnum.Provider,
                DateConclusion = new DateTime(2026, 12, 31)
            };

            // This is a provider contract that allows partner changes, so a differing partner
            // alone must not throw, and the add date is still before conclusion.
            var measurement = new MeasurementBuilder()
                .ComDateAdd(new DateTime(2026, 1, 1))
                .Build();
            
            measurement.CardCode = "C002";

            // Act & Assert
            Assert.DoesNotThrow(() => _sut.ValidateByContract(measurement, contract));
        }

        [Test]
        public void ValidateByContract_ComParceiroDiferenteEContratoDeCliente_NaoDeveGerarExcecaoDeParceiro()
        {
            // Arrange
            var contract = new Contract
            {
                CardCode = "C001",
                AllowChangePartner = false,
                ContractTypeEnum = ContractTypeEnum.Customer, // Contrato de cliente
                DateConclusion = new DateTime(2026, 12, 31)
            };

            // AllowChangePartner is false here, so being a customer contract is on its own enough
            // to skip the partner rule.
            var measurement = new MeasurementBuilder()
                .ComDateAdd(new DateTime(2026, 1, 1))
                .Build();
            
            measurement.CardCode = "C002";

            // Act & Assert
            Assert.DoesNotThrow(() => _sut.ValidateByContract(measurement, contract));
        }

        [Test]
        public void ValidateByContract_ComDataDeAdicaoPosteriorADataDeConclusaoDoContrato_DeveGerarUnableToRegisterNewMeasurementException()
        {
            // Arrange
            var contract = new Contract
            {
                Id = 7,
                CardCode = "C001",
                ContractTypeEnum = ContractTypeEnum.Customer,
                DateConclusion = new DateTime(2026, 1, 1)
            };

            // The add date is one month after DateConclusion and the partner codes match, so only
            // the date rule can throw.
            var measurement = new MeasurementBuilder()
                .ComDateAdd(new DateTime(2026, 2, 1)) // Posterior
                .Build();
            
            measurement.CardCode = "C001";

            // Act & Assert
            Assert.Throws<UnableToRegisterNewMeasurementException>(() =>
                _sut.ValidateByContract(measurement, contract));
        }

        // --- ValidateByContract ---
        
        [Test]
        public void ValidateByContract_ComDadosValidos_DeveValidarDocumentoDaUltimaMedicao()
        {
            // Arrange
            var contract = new Contract
            {
                Id = 7,
                CardCode = "C001",
                ContractTypeEnum = ContractTypeEnum.Customer,
                DateConclusion = new DateTime(2026, 12, 31)
            };

            // This is a customer contract with a matching partner and an add date before
            // conclusion, so every rule tested above is met and no exception is expected.
            var measurement = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Customer)
                .ComDateAdd(new DateTime(2026, 1, 1))
                .Build();
            
            measurement.CardCode = "C001";

            // Act & Assert
            Assert.DoesNotThrow(() => _sut.ValidateByContract(measurement, contract));
        }

        // --- ValidDocumentDocument ---

        [Test]
        public void ValidDocumentDocument_SemDocumentosDeUltimaMedicao_NaoDeveGerarExcecao()
        {
            // An empty document list must pass without any contract lines lookup being configured.
            var measurement = new MeasurementBuilder().ComDocuments(new List<MeasurementDocument>()).Build();
            Assert.DoesNotThrow(() => _sut.ValidDocumentDocument(measurement));
        }

        [Test]
        public void ValidDocumentDocument_ContratoDeClienteComDocumentoDeUltimaMedicao_NaoDeveGerarExcecao()
        {
            // A customer contract passes even with a flagged document that has no attachment, so
            // in these tests the attachment rule applies only to provider contracts.
            var docs = new List<MeasurementDocument>
            {
                new MeasurementDocument { NeedAttachInTheLastMeasurement = true }
            };
            
            var measurement = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Customer)
                .ComDocuments(docs)
                .Build();
            
            Assert.DoesNotThrow(() => _sut.ValidDocumentDocument(measurement));
        }

        [Test]
        public void ValidDocumentDocument_FornecedorComDocTotalDiferenteDoSaldoDasLinhas_NaoDeveGerarExcecao()
        {
            var docs = new List<MeasurementDocument>
            {
                new MeasurementDocument { NeedAttachInTheLastMeasurement = true }
            };
            
            var measurement = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Provider)
                .ComDocuments(docs)
                .ComDocTotal(100)
                .Build();
            
            measurement.ContractId = 7;

            // The line sum of 999 differs from the DocTotal of 100, so the last-measurement
            // attachment requirement does not apply and the missing attachment is tolerated.
            _contractLineServiceMock.Setup(s => s.GetContractLinesSum(7)).Returns(999);

            Assert.DoesNotThrow(() => _sut.ValidDocumentDocument(measurement));
        }

        [Test]
        public void ValidDocumentDocument_FornecedorComDocTotalIgualAoSaldoEDocumentoSemAnexo_DeveGerarExcecao()
        {
            var docs = new List<MeasurementDocument>
            {
                new MeasurementDocument { NeedAttachInTheLastMeasurement = true }
            };
            
            var measurement = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Provider)
                .ComDocuments(docs)
                .ComDocTotal(100)
                .Build();
            
            // ContractId must be 7 to match the mock setup below; any other id would get the
            // mock's default return value instead.
            measurement.ContractId = 7;

            // DocTotal equals the mocked sum of 100, so the flagged document with no attachments
            // must cause an exception.
            _contractLineServiceMock.Setup(s => s.GetContractLinesSum(7)).Returns(100);

            var ex = Assert.Throws<Exception>(() => _sut.ValidDocumentDocument(measurement));
            // Does.Contain lets the thrown message carry extra text around this phrase.
            Assert.That(ex.Message, Does.Contain("Necessário informar documento na finalização do contrato."));
        }

        [Test]
        public void ValidDocumentDocument_FornecedorComDocTotalIgualAoSaldoEDocumentoComAnexo_NaoDeveGerarExcecao()
        {
            var doc = new MeasurementDocument { NeedAttachInTheLastMeasurement = true };
            // Adding one attachment is the only difference from the previous test, and it is
            // enough for validation to pass.
            doc.Attachments.Add(new MeasurementDocumentAttach());
            
            var measurement = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Provider)
                .ComDocuments(new List<MeasurementDocument> { doc })
                .ComDocTotal(100)
                .Build();
            
            measurement.ContractId = 7;

            _contractLineServiceMock.Setup(s => s.GetContractLinesSum(7)).Returns(100);

            Assert.DoesNotThrow(() => _sut.ValidDocumentDocument(measurement));
        }
    }
}

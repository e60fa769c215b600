/*
 * Exercises the Measurement entity with NUnit: its constructor defaults, the rules enforced by
 * Validate and CheckIfNeedDocument, the totals pipeline in RefreshTotal, the discount proration in
 * CalcDiscProratedMsrInLine, and the status, source and type predicates with their setters. Each
 * test builds its own Measurement, either through an object initializer or through
 * MeasurementBuilder, whose Build with no overrides yields an instance that passes Validate. The
 * failure tests start from that baseline and change only what breaks one rule. No state is shared
 * between tests, so they run in any order, and every expected amount is a literal decimal that can
 * be checked by hand.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractOne.Domain.Measurements.MeasurementExtraCosts;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Measurements.MeasurementProducts;
using ContractOne.Domain.Measurements.MeasurementTaxes;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Measurements
{
    /// <summary>
    /// NUnit creates this fixture and runs each [Test] method and each [TestCase] value as a
    /// separate case; there is no setup method, so every case arranges its Measurement inline and
    /// nothing carries over between cases.
    /// </summary>
    [TestFixture]
    public class MeasurementTests
    {
        [Test]
        public void Construtor_DeveInicializarListasVazias()
        {
            // A bare constructor is expected to leave all seven collections non-null and empty, so
            // code that iterates them or adds to them on a new instance needs no null check; many
            // tests below set only Lines and leave the rest at these empty defaults.
            var sut = new Measurement();

            Assert.That(sut.Lines, Is.Not.Null.And.Empty, "sut.Lines");
            Assert.That(sut.Discounts, Is.Not.Null.And.Empty, "sut.Discounts");
            Assert.That(sut.Documents, Is.Not.Null.And.Empty, "sut.Documents");
            Assert.That(sut.Taxes, Is.Not.Null.And.Empty, "sut.Taxes");
            Assert.That(sut.MsrDownPayments, Is.Not.Null.And.Empty, "sut.MsrDownPayments");
            Assert.That(sut.Products, Is.Not.Null.And.Empty, "sut.Products");
            Assert.That(sut.ExtraCosts, Is.Not.Null.And.Empty, "sut.ExtraCosts");
        }

        [Test]
        public void Construtor_DeveDefinirStatusComoPendenteDeAprovacao()
        {
            var sut = new Measurement();

            // A new measurement starts pending approval; the status predicate test further down
            // checks that IsPendingApproval answers true for PendingApproved and for no other
            // listed status.
            Assert.That(sut.IsPendingApproval(), Is.True, "sut.IsPendingApproval()");
        }

        [Test]
        public void Construtor_DeveDefinirCreatedByComoContractPlus()
        {
            var sut = new Measurement();

            // CreatedByEnum already holds SourceApplicationEnum.ContractPlus without a call to
            // SetCreateByContractPlus, which writes the same value explicitly in a later test.
            Assert.That(sut.CreatedByEnum, Is.EqualTo(SourceApplicationEnum.ContractPlus), "sut.CreatedByEnum");
        }

        [Test]
        public void Construtor_DeveDefinirObjetcTypeDocumentEnumComoMeasurement()
        {
            var sut = new Measurement();

            // The property is named ObjetcTypeDocumentEnum while its enum type is
            // ObjectTypeDocumentEnum; the test uses both exactly as declared.
            Assert.That(sut.ObjetcTypeDocumentEnum, Is.EqualTo(ObjectTypeDocumentEnum.Measurement), "sut.ObjetcTypeDocumentEnum");
        }

        [Test]
        public void PropriedadesSimples_DevemArmazenarOsValoresInformados()
        {
            var dueDate = new DateTime(2026, 8, 15);

            // Every property here is written once in the initializer and read back below
            // unchanged, so none of them is expected to transform, clamp or derive its value in a
            // setter or getter.
            var sut = new Measurement
            {
                UseDiscountLine = true,
                AvailableProduct = true,
                U_TX_Just = "Justificativa",
                DefaultReasonIdToCancelInMemory = 3,
                SetUserFieldsByMeasurement = true,
                UsePartnerFromMeasurement = true,
                TotalAfterDiscMsrTwoDecimalTemp = 12.5m,
                NotGenerateApprovalSequence = true,
                NotValiUserField = true,
                ForceCancelatioByMeasurementAdjustment = true,
                DocEntry = 10,
                UserName = "usuario.teste",
                Incoterms = 1,
                DueDate = dueDate,
                InstallmetId = 2,
                RepresentativeCode = "REP01",
                RepresentativeName = "Representante Teste",
                PurchaseOrderId = 5,
                RmvCalculationTypeId = 1,
                UndertakingId = 8,
                Adjusted = true,
                TransId = 100,
                Account = "ACC001",
                TX_CodCei = "CEI001",
                DefaultReasonToCancel = 4,
                EmpId = 6
            };

            // All boolean flags are set to true, the opposite of bool's default, so a property
            // whose setter stored nothing would fail here instead of passing by accident.
            Assert.That(sut.UseDiscountLine, Is.True, "sut.UseDiscountLine");
            Assert.That(sut.AvailableProduct, Is.True, "sut.AvailableProduct");
            Assert.That(sut.U_TX_Just, Is.EqualTo("Justificativa"), "sut.U_TX_Just");
            Assert.That(sut.DefaultReasonIdToCancelInMemory, Is.EqualTo(3), "sut.DefaultReasonIdToCancelInMemory");
            Assert.That(sut.SetUserFieldsByMeasurement, Is.True, "sut.SetUserFieldsByMeasurement");
            Assert.That(sut.UsePartnerFromMeasurement, Is.True, "sut.UsePartnerFromMeasurement");
            Assert.That(sut.TotalAfterDiscMsrTwoDecimalTemp, Is.EqualTo(12.5m), "sut.TotalAfterDiscMsrTwoDecimalTemp");
            Assert.That(sut.NotGenerateApprovalSequence, Is.True, "sut.NotGenerateApprovalSequence");
            Assert.That(sut.NotValiUserField, Is.True, "sut.NotValiUserField");
            Assert.That(sut.ForceCancelatioByMeasurementAdjustment, Is.True, "sut.ForceCancelatioByMeasurementAdjustment");
            Assert.That(sut.DocEntry, Is.EqualTo(10), "sut.DocEntry");
            Assert.That(sut.UserName, Is.EqualTo("usuario.teste"), "sut.UserName");
            Assert.That(sut.Incoterms, Is.EqualTo(1), "sut.Incoterms");
            Assert.That(sut.DueDate, Is.EqualTo(dueDate), "sut.DueDate");
            Assert.That(sut.InstallmetId, Is.EqualTo(2), "sut.InstallmetId");
            Assert.That(sut.RepresentativeCode, Is.EqualTo("REP01"), "sut.RepresentativeCode");
            Assert.That(sut.RepresentativeName, Is.EqualTo("Representante Teste"), "sut.RepresentativeName");
            Assert.That(sut.PurchaseOrderId, Is.EqualTo(5), "sut.PurchaseOrderId");
            Assert.That(sut.RmvCalculationTypeId, Is.EqualTo(1), "sut.RmvCalculationTypeId");
            Assert.That(sut.UndertakingId, Is.EqualTo(8), "sut.UndertakingId");
            Assert.That(sut.Adjusted, Is.True, "sut.Adjusted");
            Assert.That(sut.TransId, Is.EqualTo(100), "sut.TransId");
            Assert.That(sut.Account, Is.EqualTo("ACC001"), "sut.Account");
            Assert.That(sut.TX_CodCei, Is.EqualTo("CEI001"), "sut.TX_CodCei");
            Assert.That(sut.DefaultReasonToCancel, Is.EqualTo(4), "sut.DefaultReasonToCancel");
            Assert.That(sut.EmpId, Is.EqualTo(6), "sut.EmpId");
        }

        [Test]
        public void Validate_ComMedicaoValida_NaoDeveGerarExcecao()
        {
            // With no overrides the builder yields a measurement that Validate accepts; each
            // failure test below relies on this, so a change that made the baseline invalid would
            // make those tests pass for the wrong reason.
            var sut = new MeasurementBuilder().Build();

            Assert.DoesNotThrow(() => sut.Validate());
        }

        [Test]
        public void Validate_ComComentariosExcedendo200Caracteres_DeveGerarExcecao()
        {
            var sut = new MeasurementBuilder()
                .ComComments(new string('A', 201))
                .Build();

            // NUnit's Assert.Throws<T> passes only when the thrown object is exactly of type T,
            // not a subclass, so these Validate rules are expected to raise plain
            // System.Exception, unlike the contract type and document rules that use their own
            // exception types.
            var ex = Assert.Throws<Exception>(() => sut.Validate());

            // A string of 201 characters is one past the 200 named in the message; the expected
            // text is built through i18n with 201 as its argument, and Does.Contain matches a
            // substring, so the real message may carry more text around it.
            Assert.That(ex.Message, Does.Contain("Campo Observações não pode conter mais que 200 caracteres. Total atual: [{0}]".i18n(201)));
        }

        [Test]
        public void Validate_SemLinhas_DeveGerarExcecao()
        {
            var sut = new MeasurementBuilder()
                .ComLines(new List<MeasurementLine>())
                .Build();

            var ex = Assert.Throws<Exception>(() => sut.Validate());

            // An empty Lines list makes Validate fail with the same message that ValidIfHasLines
            // raises on its own, as the ValidIfHasLines tests further down expect.
            Assert.That(ex.Message, Does.Contain("É necessário que seja informado ao menos um item (linha) na medição".i18n()));
        }

        [Test]
        public void Validate_ComDateAddNaoInformada_DeveGerarExcecao()
        {
            var sut = new MeasurementBuilder()
                .ComDateAdd(DateTime.MinValue)
                .Build();

            // DateTime.MinValue, which is also the default of an unset DateTime field, is expected
            // to count as a date that was not given.
            var ex = Assert.Throws<Exception>(() => sut.Validate());

            Assert.That(ex.Message, Does.Contain("Data de adição/lançamento não informada"));
        }

        [Test]
        public void Validate_ComCreateDateNaoInformada_DeveGerarExcecao()
        {
            var sut = new MeasurementBuilder()
                .ComCreateDate(DateTime.MinValue)
                .Build();

            // CreateDate gets the same treatment as DateAdd: DateTime.MinValue counts as missing
            // and Validate raises a plain Exception.
            var ex = Assert.Throws<Exception>(() => sut.Validate());

            Assert.That(ex.Message, Does.Contain("Data de criação não informada".i18n()));
        }

        [Test]
        public void Validate_ComPayTotalNegativo_DeveGerarExcecao()
        {
            var sut = new MeasurementBuilder()
                .ComPayTotal(-1m)
                .Build();

            // PayTotal is set on the builder and no RefreshTotal runs before Validate, so the rule
            // checks the stored value; -1 is rejected as negative.
            var ex = Assert.Throws<Exception>(() => sut.Validate());

            Assert.That(ex.Message, Does.Contain("Total do pagamento não pode ser negativo.".i18n()));
        }

        [Test]
        public void Validate_ComContractTypeNone_DeveGerarNotContractTypeException()
        {
            // default gives the enum's zero value, and Validate is expected to raise
            // NotContractTypeException for it rather than the plain Exception of the other rules.
            var sut = new MeasurementBuilder()
                .ComContractType(default)
                .Build();

            Assert.Throws<NotContractTypeException>(() => sut.Validate());
        }

        [Test]
        public void Validate_ProviderComDocumentoObrigatorioNaoRecebido_DeveGerarExcecao()
        {
            // One document needs an attachment and has not been received, the same setup that
            // makes CheckIfNeedDocument fail for a Provider in the tests below.
            var documents = new List<MeasurementDocument>
            {
                new()
                {
                    NeedAttach = true,
                    Received = false
                }
            };

            var sut = new MeasurementBuilder()
                .ComContractType(ContractTypeEnum.Provider)
                .ComDocuments(documents)
                .Build();

            // Validate surfaces MeasurementMissingDocumentExcepition for this setup, the same type
            // CheckIfNeedDocument raises directly; the type name is spelled as declared.
            Assert.Throws<MeasurementMissingDocumentExcepition>(() => sut.Validate());
        }

        [Test]
        public void ValidIfHasLines_ComLinhas_NaoDeveGerarExcecao()
        {
            // A line with every field at its default is enough, so the check depends on the list
            // holding at least one element, not on what the line contains.
            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { new() }
            };

            Assert.DoesNotThrow(() => sut.ValidIfHasLines());
        }

        [Test]
        public void ValidIfHasLines_SemLinhas_DeveGerarExcecao()
        {
            var sut = new Measurement
            {
                Lines = new List<MeasurementLine>()
            };

            // The message matches the one expected from Validate with no lines, so both paths
            // report a missing line the same way.
            var ex = Assert.Throws<Exception>(() => sut.ValidIfHasLines());

            Assert.That(ex.Message, Does.Contain("É necessário que seja informado ao menos um item (linha) na medição".i18n()));
        }

        [Test]
        public void CheckIfNeedDocument_ClienteComDocumentoPendente_NaoDeveGerarExcecao()
        {
            // A Customer measurement passes with the very document that fails a Provider
            // measurement below: the mandatory-document rule applies to Provider contracts only
            // among the cases shown.
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Customer,
                Documents = new List<MeasurementDocument>
                {
                    new()
                    {
                        NeedAttach = true,
                        Received = false
                    }
                },
                Lines = new List<MeasurementLine>()
            };

            Assert.DoesNotThrow(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void CheckIfNeedDocument_FornecedorSemDocumentosPendentes_NaoDeveGerarExcecao()
        {
            // A Provider with no documents passes, so the Provider type alone never triggers the
            // exception; a pending document is also needed.
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Provider,
                Documents = new List<MeasurementDocument>(),
                Lines = new List<MeasurementLine>()
            };

            Assert.DoesNotThrow(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void CheckIfNeedDocument_FornecedorComDocumentoObrigatorioNaoRecebido_DeveGerarExcecao()
        {
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Provider,
                Documents = new List<MeasurementDocument>
                {
                    new()
                    {
                        NeedAttach = true,
                        Received = false
                    }
                },
                Lines = new List<MeasurementLine>()
            };

            // NeedAttach true with Received false is the case that fails for a Provider, whatever
            // DocTotal or line balances hold.
            Assert.Throws<MeasurementMissingDocumentExcepition>(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void CheckIfNeedDocument_FornecedorComDocumentoObrigatorioJaRecebido_NaoDeveGerarExcecao()
        {
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Provider,
                Documents = new List<MeasurementDocument>
                {
                    new()
                    {
                        // Received true clears the requirement, so the same Provider measurement
                        // with the same mandatory document passes.
                        NeedAttach = true,
                        Received = true
                    }
                },
                Lines = new List<MeasurementLine>()
            };

            Assert.DoesNotThrow(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void CheckIfNeedDocument_FornecedorComAnexoDaUltimaMedicaoPendenteEDocTotalIgualSaldoDasLinhas_DeveGerarExcecao()
        {
            // A document flagged NeedAttachInTheLastMeasurement is checked when DocTotal equals
            // the lines' LineTotalBalance: 100 against the single line's 100, so the unreceived
            // document is required and the exception is expected.
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Provider,
                DocTotal = 100m,
                Documents = new List<MeasurementDocument>
                {
                    new()
                    {
                        NeedAttachInTheLastMeasurement = true,
                        Received = false
                    }
                },
                Lines = new List<MeasurementLine>
                {
                    new()
                    {
                        LineTotalBalance = 100m
                    }
                }
            };

            Assert.Throws<MeasurementMissingDocumentExcepition>(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void CheckIfNeedDocument_FornecedorComAnexoDaUltimaMedicaoPendenteEDocTotalDiferenteDoSaldo_NaoDeveGerarExcecao()
        {
            // DocTotal 50 against a line balance of 100 leaves 50 still open, so the document
            // flagged for the last measurement is not yet due and no exception is raised.
            var sut = new Measurement
            {
                ContractTypeEnum = ContractTypeEnum.Provider,
                DocTotal = 50m,
                Documents = new List<MeasurementDocument>
                {
                    new()
                    {
                        NeedAttachInTheLastMeasurement = true,
                        Received = false
                    }
                },
                Lines = new List<MeasurementLine>
                {
                    new()
                    {
                        LineTotalBalance = 100m
                    }
                }
            };

            Assert.DoesNotThrow(() => sut.CheckIfNeedDocument());
        }

        [Test]
        public void RefreshDiscPrcnt_ComDocTotalZero_DeveDefinirDiscPrcntComoZero()
        {
            var sut = new Measurement
            {
                DocTotal = 0m,
                DiscTotal = 50m
            };

            // DocTotal 0 with DiscTotal 50 yields a DiscPrcnt of 0 instead of the
            // DivideByZeroException that decimal division by zero would raise.
            sut.RefreshDiscPrcnt();

            Assert.That(sut.DiscPrcnt, Is.EqualTo(0m), "sut.DiscPrcnt");
        }

        [Test]
        public void RefreshDiscPrcnt_ComDocTotalMaiorQueZero_DeveCalcularPercentualDoDesconto()
        {
            var sut = new Measurement
            {
                DocTotal = 200m,
                DiscTotal = 50m
            };

            // 50 / 200 * 100 = 25, so DiscPrcnt is a percentage on a 0 to 100 scale, not a
            // fraction such as 0.25.
            sut.RefreshDiscPrcnt();

            Assert.That(sut.DiscPrcnt, Is.EqualTo(25m), "sut.DiscPrcnt");
        }

        [Test]
        public void CorrectMeasurementLines_ComSaldoSuficienteAposCorrecao_NaoDeveGerarExcecao()
        {
            // A balance of 100 covers a measured value of 100 under MeasurementByEnum.ByValue, so
            // equal amounts count as enough balance; all four tests pass the default value of the
            // method's argument.
            var line = new MeasurementLine
            {
                LineTotalBalance = 100m,
                MeasurementValue = 100m,
                MeasurementByEnum = MeasurementByEnum.ByValue
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.DoesNotThrow(() => sut.CorrectMeasurementLines(default));
        }

        [Test]
        public void CorrectMeasurementLines_ComSaldoInsuficienteMesmoAposConsiderarValorDeAjuste_DeveGerarExcecao()
        {
            // A balance of 10 against a value of 100 leaves 90 uncovered; with
            // LineProcessTypeEnum.None and BillingTypeEnum.Measurement the line is checked, and
            // NotEnoughBalanceLineException is expected.
            var line = new MeasurementLine
            {
                LineTotalBalance = 10m,
                MeasurementValue = 100m,
                MeasurementByEnum = MeasurementByEnum.ByValue,
                LineProcessTypeEnum = LineProcessTypeEnum.None,
                BillingTypeEnum = BillingTypeEnum.Measurement
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.Throws<NotEnoughBalanceLineException>(() => sut.CorrectMeasurementLines(default));
        }

        [Test]
        public void CorrectMeasurementLines_ComLinhaDeGarantiaDePreco_NaoDeveValidarSaldo()
        {
            // A PriceGuarantee line is not checked for balance: the same 10 against 100 shortfall
            // passes without an exception.
            var line = new MeasurementLine
            {
                LineTotalBalance = 10m,
                MeasurementValue = 100m,
                MeasurementByEnum = MeasurementByEnum.ByValue,
                LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.DoesNotThrow(() => sut.CorrectMeasurementLines(default));
        }

        [Test]
        public void CorrectMeasurementLines_ComLinhaFaturadaPorCalculo_NaoDeveValidarSaldo()
        {
            // Only BillingTypeEnum differs from the failing case above; Calculation billing
            // exempts the line from the balance check.
            var line = new MeasurementLine
            {
                LineTotalBalance = 10m,
                MeasurementValue = 100m,
                MeasurementByEnum = MeasurementByEnum.ByValue,
                LineProcessTypeEnum = LineProcessTypeEnum.None,
                BillingTypeEnum = BillingTypeEnum.Calculation
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.DoesNotThrow(() => sut.CorrectMeasurementLines(default));
        }

        [Test]
        public void CalcDiscProratedMsrInLine_DeveRatearDescontoProporcionalmenteEntreAsLinhas()
        {
            // Split in proportion to MeasurementTotal over DocTotal, the shares are 100 / 400 * 40
            // = 10 and 300 / 400 * 40 = 30; the test asserts only that the shares add back to
            // DiscTotal, 10 + 30 = 40.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false };
            var line2 = new MeasurementLine { MeasurementTotal = 300m, UseDiscountLine = false };

            var sut = new Measurement
            {
                DocTotal = 400m,
                DiscTotal = 40m,
                Lines = new List<MeasurementLine> { line1, line2 }
            };

            sut.CalcDiscProratedMsrInLine();

            Assert.That(line1.DiscProratedMsr + line2.DiscProratedMsr, Is.EqualTo(sut.DiscTotal), "line1.DiscProratedMsr + line2.DiscProratedMsr");
        }

        [Test]
        public void CalcDiscProratedMsrInLine_ComUseDiscountLine_DeveDescontarOValorDaLinhaAntesDoRateio()
        {
            // With UseDiscountLine the line's own Discount comes off first, 100 - 10 = 90, which
            // is also DocTotal here; TotalAfterDiscProratedMsr must then be that 90 less whatever
            // prorated share the line receives.
            var line = new MeasurementLine { MeasurementTotal = 100m, Discount = 10m, UseDiscountLine = true };

            var sut = new Measurement
            {
                DocTotal = 90m,
                DiscTotal = 9m,
                Lines = new List<MeasurementLine> { line }
            };

            sut.CalcDiscProratedMsrInLine();

            Assert.That(line.TotalAfterDiscProratedMsr, Is.EqualTo(90m - line.DiscProratedMsr), "line.TotalAfterDiscProratedMsr");
        }

        [Test]
        public void CalcDiscProratedMsrInLine_ComDiferencaDeArredondamentoNoRateio_DeveAjustarAPrimeiraLinha()
        {
            // Three equal lines share 100: each share is 100 / 300 * 100 = 33.333..., which comes
            // out as 33.33 at two places, and the three add to 99.99.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false };
            var line2 = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false };
            var line3 = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false };

            var sut = new Measurement
            {
                DocTotal = 300m,
                DiscTotal = 100m,
                Lines = new List<MeasurementLine> { line1, line2, line3 }
            };

            sut.CalcDiscProratedMsrInLine();

            // The missing 0.01 lands on the first line, 33.33 + 0.01 = 33.34, so the three shares
            // add back to exactly the DiscTotal of 100.
            Assert.That(line1.DiscProratedMsr, Is.EqualTo(33.34m), "line1.DiscProratedMsr");
            Assert.That(line2.DiscProratedMsr, Is.EqualTo(33.33m), "line2.DiscProratedMsr");
            Assert.That(line3.DiscProratedMsr, Is.EqualTo(33.33m), "line3.DiscProratedMsr");
            Assert.That(line1.DiscProratedMsr + line2.DiscProratedMsr + line3.DiscProratedMsr, Is.EqualTo(sut.DiscTotal), "line1.DiscProratedMsr + line2.DiscProratedMsr + line3.DiscProratedMsr");
        }

        [Test]
        public void CalcDiscProratedMsrInLine_QuandoRateioJaFechaComODescontoTotal_NaoDeveAjustarAPrimeiraLinha()
        {
            // One line taking 10 / 100 * 100 = 10 leaves no remainder, so the first line is not
            // adjusted, and TotalAfterDiscProratedMsr comes to 100 - 10 = 90.
            var line = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false };

            var sut = new Measurement
            {
                DocTotal = 100m,
                DiscTotal = 10m,
                Lines = new List<MeasurementLine> { line }
            };

            sut.CalcDiscProratedMsrInLine();

            Assert.That(line.DiscProratedMsr, Is.EqualTo(10m), "line.DiscProratedMsr");
            Assert.That(line.TotalAfterDiscProratedMsr, Is.EqualTo(90m), "line.TotalAfterDiscProratedMsr");
        }

        [Test]
        public void RefreshTotal_ComLinhaSemUseDiscountLine_DeveSomarMeasurementTotalNoDocTotal()
        {
            // With UseDiscountLine false and no Discount set, DocTotal equals the line's
            // MeasurementTotal of 100.
            var line = new MeasurementLine { MeasurementTotal = 100m, UseDiscountLine = false, TaxRate = 0m };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            sut.RefreshTotal();

            Assert.That(sut.DocTotal, Is.EqualTo(100m), "sut.DocTotal");
        }

        [Test]
        public void RefreshTotal_ComLinhaUseDiscountLine_DeveSubtrairDescontoDaLinhaDoDocTotal()
        {
            // UseDiscountLine makes the line's own Discount reduce DocTotal: 100 - 10 = 90.
            var line = new MeasurementLine { MeasurementTotal = 100m, Discount = 10m, UseDiscountLine = true, TaxRate = 0m };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            sut.RefreshTotal();

            Assert.That(sut.DocTotal, Is.EqualTo(90m), "sut.DocTotal");
        }

        [Test]
        public void RefreshTotal_SemLinhas_DeveZerarDocTotalEDemaisTotais()
        {
            // With an empty Lines list RefreshTotal runs without error and DocTotal, DiscTotal,
            // TaxTotal and GuaranteeTotal all read 0.
            var sut = new Measurement
            {
                Lines = new List<MeasurementLine>()
            };

            sut.RefreshTotal();

            Assert.That(sut.DocTotal, Is.EqualTo(0m), "sut.DocTotal");
            Assert.That(sut.DiscTotal, Is.EqualTo(0m), "sut.DiscTotal");
            Assert.That(sut.TaxTotal, Is.EqualTo(0m), "sut.TaxTotal");
            Assert.That(sut.GuaranteeTotal, Is.EqualTo(0m), "sut.GuaranteeTotal");
        }

        [Test]
        public void RefreshTotal_ComLinhasComGuaranteeTotal_DeveSomarGuaranteeTotalDasLinhas()
        {
            // GuaranteeTotal on the header is the sum over the lines: 5 + 15 = 20.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, GuaranteeTotal = 5m, TaxRate = 0m };
            var line2 = new MeasurementLine { MeasurementTotal = 200m, GuaranteeTotal = 15m, TaxRate = 0m };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line1, line2 }
            };

            sut.RefreshTotal();

            Assert.That(sut.GuaranteeTotal, Is.EqualTo(20m), "sut.GuaranteeTotal");
        }

        [Test]
        public void RefreshTotal_ComDescontosNoCabecalho_DeveCalcularDiscTotalEDiscPrcnt()
        {
            // A header discount of 50 on a DocTotal of 200 gives DiscTotal 50 and DiscPrcnt 50 /
            // 200 * 100 = 25, so RefreshTotal also refreshes the percentage.
            var line = new MeasurementLine { MeasurementTotal = 200m, TaxRate = 0m };

            var discount = new MeasurementDiscount
            {
                DiscTotal = 50m,
                NotDeduce = false
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                Discounts = new List<MeasurementDiscount> { discount }
            };

            sut.RefreshTotal();

            Assert.That(sut.DiscTotal, Is.EqualTo(50m), "sut.DiscTotal");
            Assert.That(sut.DiscPrcnt, Is.EqualTo(25m), "sut.DiscPrcnt");
        }

        [Test]
        public void RefreshTotal_ComDocTotalZeradoEDescontoNoCabecalho_DeveRatearODescontoSemDividirPorZero()
        {
            // With DocTotal 0 a proportional share would divide by zero; the single line instead
            // receives the whole header discount of 50, and DocTotal stays 0.
            var line = new MeasurementLine { MeasurementTotal = 0m, TaxRate = 0m };

            var discount = new MeasurementDiscount
            {
                DiscTotal = 50m,
                NotDeduce = false
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                Discounts = new List<MeasurementDiscount> { discount }
            };

            Assert.DoesNotThrow(() => sut.RefreshTotal());
            Assert.That(sut.DocTotal, Is.EqualTo(0m), "sut.DocTotal");
            Assert.That(line.Discount, Is.EqualTo(50m), "line.Discount");
        }

        [Test]
        public void RefreshTotal_ComImpostoDeCabecalhoQueNaoEDePagamento_DeveSomarNoTaxTotal()
        {
            var line = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };

            // A header tax with Category "R" adds its TaxSum of 10 to TaxTotal even with no line
            // tax behind it.
            var tax = new MeasurementTax
            {
                WtCode = "W01",
                TaxSum = 10m,
                Category = "R"
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                Taxes = new List<MeasurementTax> { tax }
            };

            sut.RefreshTotal();

            Assert.That(sut.TaxTotal, Is.EqualTo(10m), "sut.TaxTotal");
        }

        [Test]
        public void RefreshTotal_ComImpostoDeCategoriaPagamento_NaoDeveSomarNoTaxTotal()
        {
            var line = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };

            // The same tax with Category "P" leaves TaxTotal at 0, so the category alone decides
            // whether a header tax is counted.
            var tax = new MeasurementTax
            {
                WtCode = "W01",
                TaxSum = 10m,
                Category = "P"
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                Taxes = new List<MeasurementTax> { tax }
            };

            sut.RefreshTotal();

            Assert.That(sut.TaxTotal, Is.EqualTo(0m), "sut.TaxTotal");
        }

        [Test]
        public void RefreshTotal_DeveCalcularPayTotalArredondandoParaCimaConformeSap()
        {
            // 12.345 must become 12.35; .NET's default decimal rounding to two places, Math.Round
            // with MidpointRounding.ToEven, would give 12.34, so the payment total uses a rule
            // that moves up at the midpoint.
            var line = new MeasurementLine { MeasurementTotal = 12.345m, TaxRate = 0m };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            sut.RefreshTotal();

            Assert.That(sut.PayTotal, Is.EqualTo(12.35m), "sut.PayTotal");
        }

        [Test]
        public void RefreshTotal_ComDownPaymentTotal_DeveDescontarDoPayTotal()
        {
            var line = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };

            // PayTotal is the line total less DownPaymentTotal: 100 - 20 = 80.
            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line },
                DownPaymentTotal = 20m
            };

            sut.RefreshTotal();

            Assert.That(sut.PayTotal, Is.EqualTo(80m), "sut.PayTotal");
        }

        [Test]
        public void RefreshTotal_ComLinhaMedidaComImpostoDeLinhaSemImpostoCorrespondenteNoCabecalho_DeveCriarImpostoNoCabecalho()
        {
            // The line has a MeasurementValue of 100 and a tax with no matching header entry, so
            // RefreshTotal creates one header tax with the same WtCode and TaxTotal takes its
            // TaxSum of 15.
            var lineTax = new MeasurementLineTax
            {
                WtCode = "W05",
                WtName = "Imposto W05",
                Category = "R",
                TaxSum = 15m
            };

            var line = new MeasurementLine
            {
                MeasurementTotal = 100m,
                MeasurementValue = 100m,
                TaxRate = 0m,
                Taxes = new List<MeasurementLineTax> { lineTax }
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            sut.RefreshTotal();

            Assert.That(sut.Taxes, Has.Count.EqualTo(1), "sut.Taxes");
            Assert.That(sut.Taxes[0].WtCode, Is.EqualTo("W05"), "sut.Taxes[0].WtCode");
            Assert.That(sut.TaxTotal, Is.EqualTo(15m), "sut.TaxTotal");
        }

        [Test]
        public void RefreshTotal_ComRateioDeDescontoGerandoDiferencaDeArredondamento_DeveAjustarAUltimaLinha()
        {
            // Three equal lines share a header discount of 100 as 33.33 each, 99.99 in all;
            // RefreshTotal puts the 0.01 remainder on the last line, 33.34, whereas
            // CalcDiscProratedMsrInLine above puts its remainder on the first.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };
            var line2 = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };
            var line3 = new MeasurementLine { MeasurementTotal = 100m, TaxRate = 0m };

            var discount = new MeasurementDiscount
            {
                DiscTotal = 100m,
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line1, line2, line3 },
                Discounts = new List<MeasurementDiscount> { discount }
            };

            sut.RefreshTotal();

            Assert.That(line1.Discount, Is.EqualTo(33.33m), "line1.Discount");
            Assert.That(line2.Discount, Is.EqualTo(33.33m), "line2.Discount");
            Assert.That(line3.Discount, Is.EqualTo(33.34m), "line3.Discount");
            Assert.That(line1.Discount + line2.Discount + line3.Discount, Is.EqualTo(sut.DiscTotal), "line1.Discount + line2.Discount + line3.Discount");
        }

        /// <summary>
        /// A line with no measured value, billed on calculation by sales report, creates
        /// no order; NotCreateSalesOrder is true only when every line is like that.
        /// </summary>
        [Test]
        public void NotCreateSalesOrder_QuandoTodasAsLinhasNaoDevemCriarPedido_DeveRetornarTrue()
        {
            // With a single line, every line reduces to this one, so the result follows from its
            // MeasurementValue of 0, Calculation billing and Report calculation type.
            var line = new MeasurementLine
            {
                MeasurementValue = 0m,
                BillingTypeEnum = BillingTypeEnum.Calculation,
                CalculationTypeEnum = CalculationTypeEnum.Report
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.That(sut.NotCreateSalesOrder(), Is.True, "sut.NotCreateSalesOrder()");
        }

        [Test]
        public void NotCreateSalesOrder_QuandoAlgumaLinhaDeveCriarPedido_DeveRetornarFalse()
        {
            // A measured value of 100 billed by Measurement means the line needs an order, and one
            // such line is enough to make the result false.
            var line = new MeasurementLine
            {
                MeasurementValue = 100m,
                BillingTypeEnum = BillingTypeEnum.Measurement
            };

            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line }
            };

            Assert.That(sut.NotCreateSalesOrder(), Is.False, "sut.NotCreateSalesOrder()");
        }

        [TestCase(ContractTypeEnum.None)]
        [TestCase(ContractTypeEnum.Customer)]
        [TestCase(ContractTypeEnum.Provider)]
        public void IsContractTypeX_DeveRetornarTrueApenasParaOTipoCorrespondente(ContractTypeEnum contractType)
        {
            // Each case sets one contract type and checks all three predicates at once, so exactly
            // one of them must answer true for every listed value.
            var sut = new Measurement
            {
                ContractTypeEnum = contractType
            };

            Assert.That(sut.IsContractTypeNone(), Is.EqualTo(contractType == ContractTypeEnum.None), "sut.IsContractTypeNone()");
            Assert.That(sut.IsContractTypeCustomer(), Is.EqualTo(contractType == ContractTypeEnum.Customer), "sut.IsContractTypeCustomer()");
            Assert.That(sut.IsContractTypeProvider(), Is.EqualTo(contractType == ContractTypeEnum.Provider), "sut.IsContractTypeProvider()");
        }

        [TestCase(MeasurementStatusEnum.PendingApproved)]
        [TestCase(MeasurementStatusEnum.Approved)]
        [TestCase(MeasurementStatusEnum.Canceled)]
        [TestCase(MeasurementStatusEnum.PaymentProvisioned)]
        [TestCase(MeasurementStatusEnum.Disapproved)]
        [TestCase(MeasurementStatusEnum.PendingCorrection)]
        [TestCase(MeasurementStatusEnum.BillingAllowed)]
        [TestCase(MeasurementStatusEnum.WaitingRelease)]
        public void IsStatusX_DeveRetornarTrueApenasParaOStatusCorrespondente(MeasurementStatusEnum status)
        {
            // Each status is checked against every predicate, so a predicate that also answered
            // true for another status would fail; IsMeasuremed is the one combined check, true for
            // both Approved and PaymentProvisioned.
            var sut = new Measurement
            {
                StatusEnum = status
            };

            Assert.That(sut.IsPendingApproval(), Is.EqualTo(status == MeasurementStatusEnum.PendingApproved), "sut.IsPendingApproval()");
            Assert.That(sut.IsApproved(), Is.EqualTo(status == MeasurementStatusEnum.Approved), "sut.IsApproved()");
            Assert.That(sut.IsCanceled(), Is.EqualTo(status == MeasurementStatusEnum.Canceled), "sut.IsCanceled()");
            Assert.That(sut.IsProvisioningPayment(), Is.EqualTo(status == MeasurementStatusEnum.PaymentProvisioned), "sut.IsProvisioningPayment()");
            Assert.That(sut.IsDisapproved(), Is.EqualTo(status == MeasurementStatusEnum.Disapproved), "sut.IsDisapproved()");
            Assert.That(sut.IsPendingCorrection(), Is.EqualTo(status == MeasurementStatusEnum.PendingCorrection), "sut.IsPendingCorrection()");
            Assert.That(sut.IsAllowedToBilling(), Is.EqualTo(status == MeasurementStatusEnum.BillingAllowed), "sut.IsAllowedToBilling()");
            Assert.That(sut.IsWaitingRelease(), Is.EqualTo(status == MeasurementStatusEnum.WaitingRelease), "sut.IsWaitingRelease()");
            Assert.That(sut.IsMeasuremed(), Is.EqualTo(
                status == MeasurementStatusEnum.Approved || status == MeasurementStatusEnum.PaymentProvisioned), "sut.IsMeasuremed()");
        }

        [TestCase(MeasurementSourceEnum.Medicao)]
        [TestCase(MeasurementSourceEnum.Faturamento)]
        [TestCase(MeasurementSourceEnum.CondominiumDistribution)]
        public void IsSourceX_DeveRetornarTrueApenasParaAOrigemCorrespondente(MeasurementSourceEnum source)
        {
            // Each source value is checked against all three source predicates, so exactly one
            // answers true per case.
            var sut = new Measurement
            {
                SourceEnum = source
            };

            Assert.That(sut.IsSourceMedicao(), Is.EqualTo(source == MeasurementSourceEnum.Medicao), "sut.IsSourceMedicao()");
            Assert.That(sut.IsSourceFaturamento(), Is.EqualTo(source == MeasurementSourceEnum.Faturamento), "sut.IsSourceFaturamento()");
            Assert.That(sut.IsSourceCondominiumDistribution(), Is.EqualTo(source == MeasurementSourceEnum.CondominiumDistribution), "sut.IsSourceCondominiumDistribution()");
        }

        [TestCase(MeasurementStatusInvoiceEnum.Pending)]
        [TestCase(MeasurementStatusInvoiceEnum.Approved)]
        public void InvoiceStatusX_DeveRetornarTrueApenasParaOStatusCorrespondente(MeasurementStatusInvoiceEnum status)
        {
            // Each invoice status is checked against both invoice predicates, so one answers true
            // and the other false per case.
            var sut = new Measurement
            {
                StatusInvoiceEnum = status
            };

            Assert.That(sut.InvoiceIsPending(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Pending), "sut.InvoiceIsPending()");
            Assert.That(sut.InvoiceIsApproved(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Approved), "sut.InvoiceIsApproved()");
        }

        [Test]
        public void SetStatusInvoiceCanceled_DeveAlterarStatusInvoiceParaCancelado()
        {
            var sut = new Measurement
            {
                StatusInvoiceEnum = MeasurementStatusInvoiceEnum.Pending
            };

            // SetStatusInvoiceCanceled moves the invoice status from Pending to Canceled.
            sut.SetStatusInvoiceCanceled();

            Assert.That(sut.StatusInvoiceEnum, Is.EqualTo(MeasurementStatusInvoiceEnum.Canceled), "sut.StatusInvoiceEnum");
        }

        [TestCase(MeasurementStatusInvoiceEnum.Pending)]
        [TestCase(MeasurementStatusInvoiceEnum.Approved)]
        [TestCase(MeasurementStatusInvoiceEnum.Disapproved)]
        [TestCase(MeasurementStatusInvoiceEnum.Closed)]
        public void PurchaseOrderStatusX_DeveRetornarTrueApenasParaOStatusCorrespondente(MeasurementStatusInvoiceEnum status)
        {
            // StatusPurchaseOrderEnum uses the same MeasurementStatusInvoiceEnum type as the
            // invoice status; CheckApprovalPurchaseOrder answers true for Pending and Disapproved
            // and false for Approved and Closed.
            var sut = new Measurement
            {
                StatusPurchaseOrderEnum = status
            };

            Assert.That(sut.PurchaseOrderIsPending(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Pending), "sut.PurchaseOrderIsPending()");
            Assert.That(sut.PurchaseOrderIsApproved(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Approved), "sut.PurchaseOrderIsApproved()");
            Assert.That(sut.PurchaseOrderIsDisapproved(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Disapproved), "sut.PurchaseOrderIsDisapproved()");
            Assert.That(sut.PurchaseOrderIsClosed(), Is.EqualTo(status == MeasurementStatusInvoiceEnum.Closed), "sut.PurchaseOrderIsClosed()");
            Assert.That(sut.CheckApprovalPurchaseOrder(), Is.EqualTo(
                status == MeasurementStatusInvoiceEnum.Pending || status == MeasurementStatusInvoiceEnum.Disapproved), "sut.CheckApprovalPurchaseOrder()");
        }

        [Test]
        public void SetStatusPurchaseOrderCanceled_DeveAlterarStatusParaCancelado()
        {
            var sut = new Measurement
            {
                StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Pending
            };

            // The purchase order status moves from Pending to the shared enum's Canceled value.
            sut.SetStatusPurchaseOrderCanceled();

            Assert.That(sut.StatusPurchaseOrderEnum, Is.EqualTo(MeasurementStatusInvoiceEnum.Canceled), "sut.StatusPurchaseOrderEnum");
        }

        [TestCase(GuaranteedNegativeStatusEnum.None)]
        [TestCase(GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder)]
        [TestCase(GuaranteedNegativeStatusEnum.SalesOrderAllowed)]
        public void GuaranteedNegativeStatusX_DeveRetornarTrueApenasParaOStatusCorrespondente(GuaranteedNegativeStatusEnum status)
        {
            // IsSalesOrderAllowedOrNone answers true for SalesOrderAllowed and None, and false
            // only for WaitingAllowSalesOrder among the three values.
            var sut = new Measurement
            {
                GuaranteedNegativeStatusEnum = status
            };

            Assert.That(sut.IsGuaranteedNegativeStatusNone(), Is.EqualTo(status == GuaranteedNegativeStatusEnum.None), "sut.IsGuaranteedNegativeStatusNone()");
            Assert.That(sut.IsWaitingAllowSalesOrder(), Is.EqualTo(status == GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder), "sut.IsWaitingAllowSalesOrder()");
            Assert.That(sut.IsSalesOrderAllowed(), Is.EqualTo(status == GuaranteedNegativeStatusEnum.SalesOrderAllowed), "sut.IsSalesOrderAllowed()");
            Assert.That(sut.IsSalesOrderAllowedOrNone(), Is.EqualTo(
                status == GuaranteedNegativeStatusEnum.SalesOrderAllowed || status == GuaranteedNegativeStatusEnum.None), "sut.IsSalesOrderAllowedOrNone()");
        }

        [Test]
        public void SetWaitingAllowSalesOrder_DeveAlterarStatusParaAguardandoLiberacao()
        {
            // Each setter test starts from a bare constructor and checks only the field that
            // setter writes.
            var sut = new Measurement();

            sut.SetWaitingAllowSalesOrder();

            Assert.That(sut.GuaranteedNegativeStatusEnum, Is.EqualTo(GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder), "sut.GuaranteedNegativeStatusEnum");
        }

        [Test]
        public void SetSalesOrderAllowed_DeveAlterarStatusParaPedidoLiberado()
        {
            var sut = new Measurement();

            sut.SetSalesOrderAllowed();

            Assert.That(sut.GuaranteedNegativeStatusEnum, Is.EqualTo(GuaranteedNegativeStatusEnum.SalesOrderAllowed), "sut.GuaranteedNegativeStatusEnum");
        }

        [Test]
        public void SetPending_DeveAlterarStatusParaPendenteDeAprovacao()
        {
            var sut = new Measurement();

            sut.SetPending();

            Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementStatusEnum.PendingApproved), "sut.StatusEnum");
        }

        [Test]
        public void SetSourceBilling_DeveAlterarOrigemParaFaturamento()
        {
            var sut = new Measurement();

            sut.SetSourceBilling();

            Assert.That(sut.SourceEnum, Is.EqualTo(MeasurementSourceEnum.Faturamento), "sut.SourceEnum");
        }

        [Test]
        public void SetBillingAllowed_DeveAlterarStatusParaFaturamentoLiberado()
        {
            var sut = new Measurement();

            sut.SetBillingAllowed();

            Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementStatusEnum.BillingAllowed), "sut.StatusEnum");
        }

        [Test]
        public void SetProvisioned_DeveAlterarStatusParaPagamentoProvisionado()
        {
            var sut = new Measurement();

            sut.SetProvisioned();

            Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementStatusEnum.PaymentProvisioned), "sut.StatusEnum");
        }

        [Test]
        public void SetWaitingRelease_DeveAlterarStatusParaAguardandoLiberacao()
        {
            var sut = new Measurement();

            sut.SetWaitingRelease();

            Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementStatusEnum.WaitingRelease), "sut.StatusEnum");
        }

        [Test]
        public void SetCreateByContractPlus_DeveAlterarCreatedByParaContractPlus()
        {
            var sut = new Measurement();

            sut.SetCreateByContractPlus();

            Assert.That(sut.CreatedByEnum, Is.EqualTo(SourceApplicationEnum.ContractPlus), "sut.CreatedByEnum");
        }

        [Test]
        public void SetApprovalByContractPlus_DeveAlterarApprovalByParaContractPlus()
        {
            var sut = new Measurement();

            sut.SetApprovalByContractPlus();

            Assert.That(sut.ApprovalByEnum, Is.EqualTo(SourceApplicationEnum.ContractPlus), "sut.ApprovalByEnum");
        }

        [TestCase(GuaranteedTypeEnum.Owner, true)]
        public void IsGuaranteedTypeOwner_DeveRefletirOTipoDefinido(GuaranteedTypeEnum type, bool esperado)
        {
            // The single case sets Owner and expects IsGuaranteedTypeOwner to answer true.
            var sut = new Measurement { GuaranteedTypeEnum = type };

            Assert.That(sut.IsGuaranteedTypeOwner(), Is.EqualTo(esperado), "sut.IsGuaranteedTypeOwner()");
        }

        [TestCase(PartnerSourceEnum.Owner, true)]
        public void IsPartnerSourceOwner_DeveRefletirAOrigemDefinida(PartnerSourceEnum source, bool esperado)
        {
            // The single case sets Owner and expects IsPartnerSourceOwner to answer true.
            var sut = new Measurement { PartnerSourceEnum = source };

            Assert.That(sut.IsPartnerSourceOwner(), Is.EqualTo(esperado), "sut.IsPartnerSourceOwner()");
        }

        [Test]
        public void RefreshTotal_ComDuasLinhasMedidasComOMesmoImposto_DeveCriarUmSoImpostoNoCabecalho()
        {
            // Two lines with the same WtCode merge into one header tax, and their sums add: 15 +
            // 15 = 30.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, MeasurementValue = 100m, Taxes = new List<MeasurementLineTax> { new MeasurementLineTax { WtCode = "W05", Category = "R", TaxSum = 15m } } };
            var line2 = new MeasurementLine { MeasurementTotal = 100m, MeasurementValue = 100m, Taxes = new List<MeasurementLineTax> { new MeasurementLineTax { WtCode = "W05", Category = "R", TaxSum = 15m } } };
            var sut = new Measurement { Lines = new List<MeasurementLine> { line1, line2 } };

            sut.RefreshTotal();

            Assert.That(sut.Taxes, Has.Count.EqualTo(1), "sut.Taxes");
            Assert.That(sut.TaxTotal, Is.EqualTo(30m), "sut.TaxTotal");
        }

        /// <summary>
        /// A line with its own discount takes no share of the header discount, and the lines after it
        /// still take theirs: 19 / 190 * 100 = 10.
        /// </summary>
        [Test]
        public void RefreshTotal_ComLinhaComDescontoProprioAntesDeOutraLinha_DeveRatearODescontoNasLinhasSeguintes()
        {
            // line1 adds 100 - 10 = 90 to the 190 base but keeps its own Discount of 10 rather
            // than taking a share of the header discount.
            var line1 = new MeasurementLine { MeasurementTotal = 100m, Discount = 10m, UseDiscountLine = true };
            var line2 = new MeasurementLine { MeasurementTotal = 100m };
            var sut = new Measurement
            {
                Lines = new List<MeasurementLine> { line1, line2 },
                Discounts = new List<MeasurementDiscount> { new MeasurementDiscount { DiscTotal = 19m } }
            };

            sut.RefreshTotal();

            Assert.That(line1.Discount, Is.EqualTo(10m), "line1.Discount");
            Assert.That(line2.Discount, Is.EqualTo(10m), "line2.Discount");
        }

        [Test]
        public void RefreshTotal_ComTodasAsLinhasComDescontoProprio_DeveManterODescontoDasLinhas()
        {
            // With no header discount, RefreshTotal leaves the own Discount of 10 on a
            // UseDiscountLine line as it was set.
            var line = new MeasurementLine { MeasurementTotal = 100m, Discount = 10m, UseDiscountLine = true };
            var sut = new Measurement { Lines = new List<MeasurementLine> { line } };

            sut.RefreshTotal();

            Assert.That(line.Discount, Is.EqualTo(10m), "line.Discount");
        }
    }
}

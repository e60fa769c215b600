namespace ContractOne.Tests.Domain.Contracts.ContractLines
{
    using System;
    using System.Collections.Generic;
    using NUnit.Framework;
    using ContractOne.Common.Localizations;
    using ContractOne.Domain.Contracts.ContractLines;
    using ContractOne.Domain.Contracts.ContractLines.Apportionments;
    using ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations;
    using ContractOne.Domain.Contracts.ContractLines.Installments;
    using ContractOne.Domain.Contracts.Readjustments;
    using ContractOne.Domain.UserFieldsDoc;
    using ContractOne.Domain.Sbo.Items;
    using ContractOne.Domain.Measurements;
    using ContractOne.Tests.Domain.Contracts.Helpers;

    /// <summary>
    /// Testes da entidade <see cref="ContractOne.Domain.Contracts.ContractLines.ContractLine"/>.
    /// </summary>
    [TestFixture]
    public class ContractLineTests
    {
        #region Construtor

        /// <summary>
        /// Verifica se o construtor inicializa todas as coleções da linha.
        /// </summary>
        [Test]
        public void Construtor_DeveInicializarColecoes_QuandoLinhaForCriada()
        {
            // The constructor must create every collection, because validations such as
            // Installments.Add run on a new line without any null check by the caller.
            var linha = new ContractLine();

            Assert.Multiple(() =>
            {
                Assert.That(linha.Installments, Is.Not.Null);
                Assert.That(linha.Apportionments, Is.Not.Null);
                Assert.That(linha.Negotiations, Is.Not.Null);
                Assert.That(linha.UserFieldsTemp, Is.Not.Null);
                Assert.That(linha.ItemToBillDTO, Is.Not.Null);
            });
        }

        #endregion

        #region Propriedades escalares

        /// <summary>
        /// Verifica se as propriedades escalares armazenam os valores atribuídos.
        /// </summary>
        [Test]
        public void PropriedadesEscalares_DevemArmazenarOsValoresAtribuidos_QuandoForemDefinidas()
        {
            var dataAniversario = new DateTime(2026, 2, 1);
            var dataFaturamentoBase = new DateTime(2026, 3, 1);

            // Distinct values from 1 to 23 catch any property whose getter returns another
            // property's backing field.
            var linha = new ContractLine()
            {
                ContractAdditiveLineId = 1,
                LineNum = 2,
                Guarantee = 3,
                UsageId = 4,
                ApportionmentEffectiveId = "APP01",
                BirthdayDate = dataAniversario,
                TaxRate = 5,
                TaxBase = 6,
                TaxCalcBase = 7,
                QuantityHired = 8,
                TreeType = 9,
                QuotationLineNum = 10,
                Delivered = true,
                FinancialIndexId = 11,
                Readjusted = true,
                ParticipationPercent = 12,
                ByParticipation = true,
                ContractLineRefId = 13,
                DocumentLineSheetId = 14,
                DateBillingBase = dataFaturamentoBase,
                UseListItems = 15,
                DueDateBaseDay = 16,
                DateBillingBaseDay = 17,
                GuaranteedSeq = 18,
                Prorated = true,
                ProratedBaseValue = 19,
                SaleReportValueBase = 20,
                DistributionPercent = 21,
                GrossUpPercent = 22,
                MonthlyLimit = 23,
                HasParticipation = true,
            };

            Assert.Multiple(() =>
            {
                Assert.That(linha.ContractAdditiveLineId, Is.EqualTo(1));
                Assert.That(linha.LineNum, Is.EqualTo(2));
                // Integer literals are assigned to decimal properties, so the expectations use the
                // m suffix to compare decimal with decimal.
                Assert.That(linha.Guarantee, Is.EqualTo(3m));
                Assert.That(linha.UsageId, Is.EqualTo(4));
                Assert.That(linha.ApportionmentEffectiveId, Is.EqualTo("APP01"));
                Assert.That(linha.BirthdayDate, Is.EqualTo(dataAniversario));
                Assert.That(linha.TaxRate, Is.EqualTo(5m));
                Assert.That(linha.TaxBase, Is.EqualTo(6m));
                Assert.That(linha.TaxCalcBase, Is.EqualTo(7m));
                Assert.That(linha.QuantityHired, Is.EqualTo(8m));
                Assert.That(linha.TreeType, Is.EqualTo(9));
                Assert.That(linha.QuotationLineNum, Is.EqualTo(10));
                Assert.That(linha.Delivered, Is.True);
                Assert.That(linha.FinancialIndexId, Is.EqualTo(11));
                Assert.That(linha.Readjusted, Is.True);
                Assert.That(linha.ParticipationPercent, Is.EqualTo(12m));
                Assert.That(linha.ByParticipation, Is.True);
                Assert.That(linha.ContractLineRefId, Is.EqualTo(13));
                Assert.That(linha.DocumentLineSheetId, Is.EqualTo(14));
                Assert.That(linha.DateBillingBase, Is.EqualTo(dataFaturamentoBase));
                Assert.That(linha.UseListItems, Is.EqualTo(15));
                Assert.That(linha.DueDateBaseDay, Is.EqualTo(16));
                Assert.That(linha.DateBillingBaseDay, Is.EqualTo(17));
                Assert.That(linha.GuaranteedSeq, Is.EqualTo(18));
                Assert.That(linha.Prorated, Is.True);
                Assert.That(linha.ProratedBaseValue, Is.EqualTo(19m));
                Assert.That(linha.SaleReportValueBase, Is.EqualTo(20m));
                Assert.That(linha.DistributionPercent, Is.EqualTo(21m));
                Assert.That(linha.GrossUpPercent, Is.EqualTo(22m));
                Assert.That(linha.MonthlyLimit, Is.EqualTo(23m));
                Assert.That(linha.HasParticipation, Is.True);
            });
        }

        #endregion

        #region ValidDueDateBase

        /// <summary>
        /// Verifica se o vencimento base válido aceita uma data informada.
        /// </summary>
        [Test]
        public void ValidDueDateBase_NaoDeveLancarExcecao_QuandoVencimentoBaseForInformado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.DueDateBase = new DateTime(2026, 5, 10);

            // Any set date passes. The test below relies on the helper leaving DueDateBase at its
            // default.
            Assert.DoesNotThrow(() => linha.ValidDueDateBase());
        }

        /// <summary>
        /// Verifica se o vencimento base inválido rejeita data padrão do sistema.
        /// </summary>
        [Test]
        public void ValidDueDateBase_DeveLancarExcecao_QuandoVencimentoBaseNaoForInformado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // The helper does not set DueDateBase, so the default DateTime counts as "not
            // informed".
            var ex = Assert.Catch<Exception>(() => linha.ValidDueDateBase());

            Assert.That(ex.Message, Is.EqualTo("Vencimento base não informado".i18n()));
        }
        #endregion

        #region Installments

        #region Installment Balance

        /// <summary>
        /// Verifica se a validação das parcelas aceita quando o total das parcelas confere com o saldo da linha.
        /// </summary>
        [Test]
        public void VerifyTotalInstallments_NaoDeveLancarExcecao_QuandoTotalDasParcelasCoincidirComOSaldoDaLinha()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 120, 0);

            // The helper's balance argument, 120, is the value the installment total is compared
            // against.
            Assert.DoesNotThrow(() => linha.VerifyTotalInstallments(120m));
        }

        /// <summary>
        /// Verifica se a validação das parcelas rejeita divergência com o saldo da linha.
        /// </summary>
        [Test]
        public void VerifyTotalInstallments_DeveLancarExcecao_QuandoTotalDasParcelasDivergirDoSaldoDaLinha()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 120, 0);

            // A difference of a single cent, 120 against 119.99, must be rejected, so the
            // comparison has no tolerance beyond the six-place rounding.
            var ex = Assert.Catch<Exception>(() => linha.VerifyTotalInstallments(119.99m));

            Assert.That(ex.Message, Is.EqualTo("Acumulado do total de parcelas é diferente do valor do item".i18n()));
        }

        /// <summary>
        /// Verifica se a validação das parcelas arredonda o saldo da linha em seis casas decimais.
        /// </summary>
        [Test]
        public void VerifyTotalInstallments_DeveArredondarOSaldoEmSeisCasas_QuandoSaldoTiverMaisCasasDecimais()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // The balance has seven decimal places. 100.1234567 rounded to six places is
            // 100.123457, which matches the installment total. Without the rounding, the
            // comparison would differ in the last digit and throw.
            linha.LineTotalBalance = 100.1234567m;

            Assert.DoesNotThrow(() => linha.VerifyTotalInstallments(100.123457m));
        }
        #endregion

        #region Value Type

        /// <summary>
        /// Verifica se o tipo de valor aceita informado quando o faturamento é por valor da linha.
        /// </summary>
        [Test]
        public void ValidReadjustmentValueType_NaoDeveLancarExcecao_QuandoFaturamentoForPorValorDaLinha()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.ByRecurrence, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.PriceList;

            // A price list value type is allowed when billing is by line value, here ByRecurrence.
            Assert.DoesNotThrow(() => linha.ValidReadjustmentValueType(false));
        }

        /// <summary>
        /// Verifica se o tipo de valor aceita nulo em qualquer tipo de faturamento.
        /// </summary>
        [Test]
        public void ValidReadjustmentValueType_NaoDeveLancarExcecao_QuandoTipoDoValorDoReajusteNaoForInformado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.None;

            // None is accepted for every billing type.
            Assert.DoesNotThrow(() => linha.ValidReadjustmentValueType(false));
        }

        /// <summary>
        /// Verifica se o tipo de valor rejeita informado quando o faturamento não é por valor da linha.
        /// </summary>
        [Test]
        public void ValidReadjustmentValueType_DeveLancarExcecao_QuandoFaturamentoNaoForRecorrenteEHouverTipoDeReajuste()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.PriceList;

            // A value type set on Installment billing is refused.
            Assert.Catch<Exception>(() => linha.ValidReadjustmentValueType(false));
        }

        /// <summary>
        /// Verifica se o tipo de valor é limpo quando a propriedade <paramref name="setNone"/> é verdadeira.
        /// </summary>
        [Test]
        public void ValidReadjustmentValueType_DeveLimparOTipoDoValorDoReajuste_QuandoSetNoneForVerdadeiro()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.PriceList;

            // With setNone true the method still throws, but it first resets the type to None.
            // Callers must expect both the exception and the cleared field.
            Assert.Catch<Exception>(() => linha.ValidReadjustmentValueType(true));
            // This checks the state after the exception, so the reset must happen before the throw
            // and not after it.
            Assert.That(linha.ReadjustmentValueTypeEnum, Is.EqualTo(ReadjustmentValueTypeEnum.None));
        }
        #endregion

        #region Validação da medição inicial

        /// <summary>
        /// Verifica o saldo usado na validação da medição inicial para cada tipo de faturamento.
        /// </summary>
        [TestCase(BillingTypeEnum.Measurement, 100)]
        [TestCase(BillingTypeEnum.Installment, 100)]
        [TestCase(BillingTypeEnum.ByMeasuredInstallment, 300)]
        [TestCase(BillingTypeEnum.ByRecurrence, 300)]
        [TestCase(BillingTypeEnum.Calculation, 0)]
        [TestCase(BillingTypeEnum.None, 0)]
        public void GetBalanceToValidMsrInitial_DeveCalcularOSaldoConformeOTipoDeFaturamento(BillingTypeEnum tipoFaturamento, decimal esperado)
        {
            // Balance 100 and 3 installments. Measurement and Installment expect the plain
            // balance of 100, while ByMeasuredInstallment and ByRecurrence expect 100 × 3 = 300.
            // Calculation and None expect 0, so a new billing type with no branch falls to zero.
            var linha = ContractLineHelper.CriaLinha(1, tipoFaturamento, CalculationTypeEnum.None, 10m, 5m, 100m, 3);

            decimal resultado = linha.GetBalanceToValidMsrInitial();

            Assert.That(resultado, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Verifica o saldo de quantidade usado na validação da medição inicial para cada tipo de faturamento.
        /// </summary>
        [TestCase(BillingTypeEnum.Measurement, 10)]
        [TestCase(BillingTypeEnum.Installment, 10)]
        [TestCase(BillingTypeEnum.ByMeasuredInstallment, 30)]
        [TestCase(BillingTypeEnum.ByRecurrence, 30)]
        [TestCase(BillingTypeEnum.Calculation, 0)]
        [TestCase(BillingTypeEnum.None, 0)]
        public void GetQuantityBalanceToValidMsrInitial_DeveCalcularOSaldoQuantidadeConformeOTipoDeFaturamento(BillingTypeEnum tipoFaturamento, decimal esperado)
        {
            // This is the same split for quantity. With quantity 10 and 3 installments, the
            // line-value types give 10 × 3 = 30, Measurement and Installment give 10, and the
            // rest give 0.
            var linha = ContractLineHelper.CriaLinha(1, tipoFaturamento, CalculationTypeEnum.None, 10m, 5m, 50, 3);

            decimal resultado = linha.GetQuantityBalanceToValidMsrInitial();

            Assert.That(resultado, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Verifica se a medição inicial é válida quando o valor está dentro do saldo da linha.
        /// </summary>
        [Test]
        public void ValidInitialBalance_NaoDeveLancarExcecao_QuandoMedicaoInicialCouberNoSaldoDaLinha()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 100m, 0);

            // Equal to the balance is allowed, which pins the boundary as less than or equal.
            Assert.DoesNotThrow(() => linha.ValidInitialBalance(100m));
        }

        /// <summary>
        /// Verifica se a medição inicial é rejeitada quando o valor supera o saldo da linha.
        /// </summary>
        [Test]
        public void ValidInitialBalance_DeveLancarExcecao_QuandoMedicaoInicialSuperarOSaldoDaLinha()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 100m, 0);

            // The balance is 100 and the initial measurement is 100.01. Exceeding the balance by
            // one cent throws, while exactly 100 is accepted, as the previous test shows, so the
            // limit is inclusive.
            var ex = Assert.Catch<Exception>(() => linha.ValidInitialBalance(100.01m));

            Assert.That(ex.Message, Is.EqualTo("Valor da medição inicial não pode ser superior ao saldo da linha".i18n()));
        }

        /// <summary>
        /// Verifica se a quantidade da medição inicial é válida quando cabe no saldo quantidade da linha.
        /// </summary>
        [Test]
        public void ValidInitialBalanceQuantity_NaoDeveLancarExcecao_QuandoQuantidadeCouberNoSaldoQuantidade()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            Assert.DoesNotThrow(() => linha.ValidInitialBalanceQuantity(10m));
        }

        /// <summary>
        /// Verifica se a quantidade da medição inicial é rejeitada quando supera o saldo quantidade da linha.
        /// </summary>
        [Test]
        public void ValidInitialBalanceQuantity_DeveLancarExcecao_QuandoQuantidadeSuperarOSaldoQuantidade()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // The quantity balance is 10 for Measurement, so 11 is rejected and 10 is accepted.
            // The limit is inclusive.
            var ex = Assert.Catch<Exception>(() => linha.ValidInitialBalanceQuantity(11m));

            Assert.That(ex.Message, Is.EqualTo("Quantidade da medição inicial não pode ser superior ao saldo quantidade da linha".i18n()));
        }
        #endregion

        #region Inicial Balance Zero

        /// <summary>
        /// Verifica se zerar a medição inicial reinicia o valor e a quantidade da linha.
        /// </summary>
        [Test]
        public void SetInitialBalanceZero_DeveZerarValorEQuantidadeDaMedicaoInicial_QuandoChamado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // Nonzero starting values show that both fields are reset.
            linha.InicialBalance = 50m;
            linha.InicialBalanceQuantity = 5m;

            linha.SetInitialBalanceZero();

            Assert.Multiple(() =>
            {
                Assert.That(linha.InicialBalance, Is.EqualTo(decimal.Zero));
                Assert.That(linha.InicialBalanceQuantity, Is.EqualTo(decimal.Zero));
            });
        }
        #endregion
        #endregion

        #region Source

        /// <summary>
        /// Verifica se é origem do aditivo quando a origem Enum é aditivo.
        /// </summary>
        [Test]
        public void IsSourceAdditive_DeveRetornarVerdadeiro_QuandoOrigemForAditivo()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SourceEnum = LineSourceNum.Additive;

            // Additive as the source is enough on its own.
            Assert.That(linha.IsSourceAdditive(), Is.True);
        }

        /// <summary>
        /// Verifica se é origem do aditivo quando a linha está vinculada a um aditivo.
        /// </summary>
        [Test]
        public void IsSourceAdditive_DeveRetornarVerdadeiro_QuandoLinhaEstiverVinculadaAUmAditivo()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SourceEnum = LineSourceNum.Contract;
            // A Contract source still counts as additive once ContractAdditiveId is set, so either
            // condition makes the result true.
            linha.ContractAdditiveId = 4;

            Assert.That(linha.IsSourceAdditive(), Is.True);
        }

        /// <summary>
        /// Verifica se não é origem do aditivo quando a origem é o contrato sem aditivo vinculado.
        /// </summary>
        [Test]
        public void IsSourceAdditive_DeveRetornarFalso_QuandoOrigemForOContratoSemAditivo()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SourceEnum = LineSourceNum.Contract;

            // A Contract source with no additive Id set is the only false case shown.
            Assert.That(linha.IsSourceAdditive(), Is.False);
        }
        #endregion

        #region Balance

        /// <summary>
        /// Verifica se existe saldo positivo na linha.
        /// </summary>
        [TestCase(10, true)]
        [TestCase(0, false)]
        [TestCase(-1, false)]
        public void HasBalance_DeveIndicarSeExisteSaldoValor_QuandoSaldoForAvaliado(decimal saldo, bool esperado)
        {
            // Only a strictly positive balance counts. Zero and negative both give false.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, saldo, 0);

            Assert.That(linha.HasBalance(), Is.EqualTo(esperado));
        }
        #endregion

        #region Liberated

        /// <summary>
        /// Verifica se a linha está liberada conforme o campo <see cref="ContractLine.Liberated"/>.
        /// </summary>
        [TestCase(true)]
        [TestCase(false)]
        public void IsLibered_DeveRefletirOCampoLiberated_QuandoLinhaForAvaliada(bool liberada)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.Liberated = liberada;

            Assert.That(linha.IsLibered(), Is.EqualTo(liberada));
        }
        #endregion

        #region Billing Type

        /// <summary>
        /// Verifica se a linha possui algum tipo de faturamento definido.
        /// </summary>
        [TestCase(BillingTypeEnum.None, false)]
        [TestCase(BillingTypeEnum.Measurement, true)]
        [TestCase(BillingTypeEnum.Installment, true)]
        [TestCase(BillingTypeEnum.Calculation, true)]
        public void IsToBilling_DeveIndicarSeALinhaPossuiTipoDeFaturamento(BillingTypeEnum tipo, bool esperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, tipo, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // Any billing type other than None means the line is billed.
            Assert.That(linha.IsToBilling(), Is.EqualTo(esperado));
        }

        /// <summary>
        /// Verifica se cada método "IsBillingBy*" identifica exatamente o tipo de faturamento correspondente.
        /// </summary>
        /// <param name="tipo">Tipo de faturamento da linha.</param>
        [TestCase(BillingTypeEnum.Measurement)]
        [TestCase(BillingTypeEnum.Installment)]
        [TestCase(BillingTypeEnum.Calculation)]
        [TestCase(BillingTypeEnum.ByRecurrence)]
        [TestCase(BillingTypeEnum.ByMeasuredInstallment)]
        public void IsBillingType_DeveIdentificarApenasOProprioTipo_QuandoTipoDeFaturamentoForDefinido(BillingTypeEnum tipo)
        {
            var linha = ContractLineHelper.CriaLinha(1, tipo, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            var resultados = new Dictionary<BillingTypeEnum, bool>
            {
                { BillingTypeEnum.Measurement, linha.IsBillingByMeasurement() },
                { BillingTypeEnum.Installment, linha.IsBillingByContract() },
                { BillingTypeEnum.Calculation, linha.IsBillingByCalculation() },
                { BillingTypeEnum.ByRecurrence, linha.IsBillingByRecurrence() },
                { BillingTypeEnum.ByMeasuredInstallment, linha.IsBillingByMeasuredInstallment() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    // Each predicate must be true only for its own type, so overlapping checks
                    // fail here.
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(tipo)), $"Tipo {resultado.Key}");
                }
            });
        }

        /// <summary>
        /// Verifica se a linha é faturada por valor quando o faturamento é recorrente ou parcelado medido.
        /// </summary>
        [TestCase(BillingTypeEnum.ByRecurrence, true)]
        [TestCase(BillingTypeEnum.ByMeasuredInstallment, true)]
        [TestCase(BillingTypeEnum.Measurement, false)]
        [TestCase(BillingTypeEnum.Installment, false)]
        public void IsBillingByLineValue_DeveAgruparRecorrenteEParceladoMedido(BillingTypeEnum tipo, bool esperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, tipo, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // Line-value billing groups exactly ByRecurrence and ByMeasuredInstallment.
            Assert.That(linha.IsBillingByLineValue(), Is.EqualTo(esperado));
        }
        #endregion

        #region Disagreement

        /// <summary>
        /// Verifica se cada método "IsDisagreement*" identifica exatamente o status de distrato correspondente.
        /// </summary>
        /// <param name="status">Status de distrato da linha.</param>
        [TestCase(DisagreementContractTypeEnum.None)]
        [TestCase(DisagreementContractTypeEnum.Conclusion)]
        [TestCase(DisagreementContractTypeEnum.Total)]
        [TestCase(DisagreementContractTypeEnum.Parcial)]
        public void IsDisagreement_DeveIdentificarApenasOProprioStatusDeDistrato(DisagreementContractTypeEnum status)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.DisagreedStatusEnum = status;
            var resultados = new Dictionary<DisagreementContractTypeEnum, bool>
            {
                { DisagreementContractTypeEnum.None, linha.IsDisagreementNone() },
                { DisagreementContractTypeEnum.Parcial, linha.IsDisagreementParcial() },
                { DisagreementContractTypeEnum.Total, linha.IsDisagreementTotal() },
                { DisagreementContractTypeEnum.Conclusion, linha.IsDisagreementConclusion() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    // Each status predicate must match only its own status.
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(status)), $"Status {resultado.Key}");
                }
            });
        }

        /// <summary>
        /// Verifica se os grupos de status de distrato total/conclusão e parcial/nenhum são avaliados corretamente.
        /// </summary>
        [TestCase(DisagreementContractTypeEnum.Total, true, false)]
        [TestCase(DisagreementContractTypeEnum.Conclusion, true, false)]
        [TestCase(DisagreementContractTypeEnum.Parcial, false, true)]
        [TestCase(DisagreementContractTypeEnum.None, false, true)]
        public void IsDisagreementAgrupado_DeveAgruparOsStatusDeDistrato(DisagreementContractTypeEnum status, bool esperadoTotalOuConclusao, bool esperadoParcialOuNenhum)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.DisagreedStatusEnum = status;

            Assert.Multiple(() =>
            {
                // Total and Conclusion form one group, and Parcial and None form the other. The
                // two groups are complementary for every status.
                Assert.That(linha.IsDisagreementTotalOrConclusion(), Is.EqualTo(esperadoTotalOuConclusao));
                Assert.That(linha.IsDisagreementParcialOrNone(), Is.EqualTo(esperadoParcialOuNenhum));
            });
        }
        #endregion

        #region Recurrence Type

        /// <summary>
        /// Verifica se a linha não possui recorrência configurada.
        /// </summary>
        [TestCase(RecurrenceTypeEnum.NoRecurrence, true)]
        [TestCase(RecurrenceTypeEnum.Monthly, false)]
        [TestCase(RecurrenceTypeEnum.Yearly, false)]
        public void IsNoRecurrence_DeveIdentificarAusenciaDeRecorrencia(RecurrenceTypeEnum recorrencia, bool esperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.RecurrenceTypeEnum = recorrencia;

            // Only NoRecurrence counts as having no recurrence. Yearly is a recurrence here.
            Assert.That(linha.IsNoRecurrence(), Is.EqualTo(esperado));
        }
        #endregion

        #region Measurement By

        /// <summary>
        /// Verifica se a linha é medida por quantidade, por valor ou não por quantidade conforme o tipo de medição.
        /// </summary>
        /// <param name="tipoMedicao">Tipo de medição da linha.</param>
        /// <param name="esperadoPorQuantidade">Valor esperado de "IsMeasurementByQuantity".</param>
        /// <param name="esperadoPorValor">Valor esperado de "IsMeasurementByValue".</param>
        /// <param name="esperadoNaoPorQuantidade">Valor esperado de "IsNotMeasurementByQuantity".</param>
        [TestCase(MeasurementByEnum.ByQuantity, true, false, false)]
        [TestCase(MeasurementByEnum.ByValue, false, true, true)]
        public void IsMeasurementBy_DeveIdentificarOTipoDeMedicao(MeasurementByEnum tipoMedicao, bool esperadoPorQuantidade, bool esperadoPorValor, bool esperadoNaoPorQuantidade)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.MeasurementByEnum = tipoMedicao;

            Assert.Multiple(() =>
            {
                Assert.That(linha.IsMeasurementByQuantity(), Is.EqualTo(esperadoPorQuantidade));
                Assert.That(linha.IsMeasurementByValue(), Is.EqualTo(esperadoPorValor));
                // ByValue is reported both as by value and as not by quantity. The two predicates
                // are not simply complementary for other values.
                Assert.That(linha.IsNotMeasurementByQuantity(), Is.EqualTo(esperadoNaoPorQuantidade));
            });
        }
        #endregion

        #region Process Type

        /// <summary>
        /// Verifica se a linha é garantia de preço conforme o tipo de processo da linha.
        /// </summary>
        [TestCase(LineProcessTypeEnum.PriceGuarantee, true)]
        [TestCase(LineProcessTypeEnum.None, false)]
        public void IsPriceGuarantee_DeveIdentificarLinhaComGarantiaDePreco(LineProcessTypeEnum tipo, bool esperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.LineProcessTypeEnum = tipo;

            // Only the PriceGuarantee process type returns true.
            Assert.That(linha.IsPriceGuarantee(), Is.EqualTo(esperado));
        }
        #endregion

        #region Readjustment

        /// <summary>
        /// Verifica se cada método "IsReadjustmentValueType*" identifica exatamente o tipo de valor correspondente.
        /// </summary>
        /// <param name="tipo">Tipo do valor do reajuste da linha.</param>
        /// <param name="esperadoListaDePrecos">Valor esperado de "IsPriceList".</param>
        /// <param name="esperadoNenhum">Valor esperado de "IsReadjustmentValueTypeNone".</param>
        [TestCase(ReadjustmentValueTypeEnum.PriceList, true, false)]
        [TestCase(ReadjustmentValueTypeEnum.None, false, true)]
        public void IsReadjustmentValueType_DeveIdentificarOTipoDoValorDoReajuste(ReadjustmentValueTypeEnum tipo, bool esperadoListaDePrecos, bool esperadoNenhum)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ReadjustmentValueTypeEnum = tipo;

            Assert.Multiple(() =>
            {
                Assert.That(linha.IsPriceList(), Is.EqualTo(esperadoListaDePrecos));
                Assert.That(linha.IsReadjustmentValueTypeNone(), Is.EqualTo(esperadoNenhum));
            });
        }
        /// <summary>
        /// Verifica se a linha é válida para reajuste quando possui saldo e não possui garantia de preço.
        /// </summary>
        [Test]
        public void IsValidLineToReadjust_DeveRetornarVerdadeiro_QuandoLinhaTiverSaldoESemGarantiaDePreco()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 100, 0);

            // A balance of 100 and no price guarantee make the line eligible for readjustment.
            Assert.That(linha.IsValidLineToReadjust(), Is.True);
        }

        /// <summary>
        /// Verifica se a linha não é válida para reajuste quando possui garantia de preço.
        /// </summary>
        [Test]
        public void IsValidLineToReadjust_DeveRetornarFalso_QuandoLinhaTiverGarantiaDePreco()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 100, 0);
            // A price guarantee excludes the line even when it has a balance.
            linha.LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee;

            Assert.That(linha.IsValidLineToReadjust(), Is.False);
        }

        /// <summary>
        /// Verifica se a linha não é válida para reajuste quando não possui saldo.
        /// </summary>
        [Test]
        public void IsValidLineToReadjust_DeveRetornarFalso_QuandoLinhaNaoTiverSaldo()
        {
            // A zero balance excludes the line, consistent with HasBalance requiring a value above
            // zero.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 0m, 0);

            Assert.That(linha.IsValidLineToReadjust(), Is.False);
        }
        #endregion

        #region Sale Rep Range

        /// <summary>
        /// Verifica se cada método "IsSaleRepRangeType*" identifica exatamente o tipo de intervalo correspondente.
        /// </summary>
        /// <param name="tipo">Tipo de intervalo da linha.</param>
        [TestCase(SaleRepRangeTypeEnum.None)]
        [TestCase(SaleRepRangeTypeEnum.OneValueRange)]
        [TestCase(SaleRepRangeTypeEnum.EachValueRange)]
        public void IsSaleRepRangeType_DeveIdentificarApenasOProprioTipoDeIntervalo(SaleRepRangeTypeEnum tipo)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SaleRepRangeTypeEnum = tipo;
            var resultados = new Dictionary<SaleRepRangeTypeEnum, bool>
            {
                { SaleRepRangeTypeEnum.None, linha.IsSaleRepRangeTypeNone() },
                { SaleRepRangeTypeEnum.OneValueRange, linha.IsSaleRepRangeTypeOneValueRange() },
                { SaleRepRangeTypeEnum.EachValueRange, linha.IsSaleRepRangeTypeEachValueRange() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(tipo)), $"Tipo {resultado.Key}");
                }
            });
        }
        #endregion

        #region Sale Report Value Source

        /// <summary>
        /// Verifica se cada método "IsSaleRepValueSource*" identifica exatamente a origem do valor correspondente.
        /// </summary>
        /// <param name="origem">Origem do valor do informativo de venda da linha.</param>
        [TestCase(SaleReportValueSourceEnum.None)]
        [TestCase(SaleReportValueSourceEnum.PercentageAboutSaleReport)]
        [TestCase(SaleReportValueSourceEnum.FixedValue)]
        [TestCase(SaleReportValueSourceEnum.HighestValue)]
        public void IsSaleRepValueSource_DeveIdentificarApenasAPropriaOrigemDoValor(SaleReportValueSourceEnum origem)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SaleReportValueSourceEnum = origem;
            var resultados = new Dictionary<SaleReportValueSourceEnum, bool>
            {
                { SaleReportValueSourceEnum.None, linha.IsSaleRepValueSourceNone() },
                { SaleReportValueSourceEnum.PercentageAboutSaleReport, linha.IsSaleRepValueSourcePercAboutSaleReport() },
                { SaleReportValueSourceEnum.FixedValue, linha.IsSaleRepValueSourceFixedValue() },
                { SaleReportValueSourceEnum.HighestValue, linha.IsSaleRepValueSourceHighestValue() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(origem)), $"Origem {resultado.Key}");
                }
            });
        }

        /// <summary>
        /// Verifica se cada método "IsSaleRepValueSource*(origem)" avalia a origem recebida por parâmetro.
        /// </summary>
        /// <param name="origem">Origem do valor do informativo de venda informada por parâmetro.</param>
        [TestCase(SaleReportValueSourceEnum.None)]
        [TestCase(SaleReportValueSourceEnum.PercentageAboutSaleReport)]
        [TestCase(SaleReportValueSourceEnum.FixedValue)]
        [TestCase(SaleReportValueSourceEnum.HighestValue)]
        public void IsSaleRepValueSource_DeveAvaliarAOrigemRecebidaPorParametro_QuandoSobrecargaForUtilizada(SaleReportValueSourceEnum origem)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // The line's own source is fixed at HighestValue, so any match for another source
            // proves the overloads read their argument, not the field.
            linha.SaleReportValueSourceEnum = SaleReportValueSourceEnum.HighestValue;
            var resultados = new Dictionary<SaleReportValueSourceEnum, bool>
            {
                { SaleReportValueSourceEnum.None, linha.IsSaleRepValueSourceNone(origem) },
                { SaleReportValueSourceEnum.PercentageAboutSaleReport, linha.IsSaleRepValueSourcePercAboutSaleReport(origem) },
                { SaleReportValueSourceEnum.FixedValue, linha.IsSaleRepValueSourceFixedValue(origem) },
                { SaleReportValueSourceEnum.HighestValue, linha.IsSaleRepValueSourceHighestValue(origem) },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(origem)), $"Origem {resultado.Key}");
                }
            });
        }
        #endregion

        #region Condominium Index

        /// <summary>
        /// Verifica se cada método "IsCondominiumIndexType*" identifica exatamente o tipo de índice condominial correspondente.
        /// </summary>
        /// <param name="tipo">Tipo de índice condominial da linha.</param>
        [TestCase(CondominiumIndexTypeEnum.None)]
        [TestCase(CondominiumIndexTypeEnum.CommonCharges)]
        [TestCase(CondominiumIndexTypeEnum.CondominiumFee)]
        public void IsCondominiumIndexType_DeveIdentificarApenasOProprioIndice(CondominiumIndexTypeEnum tipo)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.CondominiumIndexTypeEnum = tipo;
            var resultados = new Dictionary<CondominiumIndexTypeEnum, bool>
            {
                { CondominiumIndexTypeEnum.None, linha.IsCondominiumIndexTypeNone() },
                { CondominiumIndexTypeEnum.CommonCharges, linha.IsCondominiumIndexTypeCommonCharges() },
                { CondominiumIndexTypeEnum.CondominiumFee, linha.IsCondominiumIndexTypeCondominiumFee() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(tipo)), $"Tipo {resultado.Key}");
                }
            });
        }
        #endregion

        #region Product Price Source

        /// <summary>
        /// Verifica se cada método "IsProductPriceSource*" identifica exatamente a origem do preço correspondente.
        /// </summary>
        /// <param name="origem">Origem do preço do produto da linha.</param>
        [TestCase(ProductPriceSourceEnum.None)]
        [TestCase(ProductPriceSourceEnum.CalculationFactor)]
        [TestCase(ProductPriceSourceEnum.AreaTotal)]
        public void IsProductPriceSource_DeveIdentificarApenasAPropriaOrigemDoPreco(ProductPriceSourceEnum origem)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ProductPriceSourceEnum = origem;
            var resultados = new Dictionary<ProductPriceSourceEnum, bool>
            {
                { ProductPriceSourceEnum.None, linha.IsProductPriceSourceNone() },
                { ProductPriceSourceEnum.CalculationFactor, linha.IsProductPriceSourceCalculationFactor() },
                { ProductPriceSourceEnum.AreaTotal, linha.IsProductPriceSourceAreaTotal() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(origem)), $"Origem {resultado.Key}");
                }
            });
        }
        #endregion

        #region Guaranteed Minimum

        /// <summary>
        /// Verifica se cada método "IsGuaranteedMinimumType*" identifica exatamente o tipo de garantido mínimo correspondente.
        /// </summary>
        /// <param name="tipo">Tipo de garantido mínimo da linha.</param>
        /// <param name="esperadoNenhum">Valor esperado de "IsGuaranteedMinimumTypeNone".</param>
        /// <param name="esperadoValorMinimo">Valor esperado de "IsGuaranteedMinimumTypeMinimumValue".</param>
        [TestCase(GuaranteedMinimumTypeEnum.None, true, false)]
        [TestCase(GuaranteedMinimumTypeEnum.MinimumValue, false, true)]
        public void IsGuaranteedMinimumType_DeveIdentificarOTipoDeGarantidoMinimo(GuaranteedMinimumTypeEnum tipo, bool esperadoNenhum, bool esperadoValorMinimo)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.GuaranteedMinimumTypeEnum = tipo;

            Assert.Multiple(() =>
            {
                Assert.That(linha.IsGuaranteedMinimumTypeNone(), Is.EqualTo(esperadoNenhum));
                Assert.That(linha.IsGuaranteedMinimumTypeMinimumValue(), Is.EqualTo(esperadoValorMinimo));
            });
        }
        #endregion

        #region Calculation Type

        /// <summary>
        /// Verifica se cada método "IsCalculationType*" identifica exatamente o tipo de cálculo correspondente.
        /// </summary>
        /// <param name="tipo">Tipo de cálculo da linha.</param>
        [TestCase(CalculationTypeEnum.None)]
        [TestCase(CalculationTypeEnum.SpreadSheet)]
        [TestCase(CalculationTypeEnum.Expression)]
        [TestCase(CalculationTypeEnum.Report)]
        [TestCase(CalculationTypeEnum.ExpenseApportionment)]
        [TestCase(CalculationTypeEnum.MinimumValue)]
        [TestCase(CalculationTypeEnum.DistributionInvestor)]
        public void IsCalculationType_DeveIdentificarApenasOProprioTipoDeCalculo(CalculationTypeEnum tipo)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, tipo, 10m, 5m, 50, 0);
            var resultados = new Dictionary<CalculationTypeEnum, bool>
            {
                { CalculationTypeEnum.None, linha.IsCalculationTypeNone() },
                { CalculationTypeEnum.SpreadSheet, linha.IsCalculationTypeSpreadSheet() },
                { CalculationTypeEnum.Expression, linha.IsCalculationTypeExpression() },
                { CalculationTypeEnum.Report, linha.IsCalculationTypeReport() },
                { CalculationTypeEnum.ExpenseApportionment, linha.IsCalculationTypeExpApportionment() },
                { CalculationTypeEnum.MinimumValue, linha.IsCalculationTypeMinimumValue() },
                { CalculationTypeEnum.DistributionInvestor, linha.IsCalculationTypeDistributionInvestor() },
            };

            Assert.Multiple(() =>
            {
                foreach (var resultado in resultados)
                {
                    // Every calculation type predicate must be exclusive, including MinimumValue
                    // and DistributionInvestor.
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key.Equals(tipo)), $"Tipo {resultado.Key}");
                }
            });
        }

        /// <summary>
        /// Verifica se o tipo de cálculo não é manual quando usa um tipo do sistema.
        /// </summary>
        [Test]
        public void IsCalculationTypeManual_DeveRetornarFalso_QuandoTipoDeCalculoPertencerAoEnumDoSistema()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.Expression, 10m, 5m, 50, 0);

            // A system enum value such as Expression is never manual.
            Assert.That(linha.IsCalculationTypeManual(), Is.False);
        }

        /// <summary>
        /// Verifica se o tipo de cálculo é manual quando foi criado pelo usuário.
        /// </summary>
        [Test]
        public void IsCalculationTypeManual_DeveRetornarVerdadeiro_QuandoTipoDeCalculoForCriadoPeloUsuario()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // A CalculationTypeId with no matching enum member marks the type as user-created. The
            // enum stays None while the Id is set, so the manual check must look at the Id, not
            // only the enum.
            linha.CalculationTypeId = 999;

            Assert.That(linha.IsCalculationTypeManual(), Is.True);
        }
        /// <summary>
        /// Verifica a descrição retornada para cada tipo de cálculo conhecido e para o tipo desconhecido (mapeado para
        /// <see cref="CalculationTypeEnum.None"/>).
        /// </summary>
        /// <param name="tipo">Tipo de cálculo da linha.</param>
        /// <param name="descricaoEsperada">Descrição esperada do tipo de cálculo.</param>
        [TestCase(CalculationTypeEnum.SpreadSheet, "Planilha")]
        [TestCase(CalculationTypeEnum.Report, "Informativo de Venda")]
        [TestCase(CalculationTypeEnum.Expression, "Expressão")]
        [TestCase(CalculationTypeEnum.ExpenseApportionment, "Rateio de Despesas")]
        [TestCase(CalculationTypeEnum.MinimumValue, "Valor Mínimo")]
        [TestCase(CalculationTypeEnum.None, "Não Definido")]
        [TestCase(CalculationTypeEnum.DistributionInvestor, "Não Definido")]
        public void GetCalculationTypeDesc_DeveRetornarADescricaoDoTipoDeCalculo(CalculationTypeEnum tipo, string descricaoEsperada)
        {
            // DistributionInvestor has no description of its own and falls back to "Não Definido",
            // like None.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, tipo, 10m, 5m, 50, 0);

            string resultado = linha.GetCalculationTypeDesc();

            // Both sides pass through i18n, so the test compares translated text under the current
            // culture.
            Assert.That(resultado, Is.EqualTo(descricaoEsperada.i18n()));
        }
        #endregion

        #region Calculation by Expression

        /// <summary>
        /// Verifica se é possível usar parâmetros em expressões quando a linha é calculada por expressão e não cobra saldo negativo.
        /// </summary>
        [Test]
        public void CanUseExpressionParam_DeveRetornarVerdadeiro_QuandoForCalculoPorExpressaoSemCobrancaDeSaldoNegativo()
        {
            // The calculation helper builds a ByCalculation line. The last two arguments are the
            // values that the price and quantity checks read; see the tests that pass 0 for each.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);

            Assert.That(linha.CanUseExpressionParam(), Is.True);
        }

        /// <summary>
        /// Verifica se não é possível usar parâmetros em expressões quando a linha cobra saldo negativo.
        /// </summary>
        [Test]
        public void CanUseExpressionParam_DeveRetornarFalso_QuandoLinhaCobrarSaldoNegativo()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // Turning on ChargeNegativeBalance alone turns off expression parameters, even for a
            // calculated Expression line.
            linha.ChargeNegativeBalance = true;

            Assert.That(linha.CanUseExpressionParam(), Is.False);
        }

        /// <summary>
        /// Verifica se não é possível usar parâmetros em expressões quando o faturamento não é calculado.
        /// </summary>
        [Test]
        public void CanUseExpressionParam_DeveRetornarFalso_QuandoFaturamentoNaoForCalculado()
        {
            // Expression as the calculation type is not enough. The billing type must also be
            // ByCalculation.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.Expression, 10m, 5m, 50, 0);

            Assert.That(linha.CanUseExpressionParam(), Is.False);
        }
        #endregion

        #region Sale Report Range

        /// <summary>
        /// Verifica se é possível usar intervalo no informativo de venda quando o cálculo é por informativo de venda.
        /// </summary>
        [Test]
        public void CanUseSaleRepRange_DeveRetornarVerdadeiro_QuandoForCalculoPorInformativoDeVenda()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 10);

            Assert.That(linha.CanUseSaleRepRange(), Is.True);
        }

        /// <summary>
        /// Verifica se é possível usar intervalo no informativo de venda quando o tipo de cálculo é definido pelo usuário.
        /// </summary>
        [Test]
        public void CanUseSaleRepRange_DeveRetornarVerdadeiro_QuandoTipoDeCalculoForDefinidoPeloUsuario()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // A user-created calculation type allows a range, just like Report. Any new user type
            // inherits this permission.
            linha.CalculationTypeId = 999;

            Assert.That(linha.CanUseSaleRepRange(), Is.True);
        }

        /// <summary>
        /// Verifica se não é possível usar intervalo no informativo de venda quando o cálculo é por expressão.
        /// </summary>
        [Test]
        public void CanUseSaleRepRange_DeveRetornarFalso_QuandoForCalculoPorExpressao()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);

            // Expression does not allow a sale report range, so only Report and user-created types
            // do.
            Assert.That(linha.CanUseSaleRepRange(), Is.False);
        }
        #endregion

        #region Calculation by Not Calculated
        /// <summary>
        /// Verifica se o faturamento calculado zera os campos do faturamento por cálculo.
        /// </summary>
        [Test]
        public void SetFieldsBillingByCalculation_DeveZerarMedicaoInicialEParcelasEDefinirRecorrenciaMensal_QuandoFaturamentoForCalculado()
        {
            // The last argument, 5, seeds the installment count that the method must clear to 0.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Calculation, CalculationTypeEnum.None, 10m, 5m, 50, 5);
            linha.InicialBalance = 50m;
            linha.InicialBalanceQuantity = 5m;
            // Recurrence starts at None to show that the method forces it to Monthly rather than
            // keeping the current value.
            linha.RecurrenceTypeEnum = RecurrenceTypeEnum.None;

            // This method zeroes the initial measurement value and quantity and the installment
            // total, and forces monthly recurrence, but only for ByCalculation lines.
            linha.SetFieldsBillingByCalculation();

            Assert.Multiple(() =>
            {
                Assert.That(linha.InicialBalance, Is.EqualTo(decimal.Zero));
                Assert.That(linha.InicialBalanceQuantity, Is.EqualTo(decimal.Zero));
                Assert.That(linha.InstallmentsTotal, Is.EqualTo(0));
                Assert.That(linha.RecurrenceTypeEnum, Is.EqualTo(RecurrenceTypeEnum.Monthly));
            });
        }

        /// <summary>
        /// Verifica se os campos do faturamento não são alterados quando o faturamento não é por cálculo.
        /// </summary>
        [Test]
        public void SetFieldsBillingByCalculation_NaoDeveAlterarNada_QuandoFaturamentoNaoForCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 5);
            linha.InicialBalance = 50m;

            linha.SetFieldsBillingByCalculation();

            Assert.Multiple(() =>
            {
                Assert.That(linha.InicialBalance, Is.EqualTo(50m));
                // On a line that is not calculated, the installment count of 5 and the initial
                // balance of 50 stay untouched.
                Assert.That(linha.InstallmentsTotal, Is.EqualTo(5));
            });
        }
        #endregion

        #region Calculation by NotCalculated

        /// <summary>
        /// Verifica se o tipo de medição da linha é definido de acordo com o tipo de cálculo informado.
        /// </summary>
        [TestCase(CalculationTypeEnum.SpreadSheet, MeasurementByEnum.ByQuantity)]
        [TestCase(CalculationTypeEnum.Report, MeasurementByEnum.ByValue)]
        [TestCase(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue)]
        public void SetFieldsByCalculationType_DeveDefinirOTipoDeMedicao_QuandoTipoDeCalculoExigir(CalculationTypeEnum tipoCalculo, MeasurementByEnum tipoMedicaoEsperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, tipoCalculo, 10m, 5m, 50, 0);

            // SpreadSheet forces ByQuantity, while Report and Expression force ByValue. This
            // matches the measurement rules enforced by ValidBillingCalculation.
            linha.SetFieldsByCalculationType();

            Assert.That(linha.MeasurementByEnum, Is.EqualTo(tipoMedicaoEsperado));
        }

        /// <summary>
        /// Verifica se o tipo de medição da linha não é alterado quando o tipo de cálculo não exige uma definição.
        /// </summary>
        [TestCase(CalculationTypeEnum.None)]
        [TestCase(CalculationTypeEnum.ExpenseApportionment)]
        public void SetFieldsByCalculationType_NaoDeveAlterarOTipoDeMedicao_QuandoTipoDeCalculoNaoExigir(CalculationTypeEnum tipoCalculo)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, tipoCalculo, 10m, 5m, 50, 0);
            // The value is set to ByQuantity beforehand, so the test proves that None and
            // ExpApportionment leave it as it is rather than resetting it.
            linha.MeasurementByEnum = MeasurementByEnum.ByQuantity;

            linha.SetFieldsByCalculationType();

            Assert.That(linha.MeasurementByEnum, Is.EqualTo(MeasurementByEnum.ByQuantity));
        }
        #endregion

        #region Calculation Type

        /// <summary>
        /// Verifica se o tipo de cálculo aceita valor mínimo em faturamento parcelado garantido.
        /// </summary>
        [Test]
        public void ValidCalculationType_NaoDeveLancarExcecao_QuandoValorMinimoForUsadoEmFaturamentoParceladoEGarantido()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.MinimumValue, 10m, 5m, 50, 0);
            // Guaranteed set to true is the only change from the failing case below, so this flag
            // alone makes MinimumValue valid under ByContract.
            linha.Guaranteed = true;

            Assert.DoesNotThrow(() => linha.ValidCalculationType(false));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo rejeita valor mínimo em faturamento parcelado não garantido.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLancarExcecao_QuandoValorMinimoForUsadoEmFaturamentoParceladoNaoGarantido()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.MinimumValue, 10m, 5m, 50, 0);

            var ex = Assert.Catch<Exception>(() => linha.ValidCalculationType(false));
            // MinimumValue is accepted under ByContract only when the line is Guaranteed. Without
            // Guaranteed this message is raised, which differs from the ByCalculation message
            // below.
            Assert.That(ex.Message, Is.EqualTo("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado e garantido.".i18n()));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo é limpo em faturamento parcelado não garantido quando a propriedade <paramref name="setNone"/> é verdadeira.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLimparOTipoDeCalculo_QuandoValorMinimoForUsadoEmFaturamentoParceladoNaoGarantidoESetNoneForVerdadeiro()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.MinimumValue, 10m, 5m, 50, 0);

            // Even with setNone true the exception is raised. The clearing of the calculation type
            // must take effect before the throw.
            Assert.Catch<Exception>(() => linha.ValidCalculationType(true));
            // After the exception the calculation type has been reset to None, not left as
            // MinimumValue.
            Assert.That(linha.CalculationTypeEnum, Is.EqualTo(CalculationTypeEnum.None));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo rejeita valor mínimo em faturamento calculado.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLancarExcecao_QuandoValorMinimoForUsadoEmFaturamentoCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Calculation, CalculationTypeEnum.MinimumValue, 10m, 5m, 50, 0);

            var ex = Assert.Catch<Exception>(() => linha.ValidCalculationType(false));
            // Under ByCalculation the message omits the "guaranteed" condition, because
            // MinimumValue is refused there whatever the Guaranteed flag says.
            Assert.That(ex.Message, Is.EqualTo("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado.".i18n()));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo é limpo quando o faturamento é calculado e a propriedade <paramref name="setNone"/> é verdadeira.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLimparOTipoDeCalculo_QuandoValorMinimoForUsadoEmFaturamentoCalculadoESetNoneForVerdadeiro()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Calculation, CalculationTypeEnum.MinimumValue, 10m, 5m, 50, 0);

            Assert.Catch<Exception>(() => linha.ValidCalculationType(true));
            // The ByCalculation branch clears the field the same way as the ByContract branch.
            Assert.That(linha.CalculationTypeEnum, Is.EqualTo(CalculationTypeEnum.None));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo rejeita informação quando a linha não é calculada.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLancarExcecao_QuandoHouverTipoDeCalculoSemFaturamentoCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.Expression, 10m, 5m, 50, 0);

            // Expression on a ByMeasurement line is rejected. Any calculation type other than None
            // requires calculated billing, unless the MinimumValue rule under ByContract applies.
            Assert.Catch<Exception>(() => linha.ValidCalculationType(false));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo é limpo quando a linha não é calculada e a propriedade <paramref name="setNone"/> é verdadeira.
        /// </summary>
        [Test]
        public void ValidCalculationType_DeveLimparOTipoDeCalculo_QuandoSetNoneForVerdadeiro()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.Expression, 10m, 5m, 50, 0);

            Assert.Catch<Exception>(() => linha.ValidCalculationType(true));
            // A calculation type on a line that is not calculated is cleared when setNone is true,
            // in addition to the exception.
            Assert.That(linha.CalculationTypeEnum, Is.EqualTo(CalculationTypeEnum.None));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo aceita nulo quando a linha não é calculada.
        /// </summary>
        [Test]
        public void ValidCalculationType_NaoDeveLancarExcecao_QuandoNaoHouverTipoDeCalculoEmFaturamentoNaoCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // None is always allowed when billing is not calculated.
            Assert.DoesNotThrow(() => linha.ValidCalculationType(false));
        }

        /// <summary>
        /// Verifica se o tipo de cálculo aceita informado quando a linha é calculada e usa um tipo diferente de valor mínimo.
        /// </summary>
        [Test]
        public void ValidCalculationType_NaoDeveLancarExcecao_QuandoFaturamentoForCalculadoComTipoDeCalculoDiferenteDeValorMinimo()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);

            // Calculated billing with a type other than MinimumValue passes.
            Assert.DoesNotThrow(() => linha.ValidCalculationType(false));
        }
        #endregion

        #region Sale Rep Type

        /// <summary>
        /// Verifica se o tipo de intervalo aceita nulo quando não é informado.
        /// </summary>
        [Test]
        public void ValidSaleRepType_NaoDeveLancarExcecao_QuandoNaoHouverIntervaloDeValor()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.None;

            Assert.DoesNotThrow(() => linha.ValidSaleRepType());
        }

        /// <summary>
        /// Verifica se o tipo de intervalo aceita informado quando o cálculo é por informativo de venda.
        /// </summary>
        [Test]
        public void ValidSaleRepType_NaoDeveLancarExcecao_QuandoIntervaloForUsadoEmCalculoPorInformativoDeVenda()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 10);
            linha.SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.OneValueRange;

            Assert.DoesNotThrow(() => linha.ValidSaleRepType());
        }

        /// <summary>
        /// Verifica se o tipo de intervalo rejeita informado quando o cálculo é por expressão.
        /// </summary>
        [Test]
        public void ValidSaleRepType_DeveLancarExcecao_QuandoIntervaloForUsadoEmTipoDeCalculoNaoPermitido()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.EachValueRange;

            Assert.Catch<Exception>(() => linha.ValidSaleRepType());
        }
        #endregion

        #region Negotiation
        /// <summary>
        /// Verifica se o limite negociado aceita nulo em contratos fornecedor.
        /// </summary>
        [Test]
        public void ValidNegotiatedLimit_NaoDeveLancarExcecao_QuandoNaoHouverNegociacoes()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // With no negotiations, the customer flag is irrelevant and nothing is checked.
            Assert.DoesNotThrow(() => linha.ValidNegotiatedLimit(false));
        }

        /// <summary>
        /// Verifica se o limite negociado rejeita informação em contratos fornecedor.
        /// </summary>
        [Test]
        public void ValidNegotiatedLimit_DeveLancarExcecao_QuandoContratoNaoForDeCliente()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // One negotiation is added, so the customer-contract rule applies. A supplier
            // contract, with the flag false, is refused even on an Expression line.
            linha.Negotiations.Add(ContractLineHelper.CriaNegociacao(1, "2026-01-01", "2026-01-31", 1_000m, ExpParamNegotiationTypeEnum.NegotiatedLimit));

            var ex = Assert.Catch<Exception>(() => linha.ValidNegotiatedLimit(false));
            Assert.That(ex.Message, Is.EqualTo("Definição de limite negociado disponível apenas para contratos de cliente.".i18n()));
        }

        /// <summary>
        /// Verifica se o limite negociado rejeita informação quando a linha não aceita parâmetro de expressão.
        /// </summary>
        [Test]
        public void ValidNegotiatedLimit_DeveLancarExcecao_QuandoLinhaNaoPermitirParametroDeExpressao()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.Negotiations.Add(ContractLineHelper.CriaNegociacao(1, "2026-01-01", "2026-01-31", 1_000m, ExpParamNegotiationTypeEnum.NegotiatedLimit));

            // A customer contract with a ByMeasurement line cannot use expression parameters, so
            // negotiations are refused.
            Assert.Catch<Exception>(() => linha.ValidNegotiatedLimit(true));
        }

        /// <summary>
        /// Verifica se o limite negociado aceita informação em contrato de cliente com linha que permite parâmetro de expressão.
        /// </summary>
        [Test]
        public void ValidNegotiatedLimit_NaoDeveLancarExcecao_QuandoContratoForDeClienteELinhaPermitirExpressao()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.Negotiations.Add(ContractLineHelper.CriaNegociacao(1, "2026-01-01", "2026-01-31", 1_000m, ExpParamNegotiationTypeEnum.NegotiatedLimit));

            Assert.DoesNotThrow(() => linha.ValidNegotiatedLimit(true));
        }

        /// <summary>
        /// Verifica se o limite negociado aceita nulo quando a lista de negociações é nula.
        /// </summary>
        [Test]
        public void ValidNegotiatedLimit_NaoDeveLancarExcecao_QuandoNegociacoesForemNulas()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // A null collection must be treated like an empty one, not dereferenced.
            linha.Negotiations = null!;

            Assert.DoesNotThrow(() => linha.ValidNegotiatedLimit(false));
        }
        #endregion

        #region Guaranteed Minimum Type

        /// <summary>
        /// Verifica se o tipo de garantido mínimo aceita tipo diferente de valor mínimo.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_NaoDeveLancarExcecao_QuandoTipoNaoForValorMinimo()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // Any type other than MinimumValue is accepted whatever the contract kind.
            Assert.DoesNotThrow(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.None, false));
        }

        /// <summary>
        /// Verifica se o tipo de garantido mínimo rejeita valor mínimo em contratos fornecedor.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_DeveLancarExcecao_QuandoContratoNaoForDeCliente()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = true;

            // MinimumValue on a supplier contract is refused even when the line is a guaranteed
            // Expression line.
            var ex = Assert.Catch<Exception>(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.MinimumValue, false));
            Assert.That(ex.Message, Is.EqualTo("Garantido mínimo (Valor mínimo) disponível apenas para contratos de cliente.".i18n()));
        }

        /// <summary>
        /// Verifica se o tipo de garantido mínimo rejeita valor mínimo quando a linha não é garantida.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_DeveLancarExcecao_QuandoLinhaNaoForCalculoPorExpressaoGarantido()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = false;

            // On a customer contract, MinimumValue also requires the line to be Guaranteed.
            Assert.Catch<Exception>(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.MinimumValue, true));
        }

        /// <summary>
        /// Verifica se o tipo de garantido mínimo aceita valor mínimo em cálculo por expressão garantido de contrato de cliente.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_NaoDeveLancarExcecao_QuandoForCalculoPorExpressaoGarantidoEmContratoDeCliente()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = true;

            Assert.DoesNotThrow(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.MinimumValue, true));
        }

        /// <summary>
        /// Verifica se o tipo de garantido mínimo rejeita valor mínimo quando a linha não é calculada.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_DeveLancarExcecao_QuandoNaoForFaturamentoCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.Guaranteed = true;

            // A guaranteed line that is not calculated is refused.
            Assert.Catch<Exception>(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.MinimumValue, true));
        }

        /// <summary>
        /// Verifica se o tipo de garantido mínimo rejeita valor mínimo quando o tipo de cálculo não é expressão.
        /// </summary>
        [Test]
        public void ValidGuaranteedMinimumType_DeveLancarExcecao_QuandoTipoDeCalculoNaoForExpressao()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = true;

            // A calculated guaranteed line with Report instead of Expression is refused, so only
            // Expression qualifies.
            Assert.Catch<Exception>(() => linha.ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum.MinimumValue, true));
        }
        #endregion

        #region Calculation Fields
        /// <summary>
        /// Verifica se a validação do tipo de cálculo criado pelo usuário não dispara exceção quando o contrato não é de fornecedor.
        /// </summary>
        [Test]
        public void ValidCalculationTypeFromSystem_NaoDeveLancarExcecao_QuandoContratoNaoForDeFornecedor()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.CalculationTypeId = 999;

            // A user-created type is refused only on supplier contracts, so false here means that
            // no check runs.
            Assert.DoesNotThrow(() => linha.ValidCalculationTypeFromSystem(false));
        }

        /// <summary>
        /// Verifica se a validação do tipo de cálculo não dispara exceção quando o tipo de cálculo é do sistema.
        /// </summary>
        [Test]
        public void ValidCalculationTypeFromSystem_NaoDeveLancarExcecao_QuandoTipoDeCalculoForDoSistema()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.Expression, 10m, 5m, 50, 0);

            // System calculation types are allowed on supplier contracts.
            Assert.DoesNotThrow(() => linha.ValidCalculationTypeFromSystem(true));
        }

        /// <summary>
        /// Verifica se a validação do tipo de cálculo dispara exceção quando contrato de fornecedor usa tipo de cálculo criado pelo usuário.
        /// </summary>
        [Test]
        public void ValidCalculationTypeFromSystem_DeveLancarExcecao_QuandoContratoDeFornecedorUsarTipoDeCalculoDoUsuario()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.CalculationTypeId = 999;

            var ex = Assert.Catch<Exception>(() => linha.ValidCalculationTypeFromSystem(true));
            Assert.That(ex.Message, Is.EqualTo("Tipo de cálculo criado pelo usuário disponível apenas para contratos de cliente.".i18n()));
        }
        #endregion

        #region Guaranteed Fields

        /// <summary>
        /// Verifica se a validação de campos garantidos não dispara exceção quando a linha não é garantida.
        /// </summary>
        [Test]
        public void ValidGuaranteedFields_NaoDeveLancarExcecao_QuandoLinhaNaoForGarantida()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // A line that is not guaranteed skips the check whatever the contract kind.
            Assert.DoesNotThrow(() => linha.ValidGuaranteedFields(false));
        }

        /// <summary>
        /// Verifica se a validação de campos garantidos dispara exceção quando a linha é garantida em contrato fornecedor.
        /// </summary>
        [Test]
        public void ValidGuaranteedFields_DeveLancarExcecao_QuandoLinhaGarantidaEmContratoQueNaoEDeCliente()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.Guaranteed = true;

            // A guaranteed line on a contract that is not a customer contract is refused with this
            // message.
            var ex = Assert.Catch<Exception>(() => linha.ValidGuaranteedFields(false));
            Assert.That(ex.Message, Is.EqualTo("Linha garantida disponível apenas para contratos de cliente.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação de campos garantidos dispara exceção quando a linha é garantida com cálculo por informativo de venda.
        /// </summary>
        [Test]
        public void ValidGuaranteedFields_DeveLancarExcecao_QuandoLinhaGarantidaTiverCalculoPorInformativoDeVenda()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = true;

            // A guaranteed line is refused with a Report calculation, even on a customer contract.
            Assert.Catch<Exception>(() => linha.ValidGuaranteedFields(true));
        }

        /// <summary>
        /// Verifica se a validação de campos garantidos aceita a linha garantida em contrato de cliente e com tipo de cálculo válido.
        /// </summary>
        [Test]
        public void ValidGuaranteedFields_NaoDeveLancarExcecao_QuandoLinhaGarantidaEmContratoDeCliente()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.Guaranteed = true;

            Assert.DoesNotThrow(() => linha.ValidGuaranteedFields(true));
        }
        #endregion

        #region ValidChargeNegativeBalance

        /// <summary>
        /// Verifica se a validação de cobrança de saldo negativo aceita quando o parâmetro está desligado, mesmo fora de contrato de cliente.
        /// </summary>
        [Test]
        public void ValidChargeNegativeBalance_NaoDeveLancarExcecao_QuandoParametroEstiverDesligado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // When the flag is off nothing is checked, so a supplier contract passes.
            Assert.DoesNotThrow(() => linha.ValidChargeNegativeBalance(false));
        }

        /// <summary>
        /// Verifica se a validação de cobrança de saldo negativo rejeita quando o parâmetro está ligado e o contrato não é de cliente.
        /// </summary>
        [Test]
        public void ValidChargeNegativeBalance_DeveLancarExcecao_QuandoContratoNaoForDeCliente()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ChargeNegativeBalance = true;

            // When the flag is on, a supplier contract is refused first, with this message.
            var ex = Assert.Catch<Exception>(() => linha.ValidChargeNegativeBalance(false));
            Assert.That(ex.Message, Is.EqualTo("Parâmetro \"Cobrar saldo negativo\" disponível apenas para contratos de cliente.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação de cobrança de saldo negativo rejeita quando o parâmetro está ligado e a linha não é garantida.
        /// </summary>
        [Test]
        public void ValidChargeNegativeBalance_DeveLancarExcecao_QuandoLinhaNaoForGarantida()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ChargeNegativeBalance = true;
            linha.Guaranteed = false;

            // On a customer contract, charging a negative balance still requires Guaranteed.
            Assert.Catch<Exception>(() => linha.ValidChargeNegativeBalance(true));
        }

        /// <summary>
        /// Verifica se a validação de cobrança de saldo negativo rejeita quando o parâmetro está ligado e a linha é faturada por medição.
        /// </summary>
        [Test]
        public void ValidChargeNegativeBalance_DeveLancarExcecao_QuandoLinhaForFaturadaPorMedicao()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.ChargeNegativeBalance = true;
            linha.Guaranteed = true;

            // Guaranteed is not enough. A ByMeasurement line is still refused.
            Assert.Catch<Exception>(() => linha.ValidChargeNegativeBalance(true));
        }

        /// <summary>
        /// Verifica se a validação de cobrança de saldo negativo aceita uma linha garantida que não é faturada por medição.
        /// </summary>
        [Test]
        public void ValidChargeNegativeBalance_NaoDeveLancarExcecao_QuandoLinhaGarantidaNaoForFaturadaPorMedicao()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            linha.ChargeNegativeBalance = true;
            linha.Guaranteed = true;

            // A guaranteed calculated line on a customer contract meets every condition.
            Assert.DoesNotThrow(() => linha.ValidChargeNegativeBalance(true));
        }
        #endregion

        #region ValidBillingCalculation

        /// <summary>
        /// Verifica se a validação de faturamento por cálculo é ignorada quando o faturamento não é calculado.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_NaoDeveLancarExcecao_QuandoFaturamentoNaoForCalculado()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);

            // When billing is not calculated the whole validation is skipped, even for a customer
            // contract.
            Assert.DoesNotThrow(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação aceita uma linha calculada com todos os campos obrigatórios preenchidos.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_NaoDeveLancarExcecao_QuandoLinhaCalculadaEstiverCompleta()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);

            Assert.DoesNotThrow(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada que possui total de parcelas.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoLinhaCalculadaPossuirTotalDeParcelas()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // A nonzero InstallmentsTotal alone is rejected, even with an empty Installments list.
            linha.InstallmentsTotal = 3;

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("Faturamento por cálculo não pode ter parcelas".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada que possui parcelas.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoLinhaCalculadaPossuirParcelas()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // A single installment in the list is also rejected with the same message, so both the
            // count and the collection are checked.
            linha.Installments.Add(ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.None, decimal.Zero));

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("Faturamento por cálculo não pode ter parcelas".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada que possui medição inicial.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoLinhaCalculadaPossuirMedicaoInicial()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // Any nonzero initial measurement value makes a calculated line invalid.
            linha.InicialBalance = 10m;

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("Faturamento por cálculo não pode ter medição inicial".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada que não possui recorrência.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoLinhaCalculadaNaoPossuirRecorrencia()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // Calculated billing requires a recurrence. SetFieldsBillingByCalculation sets Monthly
            // for this reason.
            linha.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("Faturamento por cálculo deve conter recorrência".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada sem tipo de cálculo informado.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoTipoDeCalculoNaoForInformado()
        {
            // A calculated line with calculation type None fails with its own message, ahead of
            // the measurement and price checks.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.None, MeasurementByEnum.ByValue, 5, 10);

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("É necessário informar tipo de cálculo quando faturamento for calculado.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita planilha medida em qualquer tipo que não seja quantidade.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoPlanilhaNaoForMedidaPorQuantidade()
        {
            // SpreadSheet must be measured by quantity, so ByValue throws.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.SpreadSheet, MeasurementByEnum.ByValue, 5, 10);

            Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação aceita planilha medida por quantidade quando a linha possui preço.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_NaoDeveLancarExcecao_QuandoPlanilhaForMedidaPorQuantidadeETiverPreco()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.SpreadSheet, MeasurementByEnum.ByQuantity, 5, 10);

            Assert.DoesNotThrow(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação rejeita planilha medida por quantidade quando a linha não possui preço.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoPlanilhaNaoTiverPreco()
        {
            // The price argument is 0 here. SpreadSheet requires a nonzero price even when it is
            // measured by quantity.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.SpreadSheet, MeasurementByEnum.ByQuantity, 0, 10);

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("É necessário informar preço quando tipo de cálculo for planilha.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita expressão medida em qualquer tipo que não seja valor.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoExpressaoNaoForMedidaPorValor()
        {
            // Expression must be measured by value.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByQuantity, 5, 10);

            Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação rejeita expressão medida por valor quando a linha não possui preço.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoExpressaoNaoTiverPreco()
        {
            // Expression also requires a price, so passing 0 gives the price message.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 0, 10);

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("É necessário informar preço quando tipo de cálculo for expressão.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita informativo de venda medido em qualquer tipo que não seja valor.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoInformativoDeVendaNaoForMedidoPorValor()
        {
            // Report must be measured by value.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByQuantity, 5, 10);

            Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação rejeita informativo de venda medido por valor quando a linha não possui quantidade.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoInformativoDeVendaNaoTiverQuantidade()
        {
            // Report needs a quantity rather than a price, so the quantity argument is 0 here
            // while the price stays 5.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 0);

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
            Assert.That(ex.Message, Is.EqualTo("É necessário informar quantidade quando tipo de cálculo for informativo de venda.".i18n()));
        }

        /// <summary>
        /// Verifica se a validação aceita informativo de venda medido por valor quando a linha possui quantidade.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_NaoDeveLancarExcecao_QuandoInformativoDeVendaForMedidoPorValorETiverQuantidade()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Report, MeasurementByEnum.ByValue, 5, 10);

            Assert.DoesNotThrow(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação aplica a restrição do tipo de cálculo de rateio de despesas quando o contrato não é de cliente.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoRateioDeDespesasForUsadoForaDeContratoDeCliente()
        {
            // ExpApportionment is refused for contracts that are not customer contracts, before
            // the measurement check. The flag passed to the method is the customer-contract
            // indicator.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.ExpenseApportionment, MeasurementByEnum.ByValue, 5, 10);

            var ex = Assert.Catch<Exception>(() => linha.ValidBillingCalculation(false));
            Assert.That(ex.Message, Is.EqualTo("Tipo de cálculo [Rateio de Despesas] disponível apenas para contratos de cliente".i18n()));
        }

        /// <summary>
        /// Verifica se a validação rejeita rateio de despesas medido em qualquer tipo que não seja valor.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoRateioDeDespesasNaoForMedidoPorValor()
        {
            // On a customer contract, ExpApportionment must still be measured by value.
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.ExpenseApportionment, MeasurementByEnum.ByQuantity, 5, 10);

            Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação aceita rateio de despesas medido por valor em contrato de cliente.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_NaoDeveLancarExcecao_QuandoRateioDeDespesasForMedidoPorValorEmContratoDeCliente()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.ExpenseApportionment, MeasurementByEnum.ByValue, 5, 10);

            Assert.DoesNotThrow(() => linha.ValidBillingCalculation(true));
        }

        /// <summary>
        /// Verifica se a validação rejeita linha calculada sem vigência inicial informada.
        /// </summary>
        [Test]
        public void ValidBillingCalculation_DeveLancarExcecao_QuandoVigenciaInicialNaoForInformada()
        {
            var linha = ContractLineHelper.CriaLinhaDeCalculo(CalculationTypeEnum.Expression, MeasurementByEnum.ByValue, 5, 10);
            // DateTime.MinValue counts as no start date and must be rejected.
            linha.ReferenceDate = DateTime.MinValue;

            Assert.Catch<Exception>(() => linha.ValidBillingCalculation(true));
        }
        #endregion

        #region ValidBillingInstallment

        /// <summary>
        /// Verifica se a validação de parcela dispara exceção quando o faturamento é por contrato e não há parcelas.
        /// </summary>
        [Test]
        public void ValidBillingInstallment_DeveLancarExcecao_QuandoFaturamentoPorContratoNaoTiverParcelas()
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // ValidBillingInstallment is looked up by name with the Instance and NonPublic flags.
            // Renaming the method or making it static returns null, and the null-forgiving Invoke
            // then fails with a NullReferenceException instead of the expected assertion.
            var metodo = typeof(ContractLine).GetMethod("ValidBillingInstallment", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            // The method is non-public and is called through reflection, so its exception arrives
            // wrapped in a TargetInvocationException. The rule being tested is the InnerException,
            // which must be a plain Exception carrying the localized message.
            var ex = Assert.Throws<System.Reflection.TargetInvocationException>(() => metodo!.Invoke(linha, null));

            Assert.That(ex!.InnerException, Is.TypeOf<Exception>());
            // The expected message is built with the line's own ItemName passed as the format
            // argument. If the method stops filling in the placeholder, this comparison fails.
            Assert.That(ex.InnerException!.Message, Is.EqualTo("Parcelas não definidas para tipo de faturamento selecionado no item {0}".i18n(linha.ItemName)));
        }

        /// <summary>
        /// Verifica se a validação de parcela é aceita quando o faturamento é por contrato e existem parcelas.
        /// </summary>
        [Test]
        public void ValidBillingInstallment_NaoDeveLancarExcecao_QuandoFaturamentoPorContratoTiverParcelas()
        {
            // A single installment is enough to satisfy the ByContract requirement.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Installment, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            linha.Installments.Add(ContractLineHelper.CriaParcela(1, 1, BillingTypeEnum.Installment, RecurrenceTypeEnum.Monthly, InstallmentStatusEnum.None, decimal.Zero));
            var metodo = typeof(ContractLine).GetMethod("ValidBillingInstallment", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            Assert.DoesNotThrow(() => metodo!.Invoke(linha, null));
        }

        /// <summary>
        /// Verifica se a validação de parcela não é aplicada quando o faturamento não é por contrato nem por valor da linha.
        /// </summary>
        [Test]
        public void ValidBillingInstallment_NaoDeveLancarExcecao_QuandoNaoForFaturamentoPorContratoOuValorDeLinha()
        {
            // ByMeasurement needs no installments, so an empty list passes.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            var metodo = typeof(ContractLine).GetMethod("ValidBillingInstallment", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            Assert.DoesNotThrow(() => metodo!.Invoke(linha, null));
        }
        #endregion

        #region Private calcs
        /// <summary>
        /// Verifica se a comparação de datas indica quando a primeira data é menor ou igual à última.
        /// </summary>
        /// <param name="primeiraData">Primeira data informada, como texto.</param>
        /// <param name="ultimaData">Última data informada, como texto.</param>
        /// <param name="esperado">Resultado esperado da comparação.</param>
        [TestCase("2026-01-10", "2026-01-10", true)]
        [TestCase("2026-01-10", "2026-01-20", true)]
        [TestCase("2026-01-20", "2026-01-10", false)]
        public void IsFirstDateLessOrEqualThanLastDate_DeveCompararAsDatasPelaParteDeData_QuandoInvocadoPorReflection(string primeiraData, string ultimaData, bool esperado)
        {
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, 0);
            // This is a private helper found by name through reflection. A rename or signature
            // change breaks the lookup, not the assertion.
            var metodo = typeof(ContractLine).GetMethod("IsFirstDateLessOrEqualThanLastDate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            // The arguments are boxed into an object array in the order of the method's
            // parameters. The parse of a date-only string gives midnight, so equal strings
            // exercise the "or equal" branch.
            var resultado = (bool)metodo!.Invoke(linha, new object[] { DateTime.Parse(primeiraData), DateTime.Parse(ultimaData) })!;

            Assert.That(resultado, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Verifica se a indicação de mais de uma parcela é avaliada corretamente.
        /// </summary>
        /// <param name="totalDeParcelas">Total de parcelas da linha.</param>
        /// <param name="esperado">Resultado esperado da avaliação.</param>
        [TestCase(0, false)]
        [TestCase(1, false)]
        [TestCase(2, true)]
        public void InstallmentsIsGreaterOne_DeveIndicarSeHaMaisDeUmaParcela_QuandoInvocadoPorReflection(int totalDeParcelas, bool esperado)
        {
            // The last helper argument is the installment count under test. With 0 and 1 the
            // helper must report false, and only 2 reports true, so the boundary is strictly
            // greater than one.
            var linha = ContractLineHelper.CriaLinha(1, BillingTypeEnum.Measurement, CalculationTypeEnum.None, 10m, 5m, 50, totalDeParcelas);
            // This is also a private helper found by name. The result is unboxed to bool, so a
            // change of return type throws an InvalidCastException here.
            var metodo = typeof(ContractLine).GetMethod("InstallmentsIsGreaterOne", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            var resultado = (bool)metodo!.Invoke(linha, null)!;

            Assert.That(resultado, Is.EqualTo(esperado));
        }
        #endregion
    }
}

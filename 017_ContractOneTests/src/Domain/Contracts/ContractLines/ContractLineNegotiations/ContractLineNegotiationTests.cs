/*
 * Tests the rules of a single contract line negotiation. These cover its type predicates, the
 * mapping from the enum property to the stored integer, the field checks in Validate, and three
 * checks that compare one negotiation against a list of them. The list checks require the nearest
 * following period to start exactly the day after the current one ends. They also reject a
 * repeated start or end date, and their error messages carry dates formatted as dd/MM/yyyy. Every
 * case builds its negotiation through CriaNegociacao, overriding only the dates, value or type it
 * needs.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations;
using ContractOne.Tests.Domain.Contracts.Helpers;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using ContractLineNegotiation = ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations.ContractLineNegotiation;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.ContractLineNegotiations
{
    //Método => MinhaClasseTests => MeuMetodo_Deve_QuandoRestrição
    [TestFixture]
    public class ContractLineNegotiationTests
    {
        /// <summary>
        /// ContractLineHelper.CriaNegociacao builds the contract line's negotiation row; the rules
        /// tested here live on the negotiation entity, which this builds with the same defaults.
        /// </summary>
        private static ContractLineNegotiation CriaNegociacao(int id = 1, string vigenciaInicial = "2026-01-01",
            string vigenciaFinal = "2026-01-31", decimal negotiatedValue = 1000m,
            ExpParamNegotiationTypeEnum negotiationType = ExpParamNegotiationTypeEnum.NegotiatedLimit) => new()
        {
            Id = id,
            ContractLineId = 1,
            EffectiveDateInitial = DateTime.Parse(vigenciaInicial),
            EffectiveDateFinal = DateTime.Parse(vigenciaFinal),
            NegotiatedValue = negotiatedValue,
            NegotiationType = (int)negotiationType
        };


        #region IsNegotiationType
        /// <summary>
        /// Runs once per enum value, including None, which the entity accepts here because Validate
        /// is never called.
        /// </summary>
        [Test]
        [TestCase(ExpParamNegotiationTypeEnum.None)]
        [TestCase(ExpParamNegotiationTypeEnum.NegotiatedLimit)]
        [TestCase(ExpParamNegotiationTypeEnum.FixedValue)]
        public void IsNegotiationType_DeveIdentificarApenasOProprioTipo_QuandoTipoForDefinido(
            ExpParamNegotiationTypeEnum tipo)
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31",
                1000m,
                tipo);

            // Pairs every enum value with its matching predicate, so a single loop can check all
            // three answers for the chosen type.
            var resultados = new Dictionary<ExpParamNegotiationTypeEnum, bool>
            {
                { ExpParamNegotiationTypeEnum.None, negociacao.IsNegotiationTypeNone() },
                { ExpParamNegotiationTypeEnum.NegotiatedLimit, negociacao.IsNegotiationTypeNegotiatedLimit() },
                { ExpParamNegotiationTypeEnum.FixedValue, negociacao.IsNegotiationTypeFixedValue() }
            };

            //Assert
            Assert.Multiple(() =>
            {
                // Assert.Multiple lets every mismatching predicate be reported in one run instead
                // of stopping at the first failure.
                foreach (KeyValuePair<ExpParamNegotiationTypeEnum, bool> resultado in resultados)
                {
                    // Exactly one predicate may return true, the one whose key equals tipo. For
                    // tipo = FixedValue, the expected answers are None false, NegotiatedLimit
                    // false and FixedValue true.
                    Assert.That(resultado.Value, Is.EqualTo(resultado.Key == tipo), $"Tipo {resultado.Key}");
                }
            });
        }
        #endregion IsNegotiationType

        #region Propriedades
        /// <summary>
        /// Only round-trips the value, since CreateDate has no rule in the shown tests.
        /// </summary>
        [Test]
        public void CreateDate_DeveArmazenarOValorAtribuido_QuandoForDefinido()
        {
            //Arrange
            var negociacao = new ContractLineNegotiation();
            var dataCriacao = new DateTime(2026, 3, 1);

            //Act
            negociacao.CreateDate = dataCriacao;

            //Assert
            Assert.That(negociacao.CreateDate, Is.EqualTo(dataCriacao));
        }

        /// <summary>
        /// Setting the enum view must change the integer NegotiationType field that CriaNegociacao
        /// fills directly, so both properties describe the same stored value.
        /// </summary>
        [Test]
        public void NegotiationTypeEnum_DeveRefletirNoNegotiationType_QuandoTipoForAtribuido()
        {
            //Arrange
            var negociacao = new ContractLineNegotiation();

            //Act
            negociacao.NegotiationTypeEnum = ExpParamNegotiationTypeEnum.FixedValue;

            //Assert
            Assert.That(negociacao.NegotiationType, Is.EqualTo((int)ExpParamNegotiationTypeEnum.FixedValue));
        }
        #endregion Propriedades

        #region Validate
        /// <summary>
        /// Uses the helper defaults, a value of 1000 and the NegotiatedLimit type, over 01/01 to
        /// 31/01, as the baseline that passes every Validate rule.
        /// </summary>
        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoNegociacaoForValida()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.Validate());
        }

        /// <summary>
        /// Each failing Validate case changes one field of the valid baseline, so the message
        /// identifies which rule fired.
        /// </summary>
        [Test]
        public void Validate_DeveLancarExcecao_QuandoVigenciaInicialNaoForInformada()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");
            // Validate treats DateTime.MinValue as a start date that was not provided. The
            // expected message goes through i18n, so the comparison uses the localized text.
            negociacao.EffectiveDateInitial = DateTime.MinValue;

            //Act
            Exception ex = Assert.Catch(() => negociacao.Validate());

            //Assert
            Assert.That(ex.Message, Is.EqualTo("Vigência inicial não informada".i18n()));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoVigenciaFinalNaoForInformada()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");
            // The same MinValue rule applies to the end date, with its own message.
            negociacao.EffectiveDateFinal = DateTime.MinValue;

            //Act
            Exception ex = Assert.Catch(() => negociacao.Validate());

            //Assert
            Assert.That(ex.Message, Is.EqualTo("Vigência final não informada".i18n()));
        }

        /// <summary>
        /// A start date of 01/02/2026 after an end date of 31/01/2026 is rejected. The case where
        /// both dates are equal is not exercised here.
        /// </summary>
        [Test]
        public void Validate_DeveLancarExcecao_QuandoVigenciaInicialForPosteriorAFinal()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-02-01",
                "2026-01-31");

            //Act
            Exception ex = Assert.Catch(() => negociacao.Validate());

            //Assert
            Assert.That(ex.Message, Is.EqualTo("Vigência inicial não pode ser superior à vigência final.".i18n()));
        }

        /// <summary>
        /// A negotiated value of zero counts as not provided.
        /// </summary>
        [Test]
        public void Validate_DeveLancarExcecao_QuandoValorNegociadoNaoForInformado()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31",
                negotiatedValue: 0m);

            //Act
            Exception ex = Assert.Catch(() => negociacao.Validate());

            //Assert
            Assert.That(ex.Message, Is.EqualTo("Valor negociado não informado".i18n()));
        }

        /// <summary>
        /// The None type counts as not provided, even though all other fields are valid.
        /// </summary>
        [Test]
        public void Validate_DeveLancarExcecao_QuandoTipoDeNegociacaoNaoForInformado()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31",
                negotiationType: ExpParamNegotiationTypeEnum.None);

            //Act
            Exception ex = Assert.Catch(() => negociacao.Validate());

            //Assert
            Assert.That(ex.Message, Is.EqualTo("Tipo de negociação não informado.".i18n()));
        }
        #endregion Validate

        #region CheckIfExistOverlappedDate
        /// <summary>
        /// The only other entry in the list ends on 31/01, before the current period starts on
        /// 01/02. No period follows the current one, so there is nothing to check.
        /// </summary>
        [Test]
        public void CheckIfExistOverlappedDate_NaoDeveLancarExcecao_QuandoNaoExistirIntervaloSubsequente()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-02-01",
                "2026-02-28");

            // The current negotiation itself is not in this list, and the single entry shares its
            // Id of 1.
            var intervalos = new List<ContractLineNegotiation>
            {
                CriaNegociacao(
                    1,
                    "2026-01-01",
                    "2026-01-31")
            };

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.CheckIfExistOverlappedDate(intervalos));
        }

        /// <summary>
        /// This is the contiguous case: the next period starts on 01/02, one day after the current
        /// end of 31/01.
        /// </summary>
        [Test]
        public void CheckIfExistOverlappedDate_NaoDeveLancarExcecao_QuandoIntervaloSubsequenteIniciarNoDiaSeguinte()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // The current negotiation is included in the list, so the check must not treat it as
            // its own successor.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-02-01",
                    "2026-02-28")
            };

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.CheckIfExistOverlappedDate(intervalos));
        }

        /// <summary>
        /// A gap is rejected just like an overlap. The next period starts on 05/02 instead of
        /// 01/02.
        /// </summary>
        [Test]
        public void CheckIfExistOverlappedDate_DeveLancarExcecao_QuandoHouverLacunaEntreOsIntervalos()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // The message must name the current end date, 31/01/2026, and the required next start,
            // 01/02/2026, which is that end plus one day.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-02-05",
                    "2026-02-28")
            };

            //Act
            Exception ex = Assert.Catch(() => negociacao.CheckIfExistOverlappedDate(intervalos));

            //Assert
            Assert.That(ex.Message, Does.Contain("31/01/2026").And.Contain("01/02/2026"));
        }

        /// <summary>
        /// A following period that starts on 20/01, inside the current range, also breaks the
        /// day-after rule.
        /// </summary>
        [Test]
        public void CheckIfExistOverlappedDate_DeveLancarExcecao_QuandoIntervaloSubsequenteSobrepuserOAtual()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // Only the exception is asserted here; its message is not checked.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-01-20",
                    "2026-02-28")
            };

            //Act & Assert
            Assert.Catch(() => negociacao.CheckIfExistOverlappedDate(intervalos));
        }

        /// <summary>
        /// When several periods come later, only the closest one is compared.
        /// </summary>
        [Test]
        public void CheckIfExistOverlappedDate_DeveConsiderarOIntervaloMaisProximo_QuandoExistiremVariosSubsequentes()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // The list is out of order on purpose. If the March entry were taken as the successor,
            // the jump from 31/01 to 01/03 would throw. The February entry is the nearest and
            // starts on 01/02, so no exception is expected.
            var intervalos = new List<ContractLineNegotiation>
            {
                CriaNegociacao(
                    3,
                    "2026-03-01",
                    "2026-03-31"),
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-02-01",
                    "2026-02-28")
            };

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.CheckIfExistOverlappedDate(intervalos));
        }
        #endregion CheckIfExistOverlappedDate

        #region CheckIfExistDuplicateEndEffDate
        /// <summary>
        /// The list holds the current negotiation, and no exception is expected, which shows that
        /// its own end date is not counted as a duplicate.
        /// </summary>
        [Test]
        public void CheckIfExistDuplicateEndEffDate_NaoDeveLancarExcecao_QuandoVigenciaFinalForUnica()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // Both end dates differ: 31/01 and 28/02.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-02-01",
                    "2026-02-28")
            };

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.CheckIfExistDuplicateEndEffDate(intervalos));
        }

        /// <summary>
        /// The other entry has a different Id and start date but the same end date of 31/01, and
        /// that alone is enough to fail.
        /// </summary>
        [Test]
        public void CheckIfExistDuplicateEndEffDate_DeveLancarExcecao_QuandoVigenciaFinalEstiverDuplicada()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // The message must contain the repeated end date formatted as 31/01/2026.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-01-10",
                    "2026-01-31")
            };

            //Act
            Exception ex = Assert.Catch(() => negociacao.CheckIfExistDuplicateEndEffDate(intervalos));

            //Assert
            Assert.That(ex.Message, Does.Contain("31/01/2026"));
        }
        #endregion CheckIfExistDuplicateEndEffDate

        #region CheckIfExistDuplicateInitalEffDate
        /// <summary>
        /// As with end dates, the current negotiation's own start date in the list is not treated
        /// as a duplicate.
        /// </summary>
        [Test]
        public void CheckIfExistDuplicateInitalEffDate_NaoDeveLancarExcecao_QuandoVigenciaInicialForUnica()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // Both start dates differ: 01/01 and 01/02.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-02-01",
                    "2026-02-28")
            };

            //Act & Assert
            Assert.DoesNotThrow(() => negociacao.CheckIfExistDuplicateInitalEffDate(intervalos));
        }

        /// <summary>
        /// The second entry repeats the start date of 01/01 while ending on a different date,
        /// 28/02.
        /// </summary>
        [Test]
        public void CheckIfExistDuplicateInitalEffDate_DeveLancarExcecao_QuandoVigenciaInicialEstiverDuplicada()
        {
            //Arrange
            ContractLineNegotiation negociacao = CriaNegociacao(
                1,
                "2026-01-01",
                "2026-01-31");

            // The message must contain the repeated start date formatted as 01/01/2026.
            var intervalos = new List<ContractLineNegotiation>
            {
                negociacao,
                CriaNegociacao(
                    2,
                    "2026-01-01",
                    "2026-02-28")
            };

            //Act
            Exception ex = Assert.Catch(() =>
                negociacao.CheckIfExistDuplicateInitalEffDate(intervalos));

            //Assert
            Assert.That(ex.Message, Does.Contain("01/01/2026"));
        }
        #endregion CheckIfExistDuplicateInitalEffDate
    }
}

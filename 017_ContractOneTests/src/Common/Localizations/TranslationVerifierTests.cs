/*
 * Exercises TranslationVerifier.FindFailures with a stub lookup delegate in place of real
 * resources. The tests check that every key and culture pair is requested. They also check that a
 * thrown exception, a whitespace-only value or a null value each becomes one failure instead of
 * stopping the run, and that complete translations give an empty list.
 */
namespace ContractOne.Tests.Common.Localizations
{
    using ContractOne.LocalizationKeyChecker;
    using NUnit.Framework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static ContractOne.LocalizationKeyChecker.TranslationVerifier;

    public class TranslationVerifierTests
    {
        [Test]
        public void FindFailures_DeveAcumularTodasAsFalhas_QuandoTraducaoLancarExcecaoOuEstiverVazia()
        {
            string[] keys = ["Ausente", "Vazia", "Valida"];
            string[] cultures = ["pt-BR", "en-US", "es-ES", "es-419", "fr-FR"];
            var requests = new List<string>();

            // Three keys times five cultures gives 15 lookups. Ausente throws in all five cultures
            // and Vazia returns only whitespace in all five, so there are 10 failures, and Valida
            // adds none.
            var result = FindFailures(keys, cultures, (key, culture) =>
            {
                requests.Add($"{key}/{culture}");

                if (key == "Ausente")
                    throw new InvalidOperationException("Não encontrada");

                return key == "Vazia" ? " \t" : "Tradução";
            });

            Assert.That(requests, Has.Count.EqualTo(keys.Length * cultures.Length));
            Assert.That(result, Has.Count.EqualTo(10));
            Assert.That(result.Select(f => f.Culture).Distinct(), Is.EquivalentTo(cultures));
            // The exception message is expected to be carried into the failure Reason.
            Assert.That(result.Count(f => f.Reason.Contains("Não encontrada")), Is.EqualTo(5));
            Assert.That(result.Count(f => f.Key == "Vazia"), Is.EqualTo(5));
        }

        [Test]
        public void FindFailures_DeveRetornarListaVazia_QuandoTodasAsTraducoesExistirem()
        {
            string[] keys = ["Contrato"];

            var result = FindFailures(keys, ["en-US"], (_, _) => "Contract");

            Assert.That(result, Is.Empty);
        }

        [Test]
        public void FindFailures_DeveRegistrarFalha_QuandoTraducaoRetornarNulo()
        {
            string[] keys = ["Contrato"];

            // null! silences the nullable warning so the delegate can return null, which must
            // count as one failure.
            var result = FindFailures(keys, ["en-US"], (_, _) => null!);

            Assert.That(result, Has.Count.EqualTo(1));
            Assert.That(result[0].Key, Is.EqualTo("Contrato"));
            Assert.That(result[0].Culture, Is.EqualTo("en-US"));
        }
    }
}

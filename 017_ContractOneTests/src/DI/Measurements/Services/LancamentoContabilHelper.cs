/*
 * Test support for MeasurementAccountingEntryService. It calls the service's non-public methods by
 * reflection, builds accounting entries, lines, contracts, classifications and measurements with
 * fixed field values, and totals credit and debit lines so tests can check the result. Each
 * Invocar method passes an entry to a private method and returns that same instance, so tests read
 * the effects from the changed entry. The reflected methods are looked up once into static fields
 * and asserted non-null at each call, so a renamed method makes the test fail with a message.
 * Measurement builders assign DocTotal through its non-public setter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Measurements;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Measurements.Services
{
    internal static class LancamentoContabilHelper
    {
        /// <summary>
        /// These lookups run once, when the class is first used. GetMethod returns null when no
        /// method matches the name and binding flags, and the Assert in each wrapper turns that
        /// into a readable failure. If the service has more than one matching overload, GetMethod
        /// throws AmbiguousMatchException.
        /// </summary>
        private static readonly MethodInfo MetodoCorrigirLancamento = typeof(MeasurementAccountingEntryService).GetMethod("CorrectAccount", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo MetodoGetAccountEntry = typeof(MeasurementAccountingEntryService).GetMethod("GetAccountEntry", BindingFlags.Instance | BindingFlags.NonPublic);
        /// <summary>
        /// This lookup uses static binding, so the wrapper invokes it with a null target.
        /// </summary>
        private static readonly MethodInfo MetodoConsolidarLinhas = typeof(MeasurementAccountingEntryService).GetMethod("ConsolidateLines", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo MetodoCorrigirCredito = typeof(MeasurementAccountingEntryService).GetMethod("CorrectCreditWithMeasurementTotal", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo MetodoCorrigirDebito = typeof(MeasurementAccountingEntryService).GetMethod("CorrectDebitWithMeasurementTotal", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// When linesQuantity is omitted, the entry's current line count is passed. For example, an
        /// entry with 3 lines is corrected with quantity 3. Any exception thrown inside
        /// CorrectAccount reaches the test wrapped in TargetInvocationException, because
        /// MethodInfo.Invoke wraps it.
        /// </summary>
        internal static AccountingEntry InvocarCorrecao(MeasurementAccountingEntryService sut, AccountingEntry lancamento, int? linesQuantity = null)
        {
            Assert.That(MetodoCorrigirLancamento, Is.Not.Null, "Esperava-se que o método privado 'CorrectAccount' existisse.");

            var quantidade = linesQuantity ?? lancamento.Lines.Count;
            MetodoCorrigirLancamento.Invoke(sut, new object[] { lancamento, quantidade });

            return lancamento;
        }

        /// <summary>
        /// skipCount and roundValues go unchanged to ConsolidateLines. When omitted, they default
        /// to 0 and false.
        /// </summary>
        internal static AccountingEntry InvocarConsolidacao(AccountingEntry lancamento, int skipCount = 0, bool roundValues = false)
        {
            Assert.That(MetodoConsolidarLinhas, Is.Not.Null, "Esperava-se que o método privado estático 'ConsolidateLines' existisse.");

            MetodoConsolidarLinhas.Invoke(null, new object[] { lancamento, skipCount, roundValues });

            return lancamento;
        }

        /// <summary>
        /// The fourth argument is always decimal.Zero, so tests that use this wrapper cannot vary
        /// it. InvocarCorrecaoDebito passes the same value.
        /// </summary>
        internal static AccountingEntry InvocarCorrecaoCredito(MeasurementAccountingEntryService sut, AccountingEntry lancamento, int linesQuantity, Measurement measurement)
        {
            Assert.That(MetodoCorrigirCredito, Is.Not.Null, "Esperava-se que o método privado 'CorrectCreditWithMeasurementTotal' existisse.");

            MetodoCorrigirCredito.Invoke(sut, new object[] { lancamento, linesQuantity, measurement, decimal.Zero });

            return lancamento;
        }

        internal static AccountingEntry InvocarCorrecaoDebito(MeasurementAccountingEntryService sut, AccountingEntry lancamento, int linesQuantity, Measurement measurement)
        {
            Assert.That(MetodoCorrigirDebito, Is.Not.Null, "Esperava-se que o método privado 'CorrectDebitWithMeasurementTotal' existisse.");

            MetodoCorrigirDebito.Invoke(sut, new object[] { lancamento, linesQuantity, measurement, decimal.Zero });

            return lancamento;
        }

        /// <summary>
        /// Unlike the other wrappers, this returns the object that GetAccountEntry produces. A null
        /// result comes back as null. A non-null result that is not an IAccountingEntry makes the
        /// cast throw InvalidCastException.
        /// </summary>
        internal static IAccountingEntry InvocarGetAccountEntry(MeasurementAccountingEntryService sut, Contract contract, Classification classification, Measurement measurement)
        {
            Assert.That(MetodoGetAccountEntry, Is.Not.Null, "Esperava-se que o método privado 'GetAccountEntry' existisse.");

            var retorno = MetodoGetAccountEntry.Invoke(sut, new object[] { contract, classification, measurement });

            return (IAccountingEntry)retorno;
        }

        /// <summary>
        /// Lines are added in argument order. With no arguments, the entry has only the lines its
        /// constructor provides.
        /// </summary>
        internal static AccountingEntry CriarLancamento(params IAccountingEntryLine[] linhas)
        {
            var lancamento = new AccountingEntry();

            foreach (var linha in linhas)
                lancamento.Lines.Add(linha);

            return lancamento;
        }

        /// <summary>
        /// Every line gets the same account code, so lines built here differ only in nature and
        /// value.
        /// </summary>
        internal static IAccountingEntryLine CriarLinha(TypeNatureEnum natureza, decimal valor)
        {
            return new AccountingEntryLine
            {
                Nature = natureza,
                Value = valor,
                Account = "1.1.1.01"
            };
        }

        /// <summary>
        /// Only lines whose Nature is Credit are summed, and an entry without credits gives 0. For
        /// example, credits of 100 and 50 plus a debit of 150 give 150.
        /// </summary>
        internal static decimal SomarCreditos(AccountingEntry lancamento)
        {
            var total = 0m;

            foreach (var linha in lancamento.Lines)
            {
                if (linha.Nature == TypeNatureEnum.Credit)
                    total += linha.Value;
            }

            return total;
        }

        /// <summary>
        /// This mirrors SomarCreditos for Debit lines. Comparing the two totals shows whether a
        /// corrected entry balances.
        /// </summary>
        internal static decimal SomarDebitos(AccountingEntry lancamento)
        {
            var total = 0m;

            foreach (var linha in lancamento.Lines)
            {
                if (linha.Nature == TypeNatureEnum.Debit)
                    total += linha.Value;
            }

            return total;
        }

        /// <summary>
        /// discountParticipation is stored in AccountsForParticipation, and every other field is a
        /// fixed value.
        /// </summary>
        internal static Contract CriarContrato(ContractTypeEnum contractType, bool discountParticipation)
        {
            return new Contract
            {
                Id = 10,
                CompanyId = 1,
                ContractTypeEnum = contractType,
                AccountsForParticipation = discountParticipation,
                ProjectId = "PRJ-BASE",
                CardCode = "C0001",
                CardName = "Parceiro",
                AlternateNumber = "ALT-1"
            };
        }

        /// <summary>
        /// The three account fields hold distinct codes, so a test can tell which classification
        /// account a generated line used.
        /// </summary>
        internal static Classification CriarClassificacao()
        {
            return new Classification
            {
                AccountMeasurement = "2.1.1.01",
                DebitDiscountMeasurement = "2.1.1.02",
                DiscountCreditMeasurement = "2.1.1.03",
                AccountingHistory = string.Empty
            };
        }

        /// <summary>
        /// The measurement gets exactly two lines, with the given prorated totals and optional
        /// OcrCode values. Their sum need not equal docTotal, so tests can build mismatched totals
        /// on purpose.
        /// </summary>
        internal static Measurement CriarMeasurement(decimal docTotal, decimal discTotal, decimal valorLinha1, decimal valorLinha2, string centro1 = null, string centro2 = null, decimal? payTotal = null)
        {
            var measurement = new Measurement
            {
                DueDate = new DateTime(2026, 5, 1),
                DateAdd = new DateTime(2026, 5, 1),
                Currency = "BRL",
                SequenceNumber = 1,
                CardCode = "C0001",
                DownPaymentTotal = decimal.Zero
            };

            measurement.Lines.Add(new MeasurementLine
            {
                TotalAfterDiscProratedMsr = valorLinha1,
                OcrCode = centro1
            });

            measurement.Lines.Add(new MeasurementLine
            {
                TotalAfterDiscProratedMsr = valorLinha2,
                OcrCode = centro2
            });

            measurement.DiscTotal = discTotal;
            DefinirDocTotal(measurement, docTotal);
            // Without payTotal, PayTotal is docTotal minus discTotal rounded to two places with
            // the default to-even rounding. For example, 1000 - 100.555 = 899.445, which becomes
            // 899.44. Passing payTotal lets a test set an inconsistent value.
            measurement.PayTotal = payTotal ?? Math.Round(docTotal - discTotal, 2);

            return measurement;
        }

        /// <summary>
        /// This is a minimal measurement with no lines, no DiscTotal and no PayTotal. Unlike the
        /// other builders, it leaves DownPaymentTotal unset.
        /// </summary>
        internal static Measurement CriarMeasurementComDocTotal(decimal docTotal)
        {
            var measurement = new Measurement
            {
                DueDate = new DateTime(2026, 5, 1),
                DateAdd = new DateTime(2026, 5, 1),
                Currency = "BRL",
                SequenceNumber = 1,
                CardCode = "C0001"
            };

            DefinirDocTotal(measurement, docTotal);

            return measurement;
        }

        /// <summary>
        /// This works like CriarMeasurement, but takes any number of lines, all sharing one
        /// OcrCode. An empty sequence gives a measurement without lines.
        /// </summary>
        internal static Measurement CriarMeasurementComLinhas(decimal docTotal, decimal discTotal, IEnumerable<decimal> valoresLinhas, string ocrCode = null, decimal? payTotal = null)
        {
            var measurement = new Measurement
            {
                DueDate = new DateTime(2026, 5, 1),
                DateAdd = new DateTime(2026, 5, 1),
                Currency = "BRL",
                SequenceNumber = 1,
                CardCode = "C0001",
                DownPaymentTotal = decimal.Zero
            };

            foreach (var valorLinha in valoresLinhas)
            {
                measurement.Lines.Add(new MeasurementLine
                {
                    TotalAfterDiscProratedMsr = valorLinha,
                    OcrCode = ocrCode
                });
            }

            measurement.DiscTotal = discTotal;
            DefinirDocTotal(measurement, docTotal);
            measurement.PayTotal = payTotal ?? Math.Round(docTotal - discTotal, 2);

            return measurement;
        }

        /// <summary>
        /// A new instance is returned each time, so stub settings and queued account codes do not
        /// carry over between tests.
        /// </summary>
        internal static TestableMeasurementAccountingEntryService CriarServicoTestavel()
        {
            return new TestableMeasurementAccountingEntryService();
        }

        /// <summary>
        /// DocTotal cannot be set through a public setter, so it is assigned by reflection.
        /// </summary>
        private static void DefinirDocTotal(Measurement measurement, decimal docTotal)
        {
            DefinirPropriedadePrivada(measurement, nameof(Measurement.DocTotal), docTotal);
        }

        /// <summary>
        /// The property is looked up as a public instance property on the compile-time type T, then
        /// its setter is taken even when it is non-public. A missing property and a missing setter
        /// both give null through the null-conditional, so both end in the same assertion failure.
        /// </summary>
        private static void DefinirPropriedadePrivada<T>(T alvo, string propriedade, object valor)
        {
            var setter = typeof(T)
                .GetProperty(propriedade, BindingFlags.Instance | BindingFlags.Public)
                ?.GetSetMethod(true);

            Assert.That(setter, Is.Not.Null, $"Não foi possível acessar o setter privado de {propriedade}.");
            // A value whose type does not fit the property makes Invoke throw ArgumentException.
            setter.Invoke(alvo, new[] { valor });
        }
    }
}

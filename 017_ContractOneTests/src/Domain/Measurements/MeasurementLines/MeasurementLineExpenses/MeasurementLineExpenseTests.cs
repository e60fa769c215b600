/*
 * Checks that MeasurementLineExpense keeps every value set through its initializer, including a
 * decimal quantity with two fractional digits. It also checks that its LinqToDB TableAttribute
 * names the table the class maps to.
 */
using System.Reflection;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpenses;
using LinqToDB.Mapping;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineExpenses;

[TestFixture]
public class MeasurementLineExpenseTests
{
    [Test]
    public void MeasurementLineExpense_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var periodoInicial = new DateTime(2026, 9, 1);
        var periodoFinal = new DateTime(2026, 9, 30);
        var sut = new MeasurementLineExpense
        {
            Id = 1,
            MeasurementLineId = 2,
            ExpensePeriodLineId = 3,
            PeriodInitial = periodoInicial,
            PeriodFinal = periodoFinal,
            Quantity = 4.25m
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.ExpensePeriodLineId, Is.EqualTo(3));
            Assert.That(sut.PeriodInitial, Is.EqualTo(periodoInicial));
            Assert.That(sut.PeriodFinal, Is.EqualTo(periodoFinal));
            // Decimal equality compares numeric value, so 4.25m must come back exactly, with no
            // rounding or truncation of the quantity.
            Assert.That(sut.Quantity, Is.EqualTo(4.25m));
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeDespesaDaLinhaDaMedicao_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(MeasurementLineExpense);

        // GetCustomAttribute returns null when the type has no TableAttribute; the
        // null-conditional below then yields a null Name and the test fails on the assertion.
        var result = tipo.GetCustomAttribute<TableAttribute>();

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineExpense"));
    }
}

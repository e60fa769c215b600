/*
 * Checks that MeasurementLineCalcTypeScript keeps values set through an initializer, starts with
 * zero or null values, and maps to its LinqToDB table. Each test builds its own instance, so the
 * order the tests run in does not matter.
 */
using System.Reflection;

using ContractOne.Domain.Measurements.MeasurementLines;

using LinqToDB.Mapping;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines;

[TestFixture]
public class MeasurementLineCalcTypeScriptTests
{
  /// <summary>
  /// Assert.Multiple reports every mismatched property in one run instead of stopping at the first.
  /// </summary>
  [Test]
  public void MeasurementLineCalcTypeScript_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
  {
    // Arrange
    var sut = new MeasurementLineCalcTypeScript
    {
      Id = 1,
      MeasurementLineId = 2,
      CalculationTypeId = 3,
      Description = "Script de cálculo",
      Query = "SELECT [VALOR]",
      QueryFinal = "SELECT 10",
      DocTotal = 150.75m,
      BaseValue = 100m
    };

    // Assert
    Assert.Multiple(() =>
    {
      Assert.That(sut.Id, Is.EqualTo(1));
      Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
      Assert.That(sut.CalculationTypeId, Is.EqualTo(3));
      Assert.That(sut.Description, Is.EqualTo("Script de cálculo"));
      Assert.That(sut.Query, Is.EqualTo("SELECT [VALOR]"));
      Assert.That(sut.QueryFinal, Is.EqualTo("SELECT 10"));
      // Decimal equality is exact, so 150.75m must read back with no rounding.
      Assert.That(sut.DocTotal, Is.EqualTo(150.75m));
      Assert.That(sut.BaseValue, Is.EqualTo(100m));
    });
  }

  [Test]
  public void MeasurementLineCalcTypeScript_DeveIniciarComValoresPadrao_QuandoForInstanciado()
  {
    // Arrange
    var sut = new MeasurementLineCalcTypeScript();

    // Assert
    Assert.Multiple(() =>
    {
      Assert.That(sut.Id, Is.Zero);
      // Null, not an empty string, is expected, so giving the string properties an initializer
      // would fail this test.
      Assert.That(sut.Description, Is.Null);
      Assert.That(sut.Query, Is.Null);
      Assert.That(sut.QueryFinal, Is.Null);
      Assert.That(sut.DocTotal, Is.Zero);
      Assert.That(sut.BaseValue, Is.Zero);
    });
  }

  [Test]
  public void Table_DeveApontarParaTabelaDeScriptDoTipoDeCalculo_QuandoOMapeamentoForInspecionado()
  {
    // Arrange
    var type = typeof(MeasurementLineCalcTypeScript);
    // A missing attribute yields null here, and the null-conditional read then fails the assertion
    // instead of throwing.
    var result = type.GetCustomAttribute<TableAttribute>();

    // Assert
    Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineCalcTypeScript"));
  }
}

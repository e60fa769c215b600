/*
 * Pins down the ContractLineDelivery entity: its properties keep what is assigned and start at
 * their type defaults. Its LinqToDB mapping attributes, read back through reflection, must name
 * the table and make Id the only primary key and identity column. They must also map ContractId,
 * Date and SalesOrderId as ordinary columns and keep DocStatus out of persistence. Any change to
 * an attribute on the entity has to be matched by these tests.
 */
using System.Reflection;
using DomContracts = ContractOne.Domain.Contracts;
using DomLineDeliveries = ContractOne.Domain.Contracts.ContractLineDeliveries;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLineDeliveries;

[TestFixture]
public class ContractLineDeliveryTests
{
  /// <summary>
  /// Must equal the Name in the entity's Table attribute, so renaming the table means changing
  /// both.
  /// </summary>
  private const string NomeDaTabela = "IV_C1_ContractLineDelivery";

  [Test]
  public void ContractLineDelivery_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
  {
    DateTime dataEntrega = new DateTime(2026, 4, 30);

    DomLineDeliveries.ContractLineDelivery sut = new DomLineDeliveries.ContractLineDelivery
    {
      Id = 1,
      ContractId = 2,
      Date = dataEntrega,
      SalesOrderId = 3,
      DocStatus = "O",
    };

    // Assert.Multiple reports every mismatched property in one run instead of stopping at the
    // first failure.
    Assert.Multiple(() =>
    {
      Assert.That(sut.Id, Is.EqualTo(1));
      Assert.That(sut.ContractId, Is.EqualTo(2));
      Assert.That(sut.Date, Is.EqualTo(dataEntrega));
      Assert.That(sut.SalesOrderId, Is.EqualTo(3));
      Assert.That(sut.DocStatus, Is.EqualTo("O"));
    });
  }

  [Test]
  public void ContractLineDelivery_DeveIniciarComValoresPadrao_QuandoForInstanciado()
  {
    DomLineDeliveries.ContractLineDelivery sut = new DomLineDeliveries.ContractLineDelivery();

    Assert.Multiple(() =>
    {
      Assert.That(sut.Id, Is.Zero);
      Assert.That(sut.ContractId, Is.Zero);
      // Date is a non-nullable DateTime, so an unset entity holds DateTime.MinValue rather than
      // null.
      Assert.That(sut.Date, Is.EqualTo(DateTime.MinValue));
      Assert.That(sut.SalesOrderId, Is.Zero);
      Assert.That(sut.DocStatus, Is.Null);
    });
  }

  [Test]
  public void ContractLineDelivery_DevePermitirNulo_QuandoOStatusDoDocumentoForLimpo()
  {
    DomLineDeliveries.ContractLineDelivery sut = new DomLineDeliveries.ContractLineDelivery
    {
      DocStatus = "O",
    };

    sut.DocStatus = null;

    Assert.That(sut.DocStatus, Is.Null);
  }

  [Test]
  public void Table_DeveApontarParaTabelaDeEntregaDaLinha_QuandoOMapeamentoForInspecionado()
  {
    Type tipo = typeof(DomLineDeliveries.ContractLineDelivery);

    TableAttribute? result = tipo.GetCustomAttribute<TableAttribute>();

    Assert.Multiple(() =>
    {
      Assert.That(result, Is.Not.Null);
      Assert.That(result!.Name, Is.EqualTo(NomeDaTabela));
    });
  }

  [Test]
  public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
  {
    PropertyInfo propriedade = typeof(DomLineDeliveries.ContractLineDelivery).GetProperty(nameof(DomLineDeliveries.ContractLineDelivery.Id))!;

    ColumnAttribute? result = propriedade.GetCustomAttribute<ColumnAttribute>();

    Assert.Multiple(() =>
    {
      Assert.That(result, Is.Not.Null);
      Assert.That(result!.IsPrimaryKey, Is.True);
      // In LinqToDB an identity column gets its value from the database on insert, so Id must be
      // both key and identity.
      Assert.That(result.IsIdentity, Is.True);
    });
  }

  /// <summary>
  /// Each case names its property through nameof, so renaming a property breaks compilation here
  /// rather than leaving GetProperty to return null.
  /// </summary>
  [TestCase(nameof(DomLineDeliveries.ContractLineDelivery.ContractId))]
  [TestCase(nameof(DomLineDeliveries.ContractLineDelivery.Date))]
  [TestCase(nameof(DomLineDeliveries.ContractLineDelivery.SalesOrderId))]
  public void Colunas_DevemEstarMapeadasSemSerChavePrimaria_QuandoOMapeamentoForInspecionado(string nomeDaPropriedade)
  {
    PropertyInfo propriedade = typeof(DomLineDeliveries.ContractLineDelivery).GetProperty(nomeDaPropriedade)!;

    ColumnAttribute? result = propriedade.GetCustomAttribute<ColumnAttribute>();

    Assert.Multiple(() =>
    {
      Assert.That(result, Is.Not.Null);
      Assert.That(result!.IsPrimaryKey, Is.False);
      Assert.That(result.IsIdentity, Is.False);
    });
  }

  [Test]
  public void DocStatus_NaoDeveSerPersistida_QuandoOMapeamentoForInspecionado()
  {
    PropertyInfo sut = typeof(DomLineDeliveries.ContractLineDelivery).GetProperty(nameof(DomLineDeliveries.ContractLineDelivery.DocStatus))!;

    NotColumnAttribute? result = sut.GetCustomAttribute<NotColumnAttribute>();

    Assert.Multiple(() =>
    {
      Assert.That(result, Is.Not.Null);
      // LinqToDB's NotColumnAttribute derives from ColumnAttribute, so a lookup for
      // ColumnAttribute finds it too. Requiring that result to be the NotColumn instance means
      // DocStatus carries no ordinary Column mapping instead.
      Assert.That(sut.GetCustomAttribute<ColumnAttribute>(), Is.InstanceOf<NotColumnAttribute>());
    });
  }

  [Test]
  public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
  {
    PropertyInfo[] propriedades = typeof(DomLineDeliveries.ContractLineDelivery).GetProperties();

    // Properties with no ColumnAttribute yield null through ?., and null == true is false, so
    // unmapped properties drop out instead of throwing.
    string[] result = propriedades
      .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()?.IsPrimaryKey == true)
      .Select(propriedade => propriedade.Name)
      .ToArray();

    // Comparing to a one-element array also fails when a second property is marked as primary key,
    // not only when Id loses its mark.
    Assert.That(result, Is.EqualTo(new[] { nameof(DomLineDeliveries.ContractLineDelivery.Id) }));
  }
}

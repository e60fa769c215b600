/*
 * NUnit tests for DisagreementContract covering two areas: plain property behaviour (assigned
 * values kept, defaults on construction, nulls accepted for text, negative totals accepted) and
 * its LinqToDB mapping attributes (table name, Id as identity primary key, a column attribute on
 * every public property, and Id as the only key). Several tests start from one shared factory that
 * fills every property. Each test builds its own instance, so the tests have no shared state and
 * no required order.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Disagreement;

[TestFixture]
public class DisagreementContractTests
{
    /// <summary>
    /// Expected value of the class-level TableAttribute name; renaming the mapped table requires
    /// changing this constant too.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_DisagreementContract";

    /// <summary>
    /// Gives every numeric property a distinct value (1 through 12) and the two dates different
    /// values, so a property that reads or writes another one's backing value shows up as a
    /// mismatch. It returns a new instance on each call, so a test that mutates it cannot affect
    /// another test.
    /// </summary>
    private static ContractOne.Domain.Contracts.Disagreement.DisagreementContract CriaDistratoPreenchido()
    {
        return new ContractOne.Domain.Contracts.Disagreement.DisagreementContract()
        {
            Id = 1,
            ContractStatusId = 2,
            ContractId = 3,
            CompanyId = 4,
            CardCode = "F0001",
            CardName = "Fornecedor de Teste",
            SequenceNumber = 5,
            StatusId = 6,
            DateAdd = new DateTime(2026, 1, 31),
            DateCreate = new DateTime(2026, 2, 28),
            UserName = "usuario.teste",
            Comments = "Distrato solicitado pelo cliente.",
            TypeId = 7,
            DocTotal = 1234.56m,
            AlternateNumber = "ALT-99",
            TypeDocumentId = 8,
            CreatedBy = 9,
            ApprovalBy = 10,
            DefaultReasonToCreate = 11,
            CreatedByContractModification = true,
            ContractTypeId = 12,


        };
    }

    [Test]
    public void DisagreementContract_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = CriaDistratoPreenchido();

        // Assert.Multiple reports every mismatched property in one run instead of stopping at the
        // first failure.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractStatusId, Is.EqualTo(2));
            Assert.That(sut.ContractId, Is.EqualTo(3));
            Assert.That(sut.CompanyId, Is.EqualTo(4));
            Assert.That(sut.CardCode, Is.EqualTo("F0001"));
            Assert.That(sut.CardName, Is.EqualTo("Fornecedor de Teste"));
            Assert.That(sut.SequenceNumber, Is.EqualTo(5));
            Assert.That(sut.StatusId, Is.EqualTo(6));
            Assert.That(sut.DateAdd, Is.EqualTo(new DateTime(2026, 1, 31)));
            Assert.That(sut.DateCreate, Is.EqualTo(new DateTime(2026, 2, 28)));
            Assert.That(sut.UserName, Is.EqualTo("usuario.teste"));
            Assert.That(sut.Comments, Is.EqualTo("Distrato solicitado pelo cliente."));
            Assert.That(sut.TypeId, Is.EqualTo(7));
            Assert.That(sut.DocTotal, Is.EqualTo(1234.56m));
            Assert.That(sut.AlternateNumber, Is.EqualTo("ALT-99"));
            Assert.That(sut.TypeDocumentId, Is.EqualTo(8));
            Assert.That(sut.CreatedBy, Is.EqualTo(9));
            Assert.That(sut.ApprovalBy, Is.EqualTo(10));
            Assert.That(sut.DefaultReasonToCreate, Is.EqualTo(11));
            Assert.That(sut.CreatedByContractModification, Is.True);
            Assert.That(sut.ContractTypeId, Is.EqualTo(12));
        });
    }

    [Test]
    public void DisagreementContract_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        var sut = new ContractOne.Domain.Contracts.Disagreement.DisagreementContract();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractStatusId, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.CompanyId, Is.Zero);
            Assert.That(sut.CardCode, Is.Null);
            Assert.That(sut.CardName, Is.Null);
            Assert.That(sut.SequenceNumber, Is.Zero);
            Assert.That(sut.StatusId, Is.Zero);
            // Comparing against DateTime.MinValue means the date properties are non-nullable
            // DateTime. A nullable date would default to null and fail this check, just as a
            // nullable number would fail Is.Zero.
            Assert.That(sut.DateAdd, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.DateCreate, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.UserName, Is.Null);
            Assert.That(sut.Comments, Is.Null);
            Assert.That(sut.TypeId, Is.Zero);
            Assert.That(sut.DocTotal, Is.Zero);
            Assert.That(sut.AlternateNumber, Is.Null);
            Assert.That(sut.TypeDocumentId, Is.Zero);
            Assert.That(sut.CreatedBy, Is.Zero);
            Assert.That(sut.ApprovalBy, Is.Zero);
            Assert.That(sut.DefaultReasonToCreate, Is.Zero);
            Assert.That(sut.CreatedByContractModification, Is.False);
            Assert.That(sut.ContractTypeId, Is.Zero);
        });
    }

    [Test]
    public void DisagreementContract_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        // Starting from the filled instance makes the null checks prove that each setter accepted
        // null. On a fresh instance they would pass on the defaults alone.
        var sut = CriaDistratoPreenchido();

        sut.CardCode = null;
        sut.CardName = null;
        sut.UserName = null;
        sut.Comments = null;
        sut.AlternateNumber = null;

        Assert.Multiple(() =>
        {
            Assert.That(sut.CardCode, Is.Null);
            Assert.That(sut.CardName, Is.Null);
            Assert.That(sut.UserName, Is.Null);
            Assert.That(sut.Comments, Is.Null);
            Assert.That(sut.AlternateNumber, Is.Null);
        });
    }

    [Test]
    public void DisagreementContract_DeveAceitarValorNegativo_QuandoTotalDoDocumentoForDeEstorno()
    {
        // Asserting -500.25 back unchanged shows that the DocTotal setter neither rejects nor
        // clamps negative amounts.
        var sut = new ContractOne.Domain.Contracts.Disagreement.DisagreementContract { DocTotal = -500.25m };

        Assert.That(sut.DocTotal, Is.EqualTo(-500.25m));
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeDistrato_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract);
        // GetCustomAttribute returns null when the attribute is absent, and the as-cast also
        // yields null for another type, so both cases fail the Not.Null check.
        var result = Attribute.GetCustomAttribute(tipo, typeof(LinqToDB.Mapping.TableAttribute)) as LinqToDB.Mapping.TableAttribute;

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        // Looking the property up through nameof keeps the lookup in step if Id is renamed. The
        // null-forgiving operator assumes the property exists.
        var propriedade = typeof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract).GetProperty(nameof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract.Id));

        var result = Attribute.GetCustomAttribute(propriedade!, typeof(LinqToDB.Mapping.ColumnAttribute)) as LinqToDB.Mapping.ColumnAttribute;

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.IsPrimaryKey, Is.True);
            Assert.That(result.IsIdentity, Is.True);
        });
    }

    [Test]
    public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        // GetProperties with no binding flags returns every public property. Adding a public
        // property without a ColumnAttribute therefore makes this test fail.
        var propriedades = typeof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract).GetProperties();

        var result = propriedades
                                   .Select(propriedade => Attribute.GetCustomAttribute(propriedade, typeof(LinqToDB.Mapping.ColumnAttribute)) as LinqToDB.Mapping.ColumnAttribute)
            .ToArray();

        // Is.All.Not.Null requires every element to be non-null.
        Assert.That(result, Is.All.Not.Null);
    }

    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        var propriedades = typeof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract).GetProperties();

        // The direct cast with the null-forgiving operator relies on every property having a
        // ColumnAttribute, which the previous test checks. A property without one would throw here
        // rather than produce a clean assertion failure.
        var result = propriedades
            .Where(propriedade => ((LinqToDB.Mapping.ColumnAttribute)Attribute.GetCustomAttribute(propriedade, typeof(LinqToDB.Mapping.ColumnAttribute))!).IsPrimaryKey)
            .Select(propriedade => propriedade.Name)
            .ToArray();

        // Exact array equality: a second key column, or Id losing IsPrimaryKey, makes the result
        // differ from the single expected name.
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractOne.Domain.Contracts.Disagreement.DisagreementContract.Id) }));
    }
}

/*
 * Verifies ContractDownPayment both as a plain data holder and as a LinqToDB mapping. The value
 * tests build one fully populated instance, check the defaults of a bare constructor and confirm
 * that the two string properties accept null. The mapping tests use reflection to read the
 * TableAttribute and each public property's ColumnAttribute. The last test dereferences every
 * ColumnAttribute without a check, so it depends on the mapping that the preceding column test
 * asserts.
 */
using System.Linq;
using System.Reflection;
using ContractOne.Domain.Contracts;
using LinqToDB.Mapping;
using ContractDownPayment = ContractOne.Domain.Contracts.ContractDownPayment;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ContractDownPaymentTests
{
    /// <summary>
    /// Compared exactly with TableAttribute.Name, so a rename of the mapped table must be mirrored
    /// here.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_ContractDownPayment";

    /// <summary>
    /// Shared fixture in which every property gets a non-default value, so the value test can tell
    /// an assigned property from one left at its default.
    /// </summary>
    private static ContractDownPayment CriaAdiantamento()
    {
        return new ContractDownPayment
        {
            Id = 1,
            ContractId = 2,
            DueDate = new DateTime(2026, 3, 10),
            DocEntry = 10,
            StatusId = 1,
            DocTotal = 1000,
            Comments = "Adiantamento de contrato",
            DateAdd = new DateTime(2026, 1, 5),
            DateUpdate = new DateTime(2026, 1, 20),
            GroupCode = 3,
            PayMethCod = "BOL",
            IsToPay = true,
            SequenceNumberMeasur = 4,
            PaidSum = 500m,
            ReleaseDate = new DateTime(2026, 2, 1),
            PreInvoiceStatusId = 2,
            TypeDocumentId = 7,
            CompanyId = 1,
            CreatedBy = 5,
            ApprovalBy = 6,
        };
    }

    [Test]
    public void ContractDownPayment_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = CriaAdiantamento();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractId, Is.EqualTo(2));
            Assert.That(sut.DueDate, Is.EqualTo(new DateTime(2026, 3, 10)));
            Assert.That(sut.DocEntry, Is.EqualTo(10));
            Assert.That(sut.StatusId, Is.EqualTo(1));
            Assert.That(sut.DocTotal, Is.EqualTo(1000m));
            Assert.That(sut.Comments, Is.EqualTo("Adiantamento de contrato"));
            Assert.That(sut.DateAdd, Is.EqualTo(new DateTime(2026, 1, 5)));
            Assert.That(sut.DateUpdate, Is.EqualTo(new DateTime(2026, 1, 20)));
            Assert.That(sut.GroupCode, Is.EqualTo(3));
            Assert.That(sut.PayMethCod, Is.EqualTo("BOL"));
            Assert.That(sut.IsToPay, Is.True);
            Assert.That(sut.SequenceNumberMeasur, Is.EqualTo(4));
            Assert.That(sut.PaidSum, Is.EqualTo(500m));
            Assert.That(sut.ReleaseDate, Is.EqualTo(new DateTime(2026, 2, 1)));
            Assert.That(sut.PreInvoiceStatusId, Is.EqualTo(2));
            Assert.That(sut.TypeDocumentId, Is.EqualTo(7));
            Assert.That(sut.CompanyId, Is.EqualTo(1));
            Assert.That(sut.CreatedBy, Is.EqualTo(5));
            Assert.That(sut.ApprovalBy, Is.EqualTo(6));
        });
    }

    [Test]
    public void ContractDownPayment_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        // Each expected value is the CLR default for its type: zero for numbers, DateTime.MinValue
        // for dates, false for the bool and null for strings. The test therefore pins that no
        // property is initialized to anything else.
        var sut = new ContractDownPayment();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.DueDate, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.DocEntry, Is.Zero);
            Assert.That(sut.StatusId, Is.Zero);
            Assert.That(sut.DocTotal, Is.Zero);
            Assert.That(sut.Comments, Is.Null);
            Assert.That(sut.DateAdd, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.DateUpdate, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.GroupCode, Is.Zero);
            Assert.That(sut.PayMethCod, Is.Null);
            Assert.That(sut.IsToPay, Is.False);
            Assert.That(sut.SequenceNumberMeasur, Is.Zero);
            Assert.That(sut.PaidSum, Is.Zero);
            Assert.That(sut.ReleaseDate, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.PreInvoiceStatusId, Is.Zero);
            Assert.That(sut.TypeDocumentId, Is.Zero);
            Assert.That(sut.CompanyId, Is.Zero);
            Assert.That(sut.CreatedBy, Is.Zero);
            Assert.That(sut.ApprovalBy, Is.Zero);
        });
    }

    [Test]
    public void ContractDownPayment_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        var sut = CriaAdiantamento();
        // Starts from a populated instance, so the null assertions prove that the setters
        // overwrite an existing value rather than just showing the default.
        sut.Comments = null;
        sut.PayMethCod = null;

        Assert.Multiple(() =>
        {
            Assert.That(sut.Comments, Is.Null);
            Assert.That(sut.PayMethCod, Is.Null);
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeAdiantamentoDoContrato_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(ContractDownPayment);

        // GetCustomAttribute returns null when the attribute is absent, which is why Not.Null is
        // asserted before Name is read.
        var result = tipo.GetCustomAttribute<TableAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result!.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        var propriedade = typeof(ContractDownPayment).GetProperty(nameof(ContractDownPayment.Id));

        // GetProperty returns null for an unknown name; the null-conditional operator then leaves
        // result null, so the first assertion fails instead of the test throwing.
        var result = propriedade?.GetCustomAttribute<ColumnAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result!.IsPrimaryKey, Is.True);
            // IsIdentity marks Id as generated by the database, so LinqToDB leaves it out of
            // inserts.
            Assert.That(result.IsIdentity, Is.True);
        });
    }

    [Test]
    public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        // GetProperties returns only public properties, declared and inherited, so non-public
        // members fall outside both column tests.
        var propriedades = typeof(ContractDownPayment).GetProperties();

        var result = propriedades
            .Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>())
            .ToArray();

        Assert.That(result, Is.All.Not.Null);
    }

    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        var propriedades = typeof(ContractDownPayment).GetProperties();

        var result = propriedades
            .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()!.IsPrimaryKey)
            .Select(propriedade => propriedade.Name)
            .ToArray();

        // A one-element expected array fails both when Id loses its key flag and when any other
        // column also sets IsPrimaryKey.
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractDownPayment.Id) }));
    }
}

/*
 * Turns the expressions returned by MeasurementFilter into delegates with Compile and runs them
 * against small in-memory lists of Measurement. This checks each filter's logic without a
 * database. Each test sets only the fields the filter reads, such as Id and StatusEnum.
 */
using ContractOne.Domain.Measurements;
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Tests.Domain.Measurements;

[TestFixture]
public class MeasurementFilterTests
{
    [Test]
    public void GetById_DeveRetornarExpressaoQueFiltraPeloIdInformado()
    {
        var medicoes = new List<Measurement>
        {
            new() { Id = 1 },
            new() { Id = 2 }
        };

        // Compile turns the expression into an ordinary function so it can be passed to
        // Enumerable.Where. With Id 2 requested, only the second item should remain.
        var predicate = MeasurementFilter.GetById(2).Compile();

        var filtrado = medicoes.Where(predicate).ToList();

        Assert.That(filtrado, Has.Count.EqualTo(1), "result");
        Assert.That(filtrado.Single().Id, Is.EqualTo(2), "result.Single().Id");
    }

    [Test]
    public void GetById_ComIdInexistente_DeveRetornarListaVazia()
    {
        var medicoes = new List<Measurement>
        {
            new() { Id = 1 }
        };

        // Id 99 matches no item, so Where yields nothing and ToList gives an empty list rather
        // than null.
        var predicate = MeasurementFilter.GetById(99).Compile();

        var filtrado = medicoes.Where(predicate).ToList();

        Assert.That(filtrado, Is.Empty, "result");
    }

    [Test]
    public void GetByIdAndStatus_ComIdEStatusCorrespondentes_DeveRetornarAMedicao()
    {
        // Both items share Id 1, so only the status check separates them. A filter that ignored
        // the status would return two items and fail the count assertion.
        var medicoes = new List<Measurement>
        {
            new() { Id = 1, StatusEnum = MeasurementStatusEnum.Approved },
            new() { Id = 1, StatusEnum = MeasurementStatusEnum.PendingDocument }
        };

        var predicate = MeasurementFilter.GetByIdAndStatus(1, MeasurementStatusEnum.Approved).Compile();

        var filtrado = medicoes.Where(predicate).ToList();

        Assert.That(filtrado, Has.Count.EqualTo(1), "result");
        Assert.That(filtrado.Single().StatusEnum, Is.EqualTo(MeasurementStatusEnum.Approved), "result.Single().StatusEnum");
    }

    [Test]
    public void GetByIdAndStatus_ComIdCorrespondenteEStatusDiferente_DeveRetornarListaVazia()
    {
        var medicoes = new List<Measurement>
        {
            new() { Id = 1, StatusEnum = MeasurementStatusEnum.PendingDocument }
        };

        // The Id matches but the status does not, so this proves both conditions must hold at
        // once.
        var predicate = MeasurementFilter.GetByIdAndStatus(1, MeasurementStatusEnum.Approved).Compile();

        var filtrado = medicoes.Where(predicate).ToList();

        Assert.That(filtrado, Is.Empty, "result");
    }

    [Test]
    public void GetStatusField_DeveRetornarExpressaoQueProjetaOStatusId()
    {
        var medicao = new Measurement { StatusEnum = MeasurementStatusEnum.Approved };
        var selector = MeasurementFilter.GetStatusField().Compile();

        var resultado = selector(medicao);

        // The expected value is the Approved status converted to int, so the selector must project
        // the numeric value of StatusEnum.
        Assert.That(resultado, Is.EqualTo((int)MeasurementStatusEnum.Approved), "result");
    }
}

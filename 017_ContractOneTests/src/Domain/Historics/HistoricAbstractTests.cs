/*
 * Checks the HistoricAbstract base, where SourceEnum and SourceId act as two views of one stored
 * integer: writing either one must show through the other. A private empty subclass makes the
 * abstract type constructible, and MeasurementHist shows the same members behave alike through a
 * concrete subclass. The out-of-range cases show SourceEnum neither validates nor clamps. Any int
 * in SourceId reads back as an undefined enum value, and any cast enum writes its raw int to
 * SourceId. The remaining tests cover zero/null defaults and plain property storage.
 */
using System;
using ContractOne.Domain.Historics;
using ContractOne.Domain.Measurements.MeasurementHists;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Historics;

[TestFixture]
public class HistoricAbstractTests
{
    /// <summary>
    /// Adds no members, so every result in these tests comes from HistoricAbstract itself.
    /// </summary>
    private class HistoricoFake : HistoricAbstract { }

    [Test]
    [TestCase(0, HistSourceEnum.None)]
    [TestCase(1, HistSourceEnum.RequestPurchase)]
    [TestCase(2, HistSourceEnum.Approval)]
    [TestCase(3, HistSourceEnum.Quotation)]
    [TestCase(4, HistSourceEnum.Contract)]
    [TestCase(5, HistSourceEnum.UserFieldD)]
    [TestCase(6, HistSourceEnum.Classification)]
    [TestCase(7, HistSourceEnum.MeasurementAdjustment)]
    [TestCase(8, HistSourceEnum.Undertaking)]
    [TestCase(9, HistSourceEnum.MeasurementImport)]
    [TestCase(10, HistSourceEnum.MeasurementRelease)]
    public void SourceEnum_DeveRetornarAOrigemCorrespondente_QuandoOSourceIdForInformado(int sourceId, HistSourceEnum origemEsperada)
    {
        // Sets SourceId and reads SourceEnum. For example, SourceId 7 must read back as
        // MeasurementAdjustment, which ties the getter to the enum's numbering.
        var sut = new HistoricoFake { SourceId = sourceId };

        var result = sut.SourceEnum;

        Assert.That(result, Is.EqualTo(origemEsperada));
    }

    [Test]
    [TestCase(HistSourceEnum.None, 0)]
    [TestCase(HistSourceEnum.RequestPurchase, 1)]
    [TestCase(HistSourceEnum.Approval, 2)]
    [TestCase(HistSourceEnum.Quotation, 3)]
    [TestCase(HistSourceEnum.Contract, 4)]
    [TestCase(HistSourceEnum.UserFieldD, 5)]
    [TestCase(HistSourceEnum.Classification, 6)]
    [TestCase(HistSourceEnum.MeasurementAdjustment, 7)]
    [TestCase(HistSourceEnum.Undertaking, 8)]
    [TestCase(HistSourceEnum.MeasurementImport, 9)]
    [TestCase(HistSourceEnum.MeasurementRelease, 10)]
    public void SourceEnum_DeveAtribuirOSourceIdCorrespondente_QuandoAOrigemForInformada(HistSourceEnum origem, int sourceIdEsperado)
    {
        // This is the reverse direction: writing SourceEnum must store its int in SourceId, e.g.
        // Undertaking stores 8.
        var sut = new HistoricoFake { SourceEnum = origem };

        Assert.That(sut.SourceId, Is.EqualTo(sourceIdEsperado));
    }

    [Test]
    [TestCase(HistSourceEnum.None)]
    [TestCase(HistSourceEnum.RequestPurchase)]
    [TestCase(HistSourceEnum.Approval)]
    [TestCase(HistSourceEnum.Quotation)]
    [TestCase(HistSourceEnum.Contract)]
    [TestCase(HistSourceEnum.UserFieldD)]
    [TestCase(HistSourceEnum.Classification)]
    [TestCase(HistSourceEnum.MeasurementAdjustment)]
    [TestCase(HistSourceEnum.Undertaking)]
    [TestCase(HistSourceEnum.MeasurementImport)]
    [TestCase(HistSourceEnum.MeasurementRelease)]
    public void SourceEnum_DeveManterAOrigemOriginal_QuandoAConversaoForDeIdaEVolta(HistSourceEnum origem)
    {
        var sut = new HistoricoFake { SourceEnum = origem };

        var result = sut.SourceEnum;

        Assert.That(result, Is.EqualTo(origem));
    }

    [Test]
    [TestCase(0)]
    [TestCase(10)]
    public void SourceEnum_DeveManterOSourceIdOriginal_QuandoAConversaoForDeVoltaEIdaNasBordasDoEnum(int sourceId)
    {
        // Reads the enum and writes it back at the ends 0 and 10. SourceId must be unchanged, so
        // the conversion must not shift or clamp.
        var sut = new HistoricoFake { SourceId = sourceId };

        var origemConvertida = sut.SourceEnum;
        sut.SourceEnum = origemConvertida;

        Assert.That(sut.SourceId, Is.EqualTo(sourceId));
    }

    [Test]
    public void SourceEnum_DeveRetornarNone_QuandoOSourceIdNaoForInformado()
    {
        // With nothing set, SourceId is 0, which reads as None.
        var sut = new HistoricoFake();

        var result = sut.SourceEnum;

        Assert.That(result, Is.EqualTo(HistSourceEnum.None));
    }

    [Test]
    [TestCase(-1)]
    [TestCase(11)]
    [TestCase(int.MaxValue)]
    [TestCase(int.MinValue)]
    public void SourceEnum_DeveRetornarAOrigemNaoMapeada_QuandoOSourceIdEstiverForaDoEnum(int sourceId)
    {
        var sut = new HistoricoFake { SourceId = sourceId };

        var result = sut.SourceEnum;

        Assert.Multiple(() =>
        {
            // The getter casts straight through, so SourceId 11 yields (HistSourceEnum)11 rather
            // than None or an exception. Callers needing a named source must check IsDefined
            // themselves.
            Assert.That((int)result, Is.EqualTo(sourceId));
            Assert.That(Enum.IsDefined(typeof(HistSourceEnum), result), Is.False);
        });
    }

    [Test]
    [TestCase(-1)]
    [TestCase(11)]
    [TestCase(int.MaxValue)]
    [TestCase(int.MinValue)]
    public void SourceEnum_DeveAtribuirOSourceIdSemValidacao_QuandoAOrigemEstiverForaDoEnum(int sourceId)
    {
        var sut = new HistoricoFake();

        // Casting any int to the enum is legal in C#, and the setter stores it unchanged, e.g. -1
        // leaves SourceId at -1.
        sut.SourceEnum = (HistSourceEnum)sourceId;

        Assert.That(sut.SourceId, Is.EqualTo(sourceId));
    }

    [Test]
    public void SourceEnum_DeveSubstituirAOrigemAnterior_QuandoAOrigemForAtribuidaMaisDeUmaVez()
    {
        var sut = new HistoricoFake { SourceEnum = HistSourceEnum.Contract };

        // The second assignment replaces the first, so SourceId moves from 4 to 10 and nothing of
        // Contract remains.
        sut.SourceEnum = HistSourceEnum.MeasurementRelease;

        Assert.Multiple(() =>
        {
            Assert.That(sut.SourceId, Is.EqualTo((int)HistSourceEnum.MeasurementRelease));
            Assert.That(sut.SourceEnum, Is.EqualTo(HistSourceEnum.MeasurementRelease));
        });
    }

    [Test]
    public void SourceEnum_DeveRefletirAOrigem_QuandoOSourceIdForInformadoEmUmHistoricoConcreto()
    {
        // Shows the SourceId-to-enum mapping is inherited unchanged by a concrete historic type.
        var sut = new MeasurementHist { SourceId = (int)HistSourceEnum.MeasurementRelease };

        var result = sut.SourceEnum;

        Assert.That(result, Is.EqualTo(HistSourceEnum.MeasurementRelease));
    }

    [Test]
    public void HistoricAbstract_DeveIniciarComValoresPadrao_QuandoOHistoricoForInstanciado()
    {
        var sut = new HistoricoFake();

        Assert.Multiple(() =>
        {
            // Numeric properties start at 0 and text properties at null, so a fresh record reads
            // source None and DateAdd equals default(DateTime).
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.LineId, Is.Zero);
            Assert.That(sut.SourceId, Is.Zero);
            Assert.That(sut.SourceEnum, Is.EqualTo(HistSourceEnum.None));
            Assert.That(sut.DateAdd, Is.EqualTo(default(DateTime)));
            Assert.That(sut.UserName, Is.Null);
            Assert.That(sut.MachineName, Is.Null);
            Assert.That(sut.Hist, Is.Null);
        });
    }

    [Test]
    public void HistoricAbstract_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var dataInclusao = new DateTime(2026, 08, 19, 10, 30, 0);
        // Only SourceEnum is assigned here. The SourceId assertion below proves the integer side
        // follows from that single write.
        var sut = new HistoricoFake
        {
            Id = 1,
            LineId = 2,
            DateAdd = dataInclusao,
            UserName = "usuario",
            MachineName = "maquina",
            Hist = "texto do historico",
            SourceEnum = HistSourceEnum.Approval
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.LineId, Is.EqualTo(2));
            Assert.That(sut.DateAdd, Is.EqualTo(dataInclusao));
            Assert.That(sut.UserName, Is.EqualTo("usuario"));
            Assert.That(sut.MachineName, Is.EqualTo("maquina"));
            Assert.That(sut.Hist, Is.EqualTo("texto do historico"));
            Assert.That(sut.SourceId, Is.EqualTo((int)HistSourceEnum.Approval));
            Assert.That(sut.SourceEnum, Is.EqualTo(HistSourceEnum.Approval));
        });
    }

    [Test]
    public void HistoricAbstract_DeveAceitarTextosVazios_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        var sut = new HistoricoFake
        {
            UserName = "usuario",
            MachineName = "maquina",
            Hist = "texto do historico"
        };

        // Empty strings must be kept as given, not turned back into null.
        sut.UserName = string.Empty;
        sut.MachineName = string.Empty;
        sut.Hist = string.Empty;

        Assert.Multiple(() =>
        {
            Assert.That(sut.UserName, Is.Empty);
            Assert.That(sut.MachineName, Is.Empty);
            Assert.That(sut.Hist, Is.Empty);
        });
    }

    [Test]
    public void HistoricAbstract_DeveExporAsPropriedadesDaBase_QuandoOHistoricoConcretoForPreenchido()
    {
        var dataInclusao = new DateTime(2026, 08, 19);
        var sut = new MeasurementHist
        {
            Id = 10,
            LineId = 20,
            MeasurementId = 30,
            DateAdd = dataInclusao,
            UserName = "usuario",
            MachineName = "maquina",
            Hist = "texto do historico",
            SourceEnum = HistSourceEnum.MeasurementAdjustment
        };

        Assert.Multiple(() =>
        {
            // Base properties and MeasurementHist's own MeasurementId are filled in one
            // initializer. Each must keep its own value, with no interference between them.
            Assert.That(sut, Is.InstanceOf<HistoricAbstract>());
            Assert.That(sut.Id, Is.EqualTo(10));
            Assert.That(sut.LineId, Is.EqualTo(20));
            Assert.That(sut.MeasurementId, Is.EqualTo(30));
            Assert.That(sut.DateAdd, Is.EqualTo(dataInclusao));
            Assert.That(sut.UserName, Is.EqualTo("usuario"));
            Assert.That(sut.MachineName, Is.EqualTo("maquina"));
            Assert.That(sut.Hist, Is.EqualTo("texto do historico"));
            Assert.That(sut.SourceId, Is.EqualTo((int)HistSourceEnum.MeasurementAdjustment));
        });
    }
}

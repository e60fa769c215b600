/*
 * Tests for the builder nested in UserFieldDWithValueParams. Chained setters must carry their
 * values into Build, an untouched builder must yield default values, and each setter must return
 * the builder itself.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UserFieldsDoc;

[TestFixture]
public class UserFieldDWithValueParamsTests
{
    [Test]
    public void Build_DeveRetornarParametrosConfigurados_QuandoEncadearTodosOsMetodos()
    {
        var builder = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();

        var result = builder
            .SetKeyFieldName("DocEntry")
            .SetKeyValue(42)
            .SetPlace(ApprovalPlaceEnum.Measurement)
            .SetLineType(UserFieldDocumentLineTypeEnum.Line)
            .Build();

        Assert.That(result.KeyFieldName, Is.EqualTo("DocEntry"));
        Assert.That(result.KeyValue, Is.EqualTo(42));
        Assert.That(result.Place, Is.EqualTo(ApprovalPlaceEnum.Measurement));
        Assert.That(result.LineType, Is.EqualTo(UserFieldDocumentLineTypeEnum.Line));
    }

    [Test]
    public void Build_DeveRetornarValoresPadrao_QuandoNaoConfigurarParametros()
    {
        var builder = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();

        var result = builder.Build();

        Assert.That(result.KeyFieldName, Is.Null);
        // With no setters called, KeyValue is expected to be zero and LineType to be None. Place
        // is only compared with its enum's default, so the test does not depend on which member
        // that is.
        Assert.That(result.KeyValue, Is.Zero);
        Assert.That(result.Place, Is.EqualTo(default(ApprovalPlaceEnum)));
        Assert.That(result.LineType, Is.EqualTo(UserFieldDocumentLineTypeEnum.None));
    }
    
    [Test]
    public void Setters_DeveRetornarMesmoBuilder_QuandoConfigurarParametros()
    {
        var sut = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();

        var result = new IUserFieldDWithValueParamsBuilder[]
        {
            sut.SetKeyFieldName("DocEntry"),
            sut.SetKeyValue(42),
            sut.SetPlace(ApprovalPlaceEnum.Contract),
            sut.SetLineType(UserFieldDocumentLineTypeEnum.Header)
        };

        // SameAs checks reference identity, so every setter must return this exact builder
        // instance. That is what lets the chained calls in the first test configure a single
        // instance.
        Assert.That(result, Is.All.SameAs(sut));
    }
}
